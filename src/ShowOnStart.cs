/*
 * Binds a UICheckbox to the "ShowControlsOnStart" PlayerPrefs string, "1" for checked and "0" for
 * unchecked. Start loads the checkbox from the stored value, or stores the checkbox's scene state
 * when no value exists. A click stores the new state, saves it and broadcasts
 * "ShowControlsOnStartChange" so that ControlsInfo and other listeners update their checkboxes.
 * This component receives its own broadcast too.
 */
using UnityEngine;

public class ShowOnStart : MonoBehaviour {

	private void OnEnable() {
		Messenger<bool>.AddListener("ShowControlsOnStartChange", OnShowControlsOnStartChange);

	}

	private void OnDisable() {
		Messenger<bool>.RemoveListener("ShowControlsOnStartChange", OnShowControlsOnStartChange);
	}

	private void Start() {

		if (PlayerPrefs.HasKey("ShowControlsOnStart")) {
			
			// Any stored value other than "1" unchecks the box.
			if (PlayerPrefs.GetString("ShowControlsOnStart") == "1") {
				gameObject.GetComponent<UICheckbox>().isChecked = true;
			}
			else {
				gameObject.GetComponent<UICheckbox>().isChecked = false;
			}
			
		}
		else {

			if (gameObject.GetComponent<UICheckbox>().isChecked)
				PlayerPrefs.SetString("ShowControlsOnStart", "1");
			else 
				PlayerPrefs.SetString("ShowControlsOnStart", "0");

			PlayerPrefs.Save();

		}
	}

	private void OnClick() {

		// Both key branches write the same values, so the first click behaves like later ones.
		if (PlayerPrefs.HasKey("ShowControlsOnStart")) {
			if (gameObject.GetComponent<UICheckbox>().isChecked) {
				PlayerPrefs.SetString("ShowControlsOnStart", "1");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", true);
			}
			else {
				PlayerPrefs.SetString("ShowControlsOnStart", "0");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", false);
			}
		}
		else {
			if (gameObject.GetComponent<UICheckbox>().isChecked) {
				PlayerPrefs.SetString("ShowControlsOnStart", "1");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", true);
			}
			else {
				PlayerPrefs.SetString("ShowControlsOnStart", "0");
				Messenger<bool>.Broadcast("ShowControlsOnStartChange", false);
			}
		}

		// PlayerPrefs.Save writes the change to disk now instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();

	}

	private void OnShowControlsOnStartChange(bool b) {
		gameObject.GetComponent<UICheckbox>().isChecked = b;
	}

}
