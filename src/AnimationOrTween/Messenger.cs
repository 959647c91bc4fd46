using System;
using System.Collections.Generic;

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

#region ANIMATION OR TWEEN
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

#region MESSENGER
/// <summary>
/// Event hub: listeners register under an event name, and a broadcast calls every listener of that
/// name. The three classes share one table, so a name has one signature; a listener or broadcast
/// of another signature throws. A broadcast nobody listens to does nothing.
/// </summary>
static public class Messenger {

	static internal Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	static public void AddListener(string eventType, Callback handler) {
		OnListenerAdding(eventType, handler);
	}

	static public void RemoveListener(string eventType, Callback handler) {
		OnListenerRemoving(eventType, handler);
	}

	static public void Broadcast(string eventType) {
		foreach (Delegate d in Listeners(eventType, typeof(Callback))) {
			if (IsListening(eventType, d)) {
				((Callback)d)();
			}
		}
	}

	static internal void OnListenerAdding(string eventType, Delegate listenerBeingAdded) {
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d) && d.GetType() != listenerBeingAdded.GetType()) {
			throw new InvalidOperationException(string.Format("Listener of type {0} added to event \"{1}\", whose listeners are of type {2}", listenerBeingAdded.GetType().Name, eventType, d.GetType().Name));
		}
		eventTable[eventType] = Delegate.Combine(d, listenerBeingAdded);
	}

	/// <summary>
	/// Removing a listener that is not there does nothing; the name goes when its last listener does.
	/// </summary>
	static internal void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved) {
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d) && d.GetType() == listenerBeingRemoved.GetType()) {
			d = Delegate.Remove(d, listenerBeingRemoved);
			if (d == null) {
				eventTable.Remove(eventType);
			} else {
				eventTable[eventType] = d;
			}
		}
	}

	/// <summary>
	/// The listeners at the start of a broadcast. A handler may add or remove listeners (an object
	/// it deactivates leaves in OnDisable), so the broadcast walks this copy.
	/// </summary>
	static internal Delegate[] Listeners(string eventType, Type callbackType) {
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d)) {
			return new Delegate[0];
		}
		if (d.GetType() != callbackType) {
			throw new InvalidOperationException(string.Format("Broadcast of type {0} for event \"{1}\", whose listeners are of type {2}", callbackType.Name, eventType, d.GetType().Name));
		}
		return d.GetInvocationList();
	}

	/// <summary>
	/// False for a listener removed since the broadcast began, which is then skipped.
	/// </summary>
	static internal bool IsListening(string eventType, Delegate listener) {
		Delegate d;
		return eventTable.TryGetValue(eventType, out d) && Array.IndexOf(d.GetInvocationList(), listener) >= 0;
	}
}

static public class Messenger<T> {

	static public void AddListener(string eventType, Callback<T> handler) {
		Messenger.OnListenerAdding(eventType, handler);
	}

	static public void RemoveListener(string eventType, Callback<T> handler) {
		Messenger.OnListenerRemoving(eventType, handler);
	}

	static public void Broadcast(string eventType, T arg1) {
		foreach (Delegate d in Messenger.Listeners(eventType, typeof(Callback<T>))) {
			if (Messenger.IsListening(eventType, d)) {
				((Callback<T>)d)(arg1);
			}
		}
	}
}

static public class Messenger<T, U> {

	static public void AddListener(string eventType, Callback<T, U> handler) {
		Messenger.OnListenerAdding(eventType, handler);
	}

	static public void RemoveListener(string eventType, Callback<T, U> handler) {
		Messenger.OnListenerRemoving(eventType, handler);
	}

	static public void Broadcast(string eventType, T arg1, U arg2) {
		foreach (Delegate d in Messenger.Listeners(eventType, typeof(Callback<T, U>))) {
			if (Messenger.IsListening(eventType, d)) {
				((Callback<T, U>)d)(arg1, arg2);
			}
		}
	}
}
#endregion
