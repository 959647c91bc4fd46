/*
 * Only logs when the component is enabled and when it is disabled.
 */
using UnityEngine;

public class HierarchyTabControl : MonoBehaviour {

	void OnEnable() {
		Debug.Log("Hierarchy Tab Activated and Enabled!");
	}
	
	void OnDisable() {
		Debug.Log("Hierarchy Tab Deactivated and Disabled!");
	}
	
	void Start () {
	
	}
}
