/*
 * A click broadcasts ToggleRegionMode to its listeners.
 */
using UnityEngine;

public class RegionModeControl : MonoBehaviour {

	void OnClick () {
		Messenger.Broadcast ("ToggleRegionMode");
	}
}
