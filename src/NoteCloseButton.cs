/*
 * On click, destroys the referenced note object outright instead of hiding it.
 */
using UnityEngine;

public class NoteCloseButton : MonoBehaviour {

    public GameObject microlabelNote;

    void OnClick()
    {
        Destroy(microlabelNote);
      
    }
}
