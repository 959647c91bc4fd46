using UnityEngine;

/// <summary>
/// Reads the screen size after the editor check; the values are not used.
/// </summary>
public class ResolutionSwitchController : MonoBehaviour {



    //Reference Atlases
    public UIAtlas ReferenceAtlas;
    public UIFont ReferenceFont;

    //Enable or Disable in the Editor?
    public bool disableInEditor = true;

    //SD vs HD vs SHD
    public int HDResolutionCutOff = 960;
    public int SHDResolutionCutOff = 2048;

    void Awake()
    {
        if (disableInEditor && Application.isEditor)
            return;

        // Width comes from Screen.height and height from Screen.width.
        int width = Screen.height;
        int height = Screen.width;
    }
}
