/*
 * On click, broadcasts messages that reset the objects and then the camera.
 */
using UnityEngine;

public class ExitDataViewsButton : MonoBehaviour {

    protected void OnClick() {
        Messenger.Broadcast("ResetObjects");
        Messenger.Broadcast("ResetCamera");
    }
}
