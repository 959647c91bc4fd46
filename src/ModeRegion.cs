using UnityEngine;

/// <summary>
/// Region mode: "ToggleRegionMode" switches RadiusControl.radiusControlEnabled, keeps the checkboxes
/// in step and shows the region note; switched off, every part shows again. GameManager adds it
/// and calls Init.
/// </summary>
public class ModeRegion : MonoBehaviour {

	public void Init () {
		Messenger.AddListener("ToggleRegionMode", OnRegionModeToggle);
	}

	void OnDisable () {
		Messenger.RemoveListener("ToggleRegionMode", OnRegionModeToggle);
	}

	void OnRegionModeToggle () {
		RadiusControl.radiusControlEnabled = !RadiusControl.radiusControlEnabled;
		Messenger<bool>.Broadcast("UpdateCheckboxState", RadiusControl.radiusControlEnabled);
		Messenger<bool>.Broadcast("ShowRegionNote", RadiusControl.radiusControlEnabled);

		// RadiusControl brings the radius back to 1, which shows everything.
		if (!RadiusControl.radiusControlEnabled) {
			Messenger.Broadcast("RadiusReset");
		}
	}
}
