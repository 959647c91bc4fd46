/*
 * Keeps a checkbox in step with the orbit camera's assisted zoom flag and broadcasts the checkbox
 * state on each click.
 */
using UnityEngine;

public class AssistedCameraToggle : MonoBehaviour {

    public TBDragOrbit Orbit;
    public UICheckbox checkbox;
    // Use this for initialization
    void Start()
    {
        // Only the starting checked state comes from the orbit flag, read once at start.
        if (Orbit.assistedZoom)
            checkbox.startsChecked = true;
        else
            checkbox.startsChecked = false;
    }

    void OnClick()
    {
        Messenger<bool>.Broadcast("SetAssistedZoom", checkbox.isChecked);
    }
}
