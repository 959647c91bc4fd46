/*
 * A click broadcasts ResetCamera and then ResetObjects, in that order.
 */
using UnityEngine;

public class ResetCameraButton : MonoBehaviour {
	
void OnClick () {
		Messenger.Broadcast ("ResetCamera");
		Messenger.Broadcast ("ResetObjects");
	}
}
