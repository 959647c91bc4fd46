using UnityEngine;

/// <summary>
/// Look changes called on a part (go.MakeSolid(...), go.InRadius() ...). Each hands the part to the
/// scene's ObjectFSM, which sits on the "GameManager" object.
/// </summary>
public static class GameObjectExtensions {

	private static ObjectFSM _fsm;

	/// <summary>
	/// Looked up by object name and kept until that object is destroyed (a new level).
	/// </summary>
	private static ObjectFSM FSM{
		get{
			if(_fsm == null){
				if(!GameObject.Find("GameManager")){
					Debug.LogError("No GameObject named 'GameManager' found!");
				}
				_fsm = GameObject.Find("GameManager").GetComponent<ObjectFSM>();
			}
			return _fsm;
		}
	}

	/// <summary>
	/// With NotifyStateChange.off the look changes but DB keeps the part's state.
	/// </summary>
	public static void MakeSolid(this GameObject go, NotifyStateChange notify){
		FSM.MakeSolid(go, notify == NotifyStateChange.on);
	}

	public static void MakeTransparent(this GameObject go){
		FSM.MakeTransparent(go);
	}

	public static void MakeVisible(this GameObject go){
		FSM.MakeVisible(go);
	}

	/// <summary>
	/// Shows the part again unless the user hid it.
	/// </summary>
	public static void InRadius(this GameObject go){
		FSM.InRadius(go);
	}

	/// <summary>
	/// Hides the part from view; its state in DB stays as it was.
	/// </summary>
	public static void OutOfRadius(this GameObject go){
		FSM.OutOfRadius(go);
	}
}
