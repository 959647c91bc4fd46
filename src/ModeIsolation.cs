using UnityEngine;

/// <summary>
/// Isolation mode: "ToggleIsolationMode" shows only the selection, the next one shows every part
/// again. GameManager adds it and calls Init.
/// </summary>
public class ModeIsolation : MonoBehaviour {

	public bool isolated = false;

	public void Init () {
		isolated = false;
		Messenger.AddListener("ToggleIsolationMode", OnIsolationModeToggle);
		Messenger.AddListener("ResetObjects", OnObjectsReset);
	}

	void OnDisable () {
		Messenger.RemoveListener("ToggleIsolationMode", OnIsolationModeToggle);
		Messenger.RemoveListener("ResetObjects", OnObjectsReset);
	}

	/// <summary>
	/// Reset shows every part (DB.ResetSystems), which ends isolation.
	/// </summary>
	void OnObjectsReset () {
		isolated = false;
	}

	/// <summary>
	/// Without a selection there is nothing to isolate, so the click does nothing.
	/// </summary>
	void OnIsolationModeToggle () {
		if (!isolated) {
			if (OSelection.currentSelection != null) {
				DB.HideAll();
				OSelection.currentSelection.MakeSolid(NotifyStateChange.on);
				isolated = true;
			}
		} else {
			DB.ShowAllObjects();
			isolated = false;
		}
	}
}
