/*
 * ShowStaticProgress puts the message in the label and moves this object to the origin.
 * HideStaticProgress clears the label and moves the object to x -1000. Both listeners are
 * registered only while the object is enabled.
 */
using UnityEngine;

public class StaticProgress : MonoBehaviour {

	public UILabel progressLabel;
	
	void OnEnable () {
		Messenger<string>.AddListener ("ShowStaticProgress" , OnShowStaticProgress);
		Messenger.AddListener ("HideStaticProgress" , OnHideStaticProgress);
	}
	
	void OnDisable () {
		Messenger<string>.RemoveListener ("ShowStaticProgress" , OnShowStaticProgress);
		Messenger.RemoveListener ("HideStaticProgress" , OnHideStaticProgress);	
	}
	
	void OnShowStaticProgress (string msg) {
		progressLabel.text = msg;
		gameObject.transform.localPosition = new Vector3 (0,0,0);	
	}
	
	void OnHideStaticProgress () {
		progressLabel.text = string.Empty;
		gameObject.transform.localPosition = new Vector3 ( -1000 , 0,0);	
	}
}
