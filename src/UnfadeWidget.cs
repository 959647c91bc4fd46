/*
 * Fades every child UIWidget in from zero to full alpha over duration seconds of scaled time, then
 * removes itself.
 */
using UnityEngine;

public class UnfadeWidget : MonoBehaviour {
	public float duration = 0.5f;
	
	private float mStart;
	private UIWidget[] mWidgets;
	
	void Start () {
		mWidgets = GetComponentsInChildren<UIWidget>(); 
		foreach (UIWidget widget in mWidgets) {
			var color = widget.color;
			color.a = 0.0f;
			widget.color = color;
		}
	}
	
	void Update () {
		
		// mStart holds progress, not a time. With duration 0.5 it grows by twice deltaTime each
		// frame and reaches 1 after half a second. Lerp clamps there, so alpha becomes exactly 1
		// and the component is destroyed.
		mStart += Time.deltaTime * (1.0f / duration);
		
		float alpha = Mathf.Lerp(0, 1, mStart);
		foreach (UIWidget widget in mWidgets) {
			var color = widget.color;
			color.a = alpha;
			widget.color = color;
		}
		if (alpha == 1) {
			Destroy(this);
		}
	}
	
}
