/*
 * Builds microlabels for a selected object and keeps them placed every frame. An object name
 * change message clears the previous labels, then collects the ML anchors that sit under the group
 * named after the object's tag and whose parent names match the object's name. In 3D mode it draws
 * a world line, a ring, a UI label and a handle for each anchor, and it fades colliders near the
 * object after restoring the ones it faded last time. In 2D mode it adds grid entries joined to
 * the anchors by screen-space lines. LateUpdate switches 3D labels between handle and sprite
 * display by camera distance and hides parts that are occluded by the current selection.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

public class MicrolabelsControl : MonoBehaviour {


    public delegate void ChangeHandler();

    /// <summary>
    /// Raised only when MicrolabelType actually changes. Start's assignment of Type3D fires it only
    /// if the serialized field held Type2D.
    /// </summary>
    public static event ChangeHandler OnMicrolabelTypeChange;

    public enum microlabeType
    {
        Type3D,
        Type2D
    }

    public microlabeType _microlabelType;
    /// <summary>
    /// A new value is stored, and subscribers, if any, are told.
    /// </summary>
    public microlabeType MicrolabelType
    {
        get { return _microlabelType; }
        set
        {
            // Assigning the current value neither stores anything nor raises the event.
            if (_microlabelType != value)
            {
                _microlabelType = value;
                if (OnMicrolabelTypeChange != null)
                    OnMicrolabelTypeChange();
            }
        }
    }

    /// <summary>
    /// Reference to UICamera
    /// </summary>
    public Camera UICam;

    /// <summary>
    /// Reference to GameCamera
    /// </summary>
    public Camera GameCam;

    /// <summary>
    /// Microlabel UI prefab
    /// </summary>
    public GameObject microlabelPrefab;

    public GameObject microlabelHandlePrefab;
    public GameObject microlabelOriginPrefab;
    /// <summary>
    /// GameObject serving as a parent of each vector line microlabel
    /// </summary>
    public GameObject microlabelRoot;

    public GameObject microlabel2DRoot;

    /// <summary>
    /// Parent of the 2D entries. Its UIGrid is repositioned after each entry is added.
    /// </summary>
    public GameObject grid;

    /// <summary>
    /// Panel drag
    /// </summary>
    public GameObject draggablePanel;

    /// <summary>
    /// Microlabel UI prefab
    /// </summary>
    public GameObject microlabel2DPrefab;

    /// <summary>
    /// Microlabel note
    /// </summary>
    public GameObject microlabelNote;

    public float microlabelDistance = 1.6f;
    /// <summary>
    /// Camera distance above this value shows handles, and below it shows sprites. At exactly this
    /// value neither branch runs, so the previous frame's visibility stays.
    /// </summary>
    public float microlabelPointDistance = 1.6f;
    public float microlabelScaleFactor = -0.3f;
    public float microlabelDistanceCorrectionFactor = 0.85f;
    public Color lineColor;

    public Material lineMaterial;
    public Material pointMaterial;

    /// <summary>
    /// Radius of the sphere around the requested object inside which colliders are faded.
    /// </summary>
    public float areaRadius;

    /// <summary>
    /// Anchors whose objects are currently shown. It is created in Start and emptied by CleanUp.
    /// </summary>
    private List<ML> microlabelList;

    //contains objects, that are transparent now
    public List<Transform> transparentObjectsList;

    /// <summary>
    /// Orbit component of the game camera. Its IdealDistance drives LateUpdate.
    /// </summary>
    private TBDragOrbit camControl;

  



	// Use this for initialization
	void Start () {

    // GameCam needs a TBDragOrbit, or LateUpdate has no distance to read.
    camControl = GameCam.GetComponent<TBDragOrbit>();
    microlabelList = new List<ML>();
    transparentObjectsList = new List<Transform>();
    // Going through the property rather than the field lets the change event fire.
    MicrolabelType = microlabeType.Type3D;


	}



    private void OnEnable()
    {
        // OnEnable runs before Start, so a message arriving in between would meet a list not yet
        // created.
        Messenger<GameObject>.AddListener("ObjectNameChange", this.OnMicrolabelRenderRequest);
        Messenger.AddListener("ResetObjects", this.OnReset);
        Messenger.AddListener("GenderChange", this.OnGenderChange);
    }

    
    private void OnDisable()
    {
        Messenger<GameObject>.RemoveListener("ObjectNameChange", this.OnMicrolabelRenderRequest);
        Messenger.RemoveListener("ResetObjects", this.OnReset);
        Messenger.RemoveListener("GenderChange", this.OnGenderChange);
    }


    void OnReset()
    {
        CleanUp();
    }

    /// <summary>
    /// The old body is unloaded: its labels go, and its faded parts are no longer there to restore.
    /// </summary>
    void OnGenderChange()
    {
        CleanUp();
        // CleanUp leaves this list alone, so it is emptied here without making anything solid.
        transparentObjectsList.Clear();
    }

    /// <summary>
    /// Function is invoked on "ObjectNameChange" global event
    /// </summary>
    /// <param name="microlabelRequestObject"></param>
    void OnMicrolabelRenderRequest(GameObject microlabelRequestObject)
    {
        // Destroys the previous labels' objects before any new ones are built.
        CleanUp();

        List<ML> microlabelListTmp = new List<ML>();

        // Example: a request object tagged "Arm" and named "Bone, L" uses the group "Arm -
        // Labels", and that group's anchors whose parent is named "Bone" or "Bone, R" both match.
        GameObject[] microlabelGroups = GameObject.FindGameObjectsWithTag("microlabelGroup");
        foreach (GameObject g in microlabelGroups)
        {
            if (g.name == microlabelRequestObject.tag + " - Labels")
            {
                ML[] mls = g.GetComponentsInChildren<ML>();
                foreach (ML m in mls)
                {
                    // Only the text before the first comma is compared, so left, right and plain
                    // variants share anchors.
                    if (ProcessName(m.transform.parent.name) == ProcessName(microlabelRequestObject.name))
                    {
                        if (MicrolabelType == microlabeType.Type3D)
                        {
                            // The reset is immediately followed by an orientation taken from the
                            // request object's name.
                            m.ResetOrientation();
                            m.o = DetermineOrientation(microlabelRequestObject);
                            microlabelListTmp.Add(m);

                        }
                        else if (MicrolabelType == microlabeType.Type2D)
                        {

                            microlabelListTmp.Add(m);
                        }

                    }
                }
                
            }
        }


        if (MicrolabelType == microlabeType.Type3D)
        {
            // When no anchor matches, nothing is drawn and the faded objects stay faded.
            if (microlabelListTmp != null && microlabelListTmp.Count > 0)
            {
                for (int i = 0; i < microlabelListTmp.Count; i++)
                {
                    microlabelList.Add(microlabelListTmp[i]);
                    RenderML(microlabelListTmp[i], i);

                }

                //reset transparency
                for (int i = 0; i < transparentObjectsList.Count; i++)
                {
                    // The previously faded objects are made solid before the new set is chosen.
                    transparentObjectsList[i].gameObject.MakeSolid(NotifyStateChange.on);
                }


                // The current selection is made solid as well before the new sphere test.
                OSelection.currentSelection.MakeSolid(NotifyStateChange.on);
                transparentObjectsList.Clear();

                // Every collider overlapping a sphere of areaRadius at the object's position is
                // faded and remembered for the next restore. If the object itself has a collider,
                // it is included too.
                Collider[] hitColliders = Physics.OverlapSphere(microlabelRequestObject.transform.position, areaRadius);
                for (int i = 0; i < hitColliders.Length; i++)
                {
                    transparentObjectsList.Add(hitColliders[i].transform);
                    hitColliders[i].gameObject.MakeTransparent();
                }
            }
        }
        else if (MicrolabelType == microlabeType.Type2D)
        {
            if (microlabelListTmp != null && microlabelListTmp.Count > 0)
            {
                for (int i = 0; i < microlabelListTmp.Count; i++)
                {
                    microlabelList.Add(microlabelListTmp[i]);
                    // The 2D path changes neither transparency nor orientation.
                    PrepareML(microlabelListTmp[i], i);

                }
            }
        }



    }

    /// <summary>
    /// ", L" is tested first, so a name with both markers counts as left. A name with neither
    /// marker is center.
    /// </summary>
    orientation DetermineOrientation(GameObject go)
    {
        if (go.name.Contains(", L"))
            return orientation.left;
        else if (go.name.Contains(", R"))
            return orientation.right;
        else
            return orientation.center;

    }

    /// <summary>
    /// Example: "Bone, L" gives "Bone" and "Bone" stays "Bone". Only the part before the first
    /// comma is kept.
    /// </summary>
    string ProcessName(string name)
    {
        string processedString = null;
        if (name.Contains(","))
        {
            string[] tmp = name.Split(',');
            processedString = tmp[0];
        }
        else
        {
            processedString = name;
        }
        return processedString;

    }

    /// <summary>
    /// Hands the ML its screen line as the line, the grid entry as the sprite, the second handle as
    /// the circle and the first handle as the handle. ClearObjects later destroys all four.
    /// </summary>
    void PrepareML(ML ml, int index)
    {

        /////Vector line microlabel
        GameObject microlabel2d_obj = NGUITools.AddChild(grid, microlabel2DPrefab);

        // Repositioning right after the add lays out the new entry along with the rest.
        grid.GetComponent<UIGrid>().Reposition();

        microlabel2d_obj.GetComponentInChildren<UILabel>().text = ml.GetName();

        GameObject masterHandle = NGUITools.AddChild(microlabelRoot, microlabelHandlePrefab);
        Vector3 tmpAPos1 = GameCam.WorldToViewportPoint(ml.GetStartPos());
        // Dropping the viewport depth makes the UI point come out at distance zero from the UI
        // camera.
        tmpAPos1.z = 0f;

        tmpAPos1 = UICam.ViewportToWorldPoint(tmpAPos1);
        masterHandle.transform.position = tmpAPos1;
        GameObject masterHandle2 = NGUITools.AddChild(microlabelRoot, microlabelHandlePrefab);
        // The second end of the line is the second handle's position, with z forced to 0.
        VectorLine newLine = VectorLine.SetLine(lineColor, new Vector3[] { tmpAPos1, new Vector3(masterHandle2.transform.position.x, masterHandle2.transform.position.y, 0) });
        // Handed to the ML, so CleanUp removes them with the next selection.
        ml.SetMicrolabel(newLine.vectorObject, microlabel2d_obj, masterHandle2, masterHandle);

    }

    void RenderML(ML ml, int index)
    {

        Debug.Log("Orientation: " + ml.o.ToString());



        // Example: origin (0,0,0) and start (0,0.3,0) give direction (0,1,0) and end (0,0.45,0).
        // If start equals origin, the zero direction leaves end on start.
        Vector3 direction = (ml.GetStartPos() - ml.GetOriginPos()).normalized;
        ml.SetEndPos(ml.GetStartPos() + direction * 0.15f);

        //Microlabel vector line
        VectorLine newLine = VectorLine.SetLine3D(lineColor, new Vector3[] { ml.GetStartPos(), ml.GetEndPos() });

        // Thirty points make a ring of radius 0.01 around start, facing along direction and drawn
        // with width 0.7.
        Vector3[] circlePoints = new Vector3[30];

        VectorLine circle = new VectorLine("Circle", circlePoints, lineColor, lineMaterial, 0.7f);

        circle.MakeCircle(ml.GetStartPos(), direction, 0.01f);
        circle.Draw3D();

        /////UI microlabel

        GameObject microlabel_obj = NGUITools.AddChild(microlabelRoot, microlabelPrefab);

        // The viewport depth is kept here, unlike in the 2D path.
        var tmpPos = GameCam.WorldToViewportPoint(ml.GetEndPos());
        tmpPos = UICam.ViewportToWorldPoint(tmpPos);
        microlabel_obj.transform.position = tmpPos;

        microlabel_obj.GetComponentInChildren<UILabel>().text = ml.GetName();
        microlabel_obj.GetComponentInChildren<MLControl>().labelText = ml.GetLabel();
        microlabel_obj.GetComponentInChildren<MLControl>().labelName = ml.GetName();
        // The label draws at index and its sprite one below it, so entry 0's sprite sits at depth
        // -1 and later entries draw above earlier ones.
        microlabel_obj.GetComponentInChildren<UILabel>().depth = index;
        microlabel_obj.GetComponentInChildren<UISprite>().depth = index - 1;

        //Handle
        GameObject handle = NGUITools.AddChild(microlabelRoot, microlabelHandlePrefab);
        // The handle sits at the same projected end and carries the same name and text, so
        // clicking it opens the same note.
        Vector3 tmpPos1 = GameCam.WorldToViewportPoint(ml.GetEndPos());
        tmpPos1 = UICam.ViewportToWorldPoint(tmpPos1);
        handle.transform.position = tmpPos1;
        handle.GetComponentInChildren<MLControl>().labelText = ml.GetLabel();
        handle.GetComponentInChildren<MLControl>().labelName = ml.GetName();
        handle.GetComponentInChildren<UISprite>().depth = index - 1;
        ml.SetMicrolabel(newLine.vectorObject, microlabel_obj, circle.vectorObject, handle);
        // All parts start visible, and LateUpdate adjusts them from the next frame on.
        ml.SetVisibility(true);

    }

    /// <summary>
    /// Destroys the objects attached to every listed anchor and empties the list. The anchors
    /// themselves stay in the scene.
    /// </summary>
    void CleanUp()
    {

        for (int i = 0; i < microlabelList.Count; i++)
        {
            microlabelList[i].ClearObjects();

        }
        microlabelList.Clear();

        if (MicrolabelType == microlabeType.Type2D)
        {
        }
    }

    /// <summary>
    /// Only 3D mode does any work here.
    /// </summary>
    void LateUpdate()
    {

        if (MicrolabelType == microlabeType.Type3D)
        {
            float dist = camControl.IdealDistance;
            float microlabelScale = microlabelScaleFactor * camControl.IdealDistance + microlabelDistanceCorrectionFactor;

            //far type microlabel
            if (dist > microlabelPointDistance)
            {
                // Far mode: the line and handle are shown and the sprite is hidden. If the first
                // thing hit from the camera to the end has a transform position other than the end
                // and a collider named like the current selection, the handle is hidden too.
                if (microlabelList.Count > 0)
                {
                    for (int i = 0; i < microlabelList.Count; i++)
                    {
                        microlabelList[i].SetVisibility(true, false, true);


                        RaycastHit hit = new RaycastHit();
                        Vector3 end = microlabelList[i].GetEndPos();


                        if (Physics.Linecast(GameCam.transform.position, end, out hit))
                        {
                            // This compares the hit object's transform position, not the hit
                            // point, with the end.
                            if (hit.transform.position != end && hit.collider.name == OSelection.currentSelection.name)
                            {
                                microlabelList[i].SetVisibility(true, false, false);
                            }
                        }

                        Vector3 tmpPos = GameCam.WorldToViewportPoint(microlabelList[i].GetEndPos());
                        tmpPos = UICam.ViewportToWorldPoint(tmpPos);
                        // The z becomes the end's negated world z, so an end at z 0.2 puts the
                        // handle at z -0.2.
                        tmpPos.z = -microlabelList[i].GetEndPos().z;
                        microlabelList[i].SetHandlePosition(tmpPos);


                    }

                }
            }




            //point type microlabel
            else if (dist < microlabelPointDistance)
            {
                // This is logged on every frame while the camera is close.
                Debug.Log("Should render complete labels (without handle)");
                if (microlabelList.Count > 0)
                {
                    for (int i = 0; i < microlabelList.Count; i++)
                    {
                        // Near mode: the line and sprite are shown without the handle, and the
                        // same occlusion test leaves only the line.
                        microlabelList[i].SetVisibility(true, true, false);

                        RaycastHit hit = new RaycastHit();
                        Vector3 end = microlabelList[i].GetEndPos();


                        if (Physics.Linecast(GameCam.transform.position, end, out hit))
                        {
                            if (hit.transform.position != end && hit.collider.name == OSelection.currentSelection.name)
                            {
                                microlabelList[i].SetVisibility(true, false, false);


                            }
                        }

                        Vector3 tmpPos = GameCam.WorldToViewportPoint(microlabelList[i].GetEndPos());
                        tmpPos = UICam.ViewportToWorldPoint(tmpPos);
                        tmpPos.z = -microlabelList[i].GetEndPos().z;
                        // The sprite is lowered 0.01 UI world units below the projected end.
                        tmpPos.y -= 0.01f;
                        microlabelList[i].SetSpritePosition(tmpPos);

                    }
                }


            }
        }



        else if (MicrolabelType == microlabeType.Type2D)
        {
           

        }
    }

    
}
