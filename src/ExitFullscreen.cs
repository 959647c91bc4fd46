/*
 * Shows or hides the exit-fullscreen button when FullscreenToggle broadcasts
 * "ShowExitFullscreenButton" or "HideExitFullscreenButton". A click broadcasts "ExitFullScreen"
 * back to it. Showing activates the button and moves this object to x = 2. Hiding moves it to x =
 * -1000 and deactivates the button.
 */
using UnityEngine;

public class ExitFullscreen : MonoBehaviour {

/* INTERFACE COMPONENTS */
public GameObject EXIT_FULLSCREEN;


#region EVENT_HANDLERS

	private void OnEnable () {
		
		Messenger.AddListener("ShowExitFullscreenButton", new Callback(OnShowExitFullscreenButton));
		Messenger.AddListener("HideExitFullscreenButton", new Callback(OnHideExitFullscreenButton));
		
		UIEventListener.Get(EXIT_FULLSCREEN).onClick += this.OnClick;
	}
	
	private void OnDisable () {
		
		Messenger.RemoveListener("ShowExitFullscreenButton", new Callback(OnShowExitFullscreenButton));
		Messenger.RemoveListener("HideExitFullscreenButton", new Callback(OnHideExitFullscreenButton));
		
		UIEventListener.Get(EXIT_FULLSCREEN).onClick -= this.OnClick;
	}


	// show the exit fullscreen button
	private void OnShowExitFullscreenButton()
	{
		Show();
	}

	// hide the exit fullscreen button
	private void OnHideExitFullscreenButton()
	{
		Hide();
	}


	// handle the GUI Click action
	private void OnClick(GameObject go)
	{
		// FullscreenToggle answers this by calling HandleFullscreen. Since its fullscreen flag is
		// true at that point, it leaves fullscreen and broadcasts "HideExitFullscreenButton",
		// which comes back here as Hide.
		Messenger.Broadcast("ExitFullScreen");
	}
#endregion



#region UTILITY_FUNCTIONS

	private void Hide(){
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = -1000.0f;
		transform.localPosition = v3;
		NGUITools.SetActive(EXIT_FULLSCREEN, false);
	}

	private void Show(){
		NGUITools.SetActive(EXIT_FULLSCREEN, true);

		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = 2.0f;
		transform.localPosition = v3;
	}


#endregion

}
