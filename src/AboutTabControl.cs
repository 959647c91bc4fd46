/*
 * Logs a message each time the about tab is enabled or disabled.
 */
using UnityEngine;

public class AboutTabControl : MonoBehaviour {

	void OnEnable() {
        Debug.Log("About Tab Activated and Enabled!");
    }
	
	void OnDisable() {
        Debug.Log("About Tab Deactivated and Disabled!");
    }
	
	void Start () {
		
	}
}
