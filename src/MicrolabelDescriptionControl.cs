/*
 * Shows and hides the note panel in response to broadcast show and close messages. A show for the
 * name already on display closes the panel, a show for another name replaces the text, and a show
 * while hidden fills in the text and opens the panel. Hiding deactivates the panel and moves it to
 * local x -1000, and showing moves it back to x 2. The listeners stay bound only while this
 * component is enabled.
 */
using UnityEngine;

public class MicrolabelDescriptionControl : MonoBehaviour {

    /// <summary>
    /// Keeps track of visibility of the microlabel panel
    /// </summary>
    public bool visible;

    /// <summary>
    /// Root GameObject of the microlabel panel
    /// </summary>
    public GameObject MicrolabelDescriptionUI;

    /// <summary>
    /// Component containing text of microlabel
    /// </summary>
    public UILabel noteText;

    /// <summary>
    /// Text with name of current displayed microlabel
    /// </summary>
    public string noteName;

    /// <summary>
    /// This panel is reset after every show message, so a new note starts at its scroll origin.
    /// </summary>
    public UIDraggablePanel dragPanel;

  //DataBase component
  private Data data = new Data();
  

    void Awake()
    {
      // Only the flag starts false here, and the panel itself is not moved until the first Hide or
      // Show.
      visible = false;
      
    
    }

    private void OnEnable()
    {
        Messenger.AddListener("CloseMicrolabelNote", this.OnClose);
        Messenger<string, string>.AddListener("ShowMicrolabelNote", this.OnShow);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("CloseMicrolabelNote", this.OnClose);
        Messenger<string, string>.RemoveListener("ShowMicrolabelNote", this.OnShow);
    }

    void OnClose()
    {

        Hide();

    }

    void OnShow(string name, string note)
    {
        // Example: with "A" displayed, a show for "A" hides the panel, while a show for "B"
        // rewrites the text and keeps the panel open.
        if (visible)
        {
            if (noteName == name)
            {
                Hide();
            }
            else
            {
                noteName = name;
                // The name is wrapped in NGUI color markup and is followed by the note and then
                // the object data from DB.
                noteText.text = "[fcff00]" + name + "[-]" + "\n\n" + note + "\n" + DB.GetObjectData();
            }
        }
        else
        {
            noteName = name;
            noteText.text = "[fcff00]" + name + "[-]" + "\n\n" + note + "\n" + DB.GetObjectData();
            Show();
        }
        
        // This runs after every branch, including the one that hides.
        dragPanel.ResetPosition();
        
    }

    void Hide()
    {
        NGUITools.SetActive(MicrolabelDescriptionUI, false);
        Vector3 tmpPos = new Vector3();
        tmpPos = MicrolabelDescriptionUI.transform.localPosition;
        tmpPos.x = -1000;
        MicrolabelDescriptionUI.transform.localPosition = tmpPos;
        visible = false;
    }

    void Show()
    {
        NGUITools.SetActive(MicrolabelDescriptionUI, true);
        Vector3 tmpPos = new Vector3();
        tmpPos = MicrolabelDescriptionUI.transform.localPosition;
        tmpPos.x = 2f;
        MicrolabelDescriptionUI.transform.localPosition = tmpPos;
        visible = true;
        dragPanel.ResetPosition();
    }

    

}
