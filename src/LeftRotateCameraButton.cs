/*
 * A click broadcasts LeftRotateCamera to its listeners.
 */
using UnityEngine;

public class LeftRotateCameraButton : MonoBehaviour {
	
	void OnClick () {
		Messenger.Broadcast ("LeftRotateCamera");
	}
}
