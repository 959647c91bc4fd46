/*
 * Gender selection screen. It is shown at start when GAME.IsGenderSelectorAvailable() allows it,
 * on "ShowGenderSelector", and on "GenderChange", which first unloads all systems through DB.
 * Showing clears the object name, resets the camera, closes the side panel and tools, disables the
 * handle and side panel buttons, then activates the UI at x = 2. Hiding re-enables them, moves the
 * screen to x = -1000 and deactivates the UI.
 */
using UnityEngine;

public class GenderSelectorControl : MonoBehaviour {

public GameObject GenderSelectorUI;
public GameObject MaleUIButton;
public GameObject FemaleUIButton;

public UILabel ObjectName;


#region EVENT_HANDLERS

	private void OnEnable () {
		Messenger.AddListener("HideGenderSelector", new Callback(OnHide));
		Messenger.AddListener("ShowGenderSelector", new Callback(OnShow));

		Messenger.AddListener("GenderChange", new Callback(OnGenderChange));
	}
	
	private void OnDisable () {
		Messenger.RemoveListener("HideGenderSelector", new Callback(OnHide));
		Messenger.RemoveListener("ShowGenderSelector", new Callback(OnShow));
		Messenger.RemoveListener("GenderChange", new Callback(OnGenderChange));
	}

	private void OnShow(){
		Show();
	}

	private void OnHide(){
		Hide();
	}

	private void OnGenderChange(){
		Debug.Log("TRYING TO UNLOAD ALL SYSTEMS");
		// Systems are unloaded before the selector appears, so a new gender choice loads "Skeletal
		// System" into an empty scene.
		DB.UnloadAllSystems();
		Show();
	}


	private void Start () {
		
		if (GAME.IsGenderSelectorAvailable()) {
			Show();
		}

	}




#endregion


#region UTILITY_FUNCTIONS

	private void HandleLoading(){
		Messenger<string>.Broadcast("LoadSystem", "Skeletal System");
		Hide();
	}

	private void Hide(){
		// HandleContainerControl answers "ActivateHandle" by setting its Handle active to the
		// passed flag.
		Messenger<bool>.Broadcast("ActivateHandle", true);
		Messenger<bool>.Broadcast("ActivateSidepanelButtons", true);
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = -1000.0f;
		transform.localPosition = v3;
		NGUITools.SetActive(GenderSelectorUI, false);
	}

	private void Show(){
		// clear object name label
		ObjectName.text = string.Empty;

		Messenger.Broadcast("ResetCamera");
		// hide side panels in case they are accessible
		Messenger.Broadcast("HideSidepanel");
		// GUIToolsControl acts on "HideTools" only while its tools panel is toggled open.
		Messenger.Broadcast("HideTools");
		Messenger<bool>.Broadcast("ActivateHandle", false);
		Messenger<bool>.Broadcast("ActivateSidepanelButtons", false);
		NGUITools.SetActive(GenderSelectorUI, true);
		
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = 2.0f;
		transform.localPosition = v3;
	}


#endregion


}
