/*
 * A button that switches the scene to a preset view. On click it hides everything through DB.
 * Then, for each configured system that DB reports loaded, it shows or hides renderers under named
 * groups and named objects. Finally it moves the camera target toward objectToFocus. Only
 * renderers carrying the system's own tag are touched: shown ones go to layer 0 and Solid state,
 * hidden ones to layer 2 and Hidden state. On Start it colors the button from the current scheme
 * and finds "Camera Target" if none is assigned.
 */
using UnityEngine;

public class DataViewControl : MonoBehaviour {


    public UISprite button;

    public UILabel text;

    public GameObject cameraTarget;
        
    /// <summary>
    /// Static, so the "ShowWarning" broadcast happens once across all instances of this button, not
    /// once per button.
    /// </summary>
    static bool warningShow = false;
	public DataViewSystem[] dataViewSystem;

	public string objectToFocus;

    // Use this for initialization
    void Start()
    {
        if (cameraTarget == null)
        {
            cameraTarget = GameObject.Find("Camera Target");

            if (cameraTarget == null)
                Debug.LogError("There is not object called camera target in the scene");
        }

        //Set Colorscheme 
        if (button != null)
        {
            button.color = ColorSchemeControl.GetButtonColor();
        }


        if(text != null)
        {
            text.color = ColorSchemeControl.GetButtonTextColor();
        }

    }

    void OnClick()
    {
        if (!warningShow)
        {
            Messenger.Broadcast("ShowWarning");
            warningShow = true;
        }
            

        Messenger.Broadcast("EnterDataView");
		// Everything is hidden first, so each system's lists only need to name what to bring back
		// or hide within it.
		DB.HideAllFromView();

   		for(int i = 0; i < dataViewSystem.Length; i++)
		{

			// Systems are checked with the gender prefix added; an unloaded system's lists are
			// skipped entirely.
			if(DB.IsSystemLoaded(ProcessSystemName(dataViewSystem[i].tag)))
			{
				//Unhide Objects

				for(int j = 0; j < dataViewSystem[i].groupToUnhide.Length; j++)
				{
					//Find the group gameobject cause it is not a tag 
					GameObject tmpObject = null;
					// Groups carry the tag "<system tag> Group" and are matched by name; a name no
					// group carries is skipped.
					string tmpGroupName = dataViewSystem[i].tag + " Group";
					GameObject[] targetGroups = GameObject.FindGameObjectsWithTag (tmpGroupName);

					// If several groups share the wanted name, the last one found is used.
					foreach (GameObject tmp in targetGroups) {

						if (tmp.name == dataViewSystem[i].groupToUnhide [j]){
							tmpObject = tmp;
						}
					}

					if (tmpObject == null)
						continue;

					Renderer[] targetObjects = tmpObject.GetComponentsInChildren<Renderer> ();
					foreach (Renderer personalRenderer in targetObjects) {
						if(personalRenderer.tag == dataViewSystem[i].tag ){
							personalRenderer.enabled = true;
							personalRenderer.gameObject.layer = 0;
							DB.SetObjectState(personalRenderer.transform, OState.Solid, true);
						}
					}
				
				}
				//Hide Objects ByGroup
				for(int j = 0; j < dataViewSystem[i].groupToHide.Length; j++)
				{
					//Find the group gameobject cause it is not a tag 

					GameObject tmpObject = null;
					// Group hiding runs after group unhiding, so a renderer in both lists ends
					// hidden; the object lists below run later still and override both.
					string tmpGroupName = dataViewSystem[i].tag + " Group";
					GameObject[] targetGroups = GameObject.FindGameObjectsWithTag (tmpGroupName );
					foreach (GameObject tmp in targetGroups) {
						if (tmp.name == dataViewSystem[i].groupToHide [j])
							tmpObject = tmp;
					}
					if (tmpObject == null)
						continue;
					
					Renderer[] targetObjects = tmpObject.GetComponentsInChildren<Renderer> ();
					foreach (Renderer personalRenderer in targetObjects) {
						if(personalRenderer.tag == dataViewSystem[i].tag ){
							personalRenderer.enabled = false;
							// Layer 2 is Unity's built-in Ignore Raycast layer.
							personalRenderer.gameObject.layer = 2;
							DB.SetObjectState(personalRenderer.transform, OState.Hidden, true);
						}
					}
				}

				//Unhide by object

				for (int j = 0; j < dataViewSystem [i].objectsToUnhide.Length; j++) 
				{
					GameObject tmpObject = null;
					// GameObject.Find only finds active objects; a missing name is skipped.
					tmpObject = GameObject.Find (dataViewSystem [i].objectsToUnhide [j]);
					if (tmpObject == null)
						continue;

					Renderer[] targetObjects = tmpObject.GetComponentsInChildren<Renderer>();

					foreach (Renderer personalRenderer in targetObjects) {
						if(personalRenderer.tag == dataViewSystem[i].tag ){
							personalRenderer.enabled = true;
							personalRenderer.gameObject.layer = 0;
							DB.SetObjectState(personalRenderer.transform, OState.Solid, true);
						}
					}

				}

				//Hide Objects by object
				for(int j = 0; j < dataViewSystem[i].objectsToHide.Length; j++)
				{
					GameObject tmpObject = null;
					tmpObject = GameObject.Find(dataViewSystem[i].objectsToHide[j]);
					if (tmpObject == null)
						continue;
					
					Renderer[] targetObjects = tmpObject.GetComponentsInChildren<Renderer>();
					
					foreach (Renderer personalRenderer in targetObjects) {
						if(personalRenderer.tag == dataViewSystem[i].tag ){
							personalRenderer.enabled = false;
							personalRenderer.gameObject.layer = 2;
							DB.SetObjectState(personalRenderer.transform, OState.Hidden, true);
						}
					}
				}
			}
		}

		//Animate the Camera here
		if(objectToFocus != null)
		{
			// An unknown name finds nothing and the camera target is left where it is.
			GameObject go = GameObject.Find(objectToFocus);

			if(go != null)
			{
				// Each click adds a new MoveToPosition to the camera target and gives it the
				// object to move toward.
				cameraTarget.AddComponent<MoveToPosition>().Init(go);
			}
		}
    }


    /// <summary>
    /// This function takes a tag and add the male/female prefix
    /// </summary>
    string ProcessSystemName(string s)
    {
        string systemName = null;
        // A tag already containing an underscore is treated as prefixed and returned unchanged.
        // Otherwise "M_" or "F_" is added by DB.Gender, e.g. "Skeletal" becomes "M_Skeletal" for
        // male; a gender that is neither returns null.
        if (s.Contains("_"))
        {
            return s;
        }

        if (DB.Gender == DB.gender.Male)
        {
            systemName = "M_" + s;
        }
        else if (DB.Gender == DB.gender.Female)
        {
            systemName = "F_" + s;
        }

        return systemName;
    }

}
