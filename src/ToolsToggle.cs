using UnityEngine;

public class ToolsToggle : MonoBehaviour {

	private Camera NGUICamera;
	
	void Awake () {
		// Needs an object tagged "NGUICamera" with a Camera. Without one, FindWithTag returns null
		// and this line throws.
		NGUICamera = GameObject.FindWithTag("NGUICamera").GetComponent<Camera> ();
	}
	void OnEnable () {
        FingerGestures.OnSwipe += OnSwipe;
	}
	
	void OnDisable () {
        FingerGestures.OnSwipe -= OnSwipe;
	}
	
	void OnClick () {
		Messenger.Broadcast ("ToolsToggle");
	}
	
	void OnSwipe (Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity) {
		
		//Ignore swipes from outside this game object
		if (!BoundsToScreenRect ( GetComponent<Collider> ().bounds).Contains (startPos))
	        return;
		
		Messenger.Broadcast ("ToolsToggle");
    }
	
	/// <summary>
	/// Top-left corner is (min.x, max.y). Screen y is flipped against Screen.height. With height
	/// 768, a top edge at screen y 700 gives rect y 68.
	/// </summary>
	public Rect BoundsToScreenRect(Bounds bounds)
    {
      Vector3 tmp = NGUICamera.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.max.y, 0));
      Vector3 tmmp = NGUICamera.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.min.y, 0));

      return new Rect((float) tmp.x, (float) Screen.height - tmp.y, (float) (tmmp.x - tmp.x), (float) (tmp.y - tmmp.y));
  	}

}
