// Stand-in for the UI package's slider: sliderValue is kept within 0..1 and a change sends
// OnSliderChange(value) to the slider's own object.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	private float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			gameObject.SendMessage("OnSliderChange", v);
		}
	}
}
