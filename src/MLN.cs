/*
 * On awake, replaces the label reference with the UILabel on this object.
 */
using UnityEngine;

public class MLN : MonoBehaviour {

    public UILabel microlabelNote;

    void Awake()
    {
        microlabelNote = this.gameObject.GetComponent<UILabel>();
    }
	


}
