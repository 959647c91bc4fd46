/*
 * A click broadcasts ToggleAutorotate, which does nothing if no one listens.
 */
using UnityEngine;

public class Autorotate : MonoBehaviour {
void OnClick () {
		Messenger.Broadcast ("ToggleAutorotate");
		
	}
}
