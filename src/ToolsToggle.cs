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
	/// Bottom-left corner is (min.x, min.y), in screen coordinates with y up, as the swipe's start
	/// position is given.
	/// </summary>
	public Rect BoundsToScreenRect(Bounds bounds)
    {
      Vector3 minScreenRect = NGUICamera.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.max.y, 0));
      Vector3 maxScreenRect = NGUICamera.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.min.y, 0));

      return new Rect(minScreenRect.x, maxScreenRect.y, maxScreenRect.x - minScreenRect.x, minScreenRect.y - maxScreenRect.y);
  	}

}
