/*
 * On click, broadcasts this label's name and text so the note panel can show or toggle them.
 */
using UnityEngine;

public class MLControl : MonoBehaviour {

    public string labelText;
    public string labelName;

    public GameObject microlabelNote;

    void OnClick()
    {
        Messenger<string, string>.Broadcast("ShowMicrolabelNote", labelName, labelText);
        

    }
}
