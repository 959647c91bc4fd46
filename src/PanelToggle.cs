using UnityEngine;

public class PanelToggle : MonoBehaviour {

	public  Camera NGUICamera;
	public  TabButtonsControl TabPanel;

	/// <summary>
	/// Requires an object tagged "NGUICamera", otherwise this throws.
	/// </summary>
	void Awake () {        
		// Find the NGUI camera as we'll be using it to translate world space into screen space
		NGUICamera = GameObject.FindWithTag("NGUICamera").GetComponent<Camera>();		
	}

	private void OnEnable() {
		FingerGestures.OnSwipe += OnSwipe;
	}
	
	private void OnDisable() {
		FingerGestures.OnSwipe -= OnSwipe;
	}
	
	/// <summary>
	/// A left swipe starting inside this panel's collider shows the side panel, and a right swipe
	/// hides it.
	/// </summary>
	private void OnSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity) {
		// are we touching within this panel?
		if (BoundsToScreenRect(gameObject.collider.bounds).Contains(startPos))
		{	
			if (direction == FingerGestures.SwipeDirection.Left) {
				Messenger.Broadcast("ShowSidepanel");
			}
			
			else if (direction == FingerGestures.SwipeDirection.Right) {
				Messenger.Broadcast("HideSidepanel");
			}
		}
	}
	
	// Convert a world space Bounds to a screen space Rect
	public Rect BoundsToScreenRect(Bounds bounds)
	{
		// Screen space has Y = up, so the top-left and bottom-right corners are projected and the rect is built from them
		Vector3 minScreenRect = NGUICamera.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.max.y, 0));
		Vector3 maxScreenRect = NGUICamera.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.min.y, 0));
		
		// The rect keeps y up from its bottom edge, as the swipe start position is given.
		return new Rect(minScreenRect.x, maxScreenRect.y, maxScreenRect.x - minScreenRect.x, minScreenRect.y - maxScreenRect.y);
	}

}
