/*
 * Holds one microlabel anchor. On start it finds the child transforms named start, end and origin,
 * and it keeps the line, sprite, circle and handle objects that another component builds and hands
 * over through SetMicrolabel. For the right orientation, start and origin are reported mirrored in
 * x, while end is never mirrored. The visibility and position setters act on those handed-over
 * objects, so SetMicrolabel has to come first. ClearObjects destroys them.
 */
using UnityEngine;

public class ML : MonoBehaviour {

    /// <summary>
    /// Start sets this to left, and the start and origin getters read it on every call.
    /// </summary>
    public orientation o;

    private Transform transStart;
    private Transform transEnd;
    private Transform transOrigin;
    private string microlabelName; //name of parent object

    /// <summary>
    /// Only the one-argument SetVisibility writes this, so the two- and three-argument forms leave
    /// IsVisible unchanged.
    /// </summary>
    private bool isVisible;
    private bool isLineVisible;
    private bool isSpriteVisibile;
    private bool isHandleVisible;

    private bool isOriginVisible;

    private GameObject line;
    private GameObject circle;
    private GameObject handle;
    private GameObject sprite;
    public string label;
	// Use this for initialization
	void Start () {

        // This is the name of this object itself, and GetName returns it.
        microlabelName = this.gameObject.name;

        // The result includes this object's own transform. If two children share a name, the last
        // one found wins, and a name that is not found leaves its field null.
        Transform[] transforms = this.GetComponentsInChildren<Transform>();
        foreach (Transform t in transforms)
        {
            if (t.name == "start")
                transStart = t;
            else if (t.name == "end")
                transEnd = t;
            else if (t.name == "origin")
                transOrigin = t;
        }
        // This replaces any orientation set in the inspector with left.
        o = orientation.left;

	}

    /// <summary>
    /// In case of advanced microlabels where orientation may
    /// have chenged, reseting the orientation
    /// </summary>
    public void ResetOrientation()
    {
        // Center is left as it is, and only right goes back to left.
        if (o == orientation.right)
            o = orientation.left;
    }
    public string GetName()
    {
        return microlabelName;
    }

    public string GetLabel()
    {
        return label;
    }

    public Vector3 GetStartPos()
    {
        Vector3 pos = new Vector3();
        // Mirroring negates world x: a start at (0.3, 1.2, 0) is returned as (-0.3, 1.2, 0) for
        // right. An orientation matching none of the three cases returns a zero vector.
        if (o == orientation.left || o == orientation.center)
            pos = new Vector3(transStart.position.x, transStart.position.y, transStart.position.z);
        else if (o == orientation.right)
            pos = new Vector3(-transStart.position.x, transStart.position.y, transStart.position.z);
        return pos;
    }

    /// <summary>
    /// End is returned raw for every orientation, so it matches what SetEndPos wrote.
    /// </summary>
    public Vector3 GetEndPos()
    {
        return transEnd.position;
    }

    public Vector3 GetOriginPos()
    {
        Vector3 pos = new Vector3();
        if (o == orientation.left || o == orientation.center)
            pos = new Vector3(transOrigin.position.x, transOrigin.position.y, transOrigin.position.z);
        else if (o == orientation.right)
            pos = new Vector3(-transOrigin.position.x, transOrigin.position.y, transOrigin.position.z);
        return pos;
    }

    /// <summary>
    /// The setters write world positions directly and do not undo the mirroring done in the
    /// getters.
    /// </summary>
    public void SetEndPos(Vector3 endPos)
    {
        transEnd.position = endPos;
    }

    public void SetStartPos(Vector3 startPos)
    {
        transStart.position = startPos;
    }

    public void SetOriginPos(Vector3 originPos)
    {
        transOrigin.position = originPos;
    }

    public bool IsVisible()
    {
        return isVisible;
    }

    public void SetVisibility(bool b)
    {
        isVisible = b;
        // One flag drives the line, the sprite and the handle alike.
        this.SetVisibility(b, b, b);
    }

    /// <summary>
    /// The handle keeps whatever visibility it had.
    /// </summary>
    public void SetVisibility(bool IsLineVisible, bool IsSpriteVisible)
    {

        isLineVisible = IsLineVisible;
        isSpriteVisibile = IsSpriteVisible;
        SetLineVisibility(isLineVisible);
        SetSpriteVisibilty(isSpriteVisibile);

    }

    public void SetVisibility(bool IsLineVisible, bool IsSpriteVisible, bool IsHandleVisible)
    {
        isLineVisible = IsLineVisible;
        isSpriteVisibile = IsSpriteVisible;
        isHandleVisible = IsHandleVisible;
        SetLineVisibility(isLineVisible);
        SetSpriteVisibilty(isSpriteVisibile);
        SetHandleVisibility(isHandleVisible);

    }

    public void SetSpriteVisibilty(bool b)
    {
        NGUITools.SetActive(sprite, b);
    }

    public void SetLineVisibility(bool b)
    {
        // Unlike the sprite and the handle, the line is toggled through its active property
        // instead of NGUITools.SetActive.
        line.active = b;
    }

    public void SetHandleVisibility(bool b)
    {
        NGUITools.SetActive(handle, b);
    }

    /// <summary>
    /// The three-object form leaves any handle from an earlier call assigned.
    /// </summary>
    public void SetMicrolabel(GameObject l, GameObject s, GameObject c)
    {
        this.line = l;
        this.sprite = s;
        this.circle = c;
    }

    public void SetMicrolabel(GameObject l, GameObject s, GameObject c, GameObject h)
    {
        this.line = l;
        this.sprite = s;
        this.circle = c;
        this.handle = h;
    }

    public void ClearObjects()
    {
        // The fields are not reset afterwards, so the references stay until the next
        // SetMicrolabel.
        Destroy(line);
        Destroy(sprite);
        Destroy(circle);
        Destroy(handle);
    }

    public void SetSpritePosition(Vector3 p)
    {
        sprite.transform.position = p;
    }

    public void SetSpriteScale(Vector3 s)
    {
        sprite.transform.localScale = s;
    }

    public void SetHandlePosition(Vector3 p)
    {
        handle.transform.position = p;
    }

    public void SetHandleScale(Vector3 s)
    {
        handle.transform.localScale = s;
    }



}
