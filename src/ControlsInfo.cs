/*
 * Shows and hides an on-screen controls help window and a panel swipe hint, driven by Messenger
 * events and two NGUI button clicks, and keeps a "show on start" choice in PlayerPrefs. Start
 * reads that choice into showTouchInfo, creating it as "1" on first run. "ShowHelpControlInfo"
 * opens the window only while that flag is true, but "ShowHelp" always opens it. Closing slides
 * the window out, deactivates InfoWindow once the clip ends and then broadcasts
 * "ShowRegionControlNote". The checkbox writes the choice and broadcasts
 * "ShowControlsOnStartChange", which this component and ShowOnStart both handle to keep their
 * checkboxes in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControlsInfo : MonoBehaviour {

	public float duration = 5.0f;
	public float pause = 2.0f;
	private float startTime;
	private float elapsedTime;

	public GameObject touchControlsInfoWindow;
	public GameObject touchControlsInfoWindowCloseButton;
	public GameObject InfoWindow;
	public GameObject showOnStartCheck;
	public GameObject panelControlsInfoWindow;

	/// <summary>
	/// Set from the stored choice in Start and cleared on close, so after closing only a "ShowHelp"
	/// request reopens the window.
	/// </summary>
	private bool showTouchInfo = true;
	private bool swipeInfoShown = false;
	private bool showSwipeInfo = true;

	private void Start() {
		// Whatever value the inspector gives duration is replaced by 10 seconds at every Start.
		duration = 10.0f;

		// Any stored value other than "1" counts as off; a missing key is created as on and saved
		// at once.
		if (PlayerPrefs.HasKey("ShowControlsOnStart")) {

			if (PlayerPrefs.GetString("ShowControlsOnStart") == "1") {
				showTouchInfo = true;
			}
			else {
				showTouchInfo = false;
			}

		}
		else {
			PlayerPrefs.SetString("ShowControlsOnStart", "1");
			PlayerPrefs.Save();
			showTouchInfo = true;
		}
	}

	private void OnEnable() {
		Messenger.AddListener("ShowHelpControlInfo", OnShowControlHelpInfo);
		Messenger.AddListener("ShowHelp", OnShowControlHelp);
		Messenger.AddListener("FirstPanelExpandDone", OnFirstPanelExpandDone);
		Messenger.AddListener("PanelExpanded", OnPanelExpanded);
		Messenger.AddListener("PanelRetracted", OnPanelRetracted);
		Messenger<bool>.AddListener("ShowControlsOnStartChange", OnShowControlsOnStartChange);
		// These handlers are removed in OnDisable, so repeated enable and disable cycles do not
		// stack duplicate subscriptions.
		UIEventListener.Get(touchControlsInfoWindowCloseButton).onClick += OnCloseButtonClick;
		UIEventListener.Get(showOnStartCheck).onClick += OnShowOnStartChange;
	}

	private void OnDisable() {
		Messenger.RemoveListener("ShowHelpControlInfo", OnShowControlHelpInfo);
		Messenger.RemoveListener("ShowHelp", OnShowControlHelp);
		Messenger.RemoveListener("FirstPanelExpandDone", OnFirstPanelExpandDone);
		Messenger.RemoveListener("PanelExpanded", OnPanelExpanded);
		Messenger.RemoveListener("PanelRetracted", OnPanelRetracted);
		Messenger<bool>.RemoveListener("ShowControlsOnStartChange", OnShowControlsOnStartChange);
		UIEventListener.Get(touchControlsInfoWindowCloseButton).onClick -= OnCloseButtonClick;
		UIEventListener.Get(showOnStartCheck).onClick -= OnShowOnStartChange;
	}

	/// <summary>
	/// If the touch help is active when the first panel expansion finishes, the swipe hint is
	/// hidden and showSwipeInfo cleared, so later "PanelExpanded" events skip hiding it.
	/// </summary>
	private void OnFirstPanelExpandDone() {

		if (showTouchInfo)
		{
			showSwipeInfo = false;
			HideSwipeInfo();
		}
		
	}

	private void OnPanelExpanded() {
		if (showSwipeInfo) {
			HideSwipeInfo();
		}
	}
	
	private void OnPanelRetracted() {
	}

	private void OnCloseButtonClick(GameObject go) {
		showTouchInfo = false;
		StartCoroutine(EndSequence());
	}

	/// <summary>
	/// Waits frame by frame until the slide-out clip stops, so the window is deactivated and the
	/// region note requested only after the animation has been seen.
	/// </summary>
	IEnumerator EndSequence() {
		touchControlsInfoWindow.animation.Play("InfoControlWindowlSlideOut");
		while (touchControlsInfoWindow.animation.isPlaying) {
			yield return null;
		}
		NGUITools.SetActive(InfoWindow, false);
		Messenger.Broadcast("ShowRegionControlNote");
	}

	/// <summary>
	/// Both key branches write the checkbox state after the click, so the result is the same on the
	/// first click as later. The broadcast also reaches this component's own handler, which sets
	/// the checkbox to the value it already has.
	/// </summary>
	private void OnShowOnStartChange(GameObject go) {
		if (PlayerPrefs.HasKey("ShowControlsOnStart")) {
			if (showOnStartCheck.GetComponent<UICheckbox>().isChecked) {
				PlayerPrefs.SetString("ShowControlsOnStart", "1");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", true);
			}
			else {
				PlayerPrefs.SetString("ShowControlsOnStart", "0");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", false);
			}
		}
		else {
			if (showOnStartCheck.GetComponent<UICheckbox>().isChecked) {
				PlayerPrefs.SetString("ShowControlsOnStart", "1");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", true);
			}
			else {
				PlayerPrefs.SetString("ShowControlsOnStart", "0");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", false);
			}
		}

		PlayerPrefs.Save();

	}
	
	private void OnShowControlsOnStartChange(bool b) {
		showOnStartCheck.GetComponent<UICheckbox>().isChecked = b;
	}
	
	private void OnShowControlHelp() {
		StartTouchInfoSequence();
	}
	
	private void OnShowControlHelpInfo() {
		if (showTouchInfo)
			StartTouchInfoSequence();
	}

	/// <summary>
	/// The parent window is activated first so that it is live when the slide-in clip starts.
	/// </summary>
	private void StartTouchInfoSequence() {
		NGUITools.SetActive(InfoWindow, true);
		touchControlsInfoWindow.animation.Play("InfoControlWindowlSlideIn");
	}
	
	private void StartPanelInfoSequence() {
		panelControlsInfoWindow.animation.Play("InfoPanelWindowlSlideIn");
	}

	/// <summary>
	/// The hint is deactivated outright rather than animated out.
	/// </summary>
	private void HideSwipeInfo() {
		NGUITools.SetActive(panelControlsInfoWindow, false);
	}
}
