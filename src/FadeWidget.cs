/*
 * Fades every child UIWidget from full to zero alpha over duration seconds of real time, then
 * removes itself.
 */
using UnityEngine;

public class FadeWidget : MonoBehaviour {
	
	public float duration = 0.5f;
	
	private float mStart;
	private UIWidget[] mWidgets;
	
	void Start () {
		mStart = Time.realtimeSinceStartup;
		mWidgets = GetComponentsInChildren<UIWidget>(); 
	}
	
	void Update () {
		// With duration 0.5, alpha is 0.5 a quarter second after Start; a duration of zero or less
		// gives 0 at once.
		float alpha = duration > 0.0f ? 1.0f - Mathf.Clamp01((Time.realtimeSinceStartup - mStart) / duration) : 0f;
		foreach (UIWidget widget in mWidgets) {
			var color = widget.color;
			color.a = alpha;
			widget.color = color;
		}
		if (alpha == 0) {
			Destroy(this);
		}
	}
	
}
