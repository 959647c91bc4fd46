/*
 * A yes/no dialog that opens on a ShowRegionControlNote broadcast. Either answer sets
 * RadiusControl.radiusControlEnabled, broadcasts the new value as UpdateCheckboxState and hides
 * the dialog. Showing moves this transform's x to 2, and hiding moves it to -1000. The message
 * listener and both button handlers are added on enable and removed on disable, so a disabled
 * dialog does not react.
 */
using UnityEngine;

public class RegionControNoteControl : MonoBehaviour {

	public GameObject YES;
	public GameObject NO;

	public GameObject Dialog;

	void OnEnable () {
		Messenger.AddListener ("ShowRegionControlNote", OnShowRegionControlNote);

		UIEventListener.Get ( YES ).onClick += OnYesClick;
		UIEventListener.Get ( NO ).onClick += OnNoClick;		
	} 
	
	void OnDisable () {
		Messenger.RemoveListener ("ShowRegionControlNote", OnShowRegionControlNote);

		UIEventListener.Get ( YES ).onClick -= OnYesClick;
		UIEventListener.Get ( NO ).onClick -= OnNoClick;	
	}

	void OnShowRegionControlNote () {
		Show ();
	}

	void OnYesClick (GameObject go) {
		RadiusControl.radiusControlEnabled = true;
		Messenger<bool>.Broadcast ("UpdateCheckboxState", RadiusControl.radiusControlEnabled);
		Hide ();
	}

	void OnNoClick (GameObject go) {
		RadiusControl.radiusControlEnabled = false;
		Messenger<bool>.Broadcast ("UpdateCheckboxState", RadiusControl.radiusControlEnabled);
		Hide ();
	}

	void Hide () {
		Vector3 v3 = new Vector3 ();
		v3 = this.transform.localPosition;
		v3.x = -1000f;
		this.transform.localPosition = v3;
		// Hide moves the object before it deactivates Dialog, and Show does the same steps in
		// reverse order.
		NGUITools.SetActive ( Dialog , false );
	}

	void Show () {
		NGUITools.SetActive ( Dialog , true );
			
		Vector3 v3 = new Vector3 ();
		v3 = this.transform.localPosition;
		v3.x = 2f;
		this.transform.localPosition = v3;
	}
}
