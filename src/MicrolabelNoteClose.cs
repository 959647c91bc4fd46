/*
 * On click, broadcasts the message that makes the note panel hide.
 */
using UnityEngine;

public class MicrolabelNoteClose : MonoBehaviour {

    void OnClick()
    {
        Messenger.Broadcast("CloseMicrolabelNote");
    }
}
