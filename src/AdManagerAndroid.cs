/*
 * Holds an AdMobAndroidAdapter set in the inspector; Awake and Start do nothing.
 */
using UnityEngine;

public class AdManagerAndroid : MonoBehaviour {
	
	public AdMobAndroidAdapter AdMobAndroid;
	
	void Awake () {
}
	
	void Start(){
	}	
}
