/*
 * Keeps a UICheckbox in step with the static RadiusControl.radiusControlEnabled flag. The checkbox
 * is synced from the flag on enable and start, user changes write the flag, and
 * "UpdateCheckboxState" sets the checkbox from elsewhere.
 */
using UnityEngine;

public class RegionControlCheckbox : MonoBehaviour {

	public UICheckbox checkbox;

	private void OnEnable() {
		if (RadiusControl.radiusControlEnabled) 
			checkbox.isChecked = true;
		else 
			checkbox.isChecked = false;
		// The sync above runs before onStateChange is subscribed, so in OnEnable it does not write
		// the flag back.
		checkbox.onStateChange += OnStateChange;
		Messenger<bool>.AddListener("UpdateCheckboxState", OnCheckboxStateUpdate);
	}

	private void OnDisable() {
		checkbox.onStateChange -= OnStateChange;
		Messenger<bool>.RemoveListener("UpdateCheckboxState", OnCheckboxStateUpdate);
	}

	private void Start() {
		if (RadiusControl.radiusControlEnabled) 
			checkbox.isChecked = true;
		else 
			checkbox.isChecked = false;
	}

	private void OnCheckboxStateUpdate(bool b) {
		checkbox.isChecked = b;
	}

	private void OnStateChange(bool b) {
		RadiusControl.radiusControlEnabled = b;
	}

}
