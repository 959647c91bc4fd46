/*
 * Inspector-editable pairing of a sub-tag with the view buttons listed for it.
 */
using UnityEngine;

[System.Serializable]
public class DataViewButtons
{
	public string subTag;
	public GameObject[] viewButtons;
}
