using UnityEngine;

[System.Serializable]
public class DataViewSystem {

	public string tag;
	public string[] groupToUnhide;
	public string[] groupToHide;
	public string[] objectsToUnhide;
	public string[] objectsToHide;

}
