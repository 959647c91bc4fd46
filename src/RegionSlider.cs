/*
 * Each slider change broadcasts the value as RadiusChange. When something is selected, the value
 * is also passed to DB.RadiusChange.
 */
using UnityEngine;

public class RegionSlider : MonoBehaviour {

	public UISlider slider;
	
	void OnSliderChange () {

			Messenger<float>.Broadcast ("RadiusChange" , slider.sliderValue);
		
		if ( OSelection.currentSelection != null ) {
            DB.RadiusChange(slider.sliderValue);
		}
	}
	
	void OnScroll (float delta) {
		Debug.Log ( delta.ToString());
		
	}
	
}
