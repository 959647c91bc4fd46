/*
 * A click broadcasts RightRotateCamera to its listeners.
 */
using UnityEngine;

public class RightRotateCameraButton : MonoBehaviour {
	
void OnClick () {
		Messenger.Broadcast ("RightRotateCamera");
	}
}
