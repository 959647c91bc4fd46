/*
 * Upgrade dialog shown on the "GoPro" message by activating Dialog and moving this object to x =
 * 2. YES opens the pro URL for the current build type and hides the dialog; NO only hides it.
 * Hiding moves the object to x = -1000 and deactivates Dialog.
 */
using UnityEngine;

public class GoPro : MonoBehaviour {

/* INTERFACE COMPONENTS */
public GameObject YES;
public GameObject NO;
public GameObject Dialog;

#region EVENT_HANDLERS

	private void OnEnable () {
		
		Messenger.AddListener("GoPro",new Callback(OnGoPro));

		UIEventListener.Get(YES).onClick += this.OnYesClick;
		UIEventListener.Get(NO).onClick += this.OnNoClick;
	}
	
	private void OnDisable () {
		
		Messenger.RemoveListener("GoPro",new Callback(OnGoPro));

		UIEventListener.Get(YES).onClick -= this.OnYesClick;
		UIEventListener.Get(NO).onClick -= this.OnNoClick;
	}
	
	
	// show the upgrade dialog
	private void OnGoPro()
	{
		Show();
	}

	
	// handle the GUI Click action
	private void OnYesClick(GameObject go)
	{
		// Unlike ExitAppDialog's rate button, the application keeps running after the URL opens.
		Application.OpenURL(GAME.GetBuildType().GetProURL());
		Hide();
	}


	// handle the GUI Click action
	private void OnNoClick(GameObject go)
	{
		Hide();
	}

#endregion



#region UTILITY_FUNCTIONS

	private void Hide(){
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = -1000.0f;
		transform.localPosition = v3;
		NGUITools.SetActive(Dialog, false);
	}

	private void Show(){
		NGUITools.SetActive(Dialog, true);

		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = 2.0f;
		transform.localPosition = v3;
	}
#endregion

}
