/*
 * Inspector-editable pairing of a tag with the view buttons listed for it.
 */
using UnityEngine;

[System.Serializable]
public class DataView {

	public string tag;
	public GameObject[] viewButtons;
}
