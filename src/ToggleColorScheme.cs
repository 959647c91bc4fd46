/*
 * Clicking broadcasts "ToggleColorScheme" with no arguments.
 */
using UnityEngine;

public class ToggleColorScheme : MonoBehaviour {

	private void OnClick() {
		Messenger.Broadcast("ToggleColorScheme");
	}
}
