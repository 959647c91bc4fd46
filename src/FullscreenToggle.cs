/*
 * Toggles fullscreen when clicked or when "ExitFullScreen" is broadcast. Entering fullscreen uses
 * the first cached screen resolution and shows the exit button. Leaving fullscreen hides that
 * button. Every toggle broadcasts "ReAdjustClipping".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FullscreenToggle : MonoBehaviour {

public bool fullscreen = false;
public GameObject fullscreenButton;

public Resolution[] resolutions;

public GameObject ExitFullscreenButton;

	// Use this for initialization
	void Start () {
		resolutions = Screen.resolutions;
		foreach (Resolution r in resolutions) {
			Debug.Log(r.width + "x" + r.height);
		}
	}

	// Listens while it exists, not only while enabled: the exit button is shown from any tab.
	private void Awake () {
		Messenger.AddListener("ExitFullScreen", new Callback(OnFullScreenExit));
	}
	
	private void OnDestroy () {
		Messenger.RemoveListener("ExitFullScreen", new Callback(OnFullScreenExit));
	}


	private void OnClick () {
		HandleFullscreen();
	}

	private void HandleFullscreen () {

		if (!fullscreen) {
			fullscreen = !fullscreen;
			
			// Element 0 of the array cached in Start sets the size, so Start must have run and the
			// array must be non-empty.
			Screen.SetResolution(resolutions[0].width, resolutions[0].height, fullscreen);
			Messenger.Broadcast("ShowExitFullscreenButton");
		}else {
			fullscreen = !fullscreen;
			// Leaving only clears Screen.fullScreen; the resolution set on entry is kept.
			Screen.fullScreen = fullscreen;
			Messenger.Broadcast("HideExitFullscreenButton");
		}


		Messenger.Broadcast("ReAdjustClipping");
		Debug.Log("fullscreen: " + fullscreen);
	}

	void Update () {
	
	}



	private void OnFullScreenExit(){
		HandleFullscreen();
	}




	private IEnumerator Wait(){
		yield return new WaitForSeconds(3.0f);
		Debug.Log("WaitDONE");
		Messenger.Broadcast("ReAdjustClipping");
	}
}
