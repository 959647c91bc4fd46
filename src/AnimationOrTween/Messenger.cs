public delegate void Callback ();
public delegate void Callback<T> (T arg1); 
public delegate void Callback<T, U> (T arg1, U arg2); 
public delegate void Callback<T, U, V> (T arg1, U arg2, V arg3);

public enum MessengerMode {
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

public enum GState {
		Solid,
		Transparent,
		Hidden,
		None
	};

public enum NotifyStateChange {
		off,
		on
	};

public enum OState {
        Solid,
        Marked,
		Transparent,
		Highlighted,
		Hidden,
		DestroyFSM,
        None
};

public enum orientation {
		left,
		right,
		center
	}

public enum IMGFormat {
		Tga,
		Jpg
	}

public enum turn {
		on,
		off
	}

#region BUILD TYPE
public interface IBuildType {
	
	string GetBuildName();
	
	string GetRateURL();
	
	string GetMarketURL();	
	
	string GetProURL ();
	
	bool IsMobile ();
	
	bool IsMouseScrollCorrectionNeded();
	
	string [] GetAvailableSystems ();
}
#endregion


#region ONLINE COMP
public interface IRemovable {
	void Remove ();
}
#endregion

#region POOL MANAGER
namespace AnimationOrTween {
	/// <summary>
	/// Entries after OnActivateFalse come last, so earlier members keep their numeric values.
	/// </summary>
	public enum Trigger {
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,

		// Additional entries added by NGUI
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	public enum Direction {
		/// <summary>
		/// Values are signs: -1 plays backward, 1 forward, 0 toggles.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// This extension is NGUI-specific.
	/// </summary>

	public enum DisableCondition {
		/// <summary>
		/// Values follow Direction's signs: disable after playing backward (-1) or forward (1), or
		/// never (0).
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
#endregion
