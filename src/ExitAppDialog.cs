/*
 * Exit confirmation dialog. The "ExitApp" message shows it by activating DIALOG and moving this
 * object to x = 2. NO hides it again by moving it to x = -1000 and deactivating DIALOG. YES quits
 * the application, and RATE opens the rating page for the current build type and then quits.
 * Listeners and click handlers are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class ExitAppDialog : MonoBehaviour {

/* INTERFACE COMPONENTS */
public GameObject YES;
public GameObject NO;
public GameObject RATE;
public GameObject DIALOG;


#region EVENT_HANDLERS

	private void OnEnable () {
		
		Messenger.AddListener("ExitApp",new Callback(OnExitApp));

		UIEventListener.Get(YES).onClick += this.OnYesClick;
		UIEventListener.Get(NO).onClick += this.OnNoClick;
		UIEventListener.Get(RATE).onClick += this.OnRateClick;
	}
	
	private void OnDisable () {
		
		Messenger.RemoveListener("ExitApp",new Callback(OnExitApp));


		UIEventListener.Get(YES).onClick -= this.OnYesClick;
		UIEventListener.Get(NO).onClick -= this.OnNoClick;
		UIEventListener.Get(RATE).onClick -= this.OnRateClick;
	}
	
	
	// show the exit dialog
	private void OnExitApp()
	{
		Show();
	}

	
	// handle the GUI Click action
	private void OnYesClick(GameObject go)
	{
		Application.Quit();
	}


	// handle the GUI Click action
	private void OnNoClick(GameObject go)
	{
		Hide();
	}

	// handle the GUI Click action
	private void OnRateClick(GameObject go)
	{
		// The URL comes from the build type, so each build opens its own rating page, and the
		// application quits right after the open request.
		Application.OpenURL(GAME.GetBuildType().GetRateURL());
		Application.Quit();
	}
#endregion



#region UTILITY_FUNCTIONS

	private void Hide(){
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = -1000.0f;
		transform.localPosition = v3;
		NGUITools.SetActive(DIALOG, false);
	}

	/// <summary>
	/// DIALOG is activated before the move, so it is visible by the time it reaches x = 2.
	/// </summary>
	private void Show(){
		NGUITools.SetActive(DIALOG, true);

		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = 2.0f;
		transform.localPosition = v3;
	}
#endregion



}
