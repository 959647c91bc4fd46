/*
 * Inspector-serializable record of a system name and an object name, filled by Init.
 */
using UnityEngine;

[System.Serializable]
public class UnloadedObjectInfo {

	public string SystemName;
	public string ObjectName;


	public void Init (string systemName, string objectName)
	{
		SystemName = systemName;
		ObjectName = objectName;
	}

}
