/*
 * Component that stores the system name and object name passed to Init.
 */
using UnityEngine;

public class SearchNoLoadedObject : MonoBehaviour {

	public string SystemName;
	public string ObjectName;

	public void Init (string systemName, string objectName)
	{
		SystemName = systemName;
		ObjectName = objectName;
	}
}
