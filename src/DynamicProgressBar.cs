/*
 * A progress bar found by GameObject name. ProgressBar finds the object, caches its label and
 * on-screen position, and hides it by moving it off-screen; DynamicProgressBar adds a UISlider
 * whose value is set or accumulated. Init must run before any update, since it fills
 * progressObject and slider.
 */
using UnityEngine;

public class DynamicProgressBar : ProgressBar {

	UISlider slider;
	
	public DynamicProgressBar(string name) : base(name) {}
	
	public void Init() {
		
		Initialize();
		
		slider = progressObject.GetComponentInChildren<UISlider>();
		slider.sliderValue = 0f;
		
	}
	
	/// <summary>
	/// Adds v to the current value, so four calls of 0.25 starting from 0 give 1.
	/// </summary>
	public void Update(float v) {
		slider.sliderValue += v;
	}

	public void UpdateValue(float v) {
		slider.sliderValue = v;
	}

	public void UpdateLabel(string label) {
		progressLabel.text = label;
	}
	
	public void Reset() {
		slider.sliderValue = 0f;
		progressLabel.text = string.Empty;
		Show();
	}
}

public abstract class ProgressBar {

	Vector3 visiblePos;
	Vector3 hiddenPos;
	string progressObjectName;

	protected GameObject progressObject;
	protected UILabel progressLabel;
	
	public ProgressBar(string name) {
		progressObjectName = name;
		// Hiding moves the object to x = -1000 instead of deactivating it.
		hiddenPos = new Vector3(-1000f, 0f, 0f);
	}
	
	protected virtual void Initialize() {
		
		progressObject = GameObject.Find(progressObjectName);
		
		if (progressObject == null) {
			Debug.LogError("progressObject not set");
			return;
		}
		
		progressLabel = progressObject.GetComponentInChildren<UILabel>();
		
		// The position found at startup is taken as the visible one, so it must be read before
		// Hide moves the object.
		visiblePos = progressObject.transform.position;
		
		Hide();
	}

	public virtual void Hide() {
		progressObject.transform.position = hiddenPos;
	}
	
	protected virtual void Show() {
		progressObject.transform.position = visiblePos;
	}
	
}
