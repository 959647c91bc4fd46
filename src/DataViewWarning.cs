/*
 * Shows a warning panel when the "DataViewWarning" message arrives by moving it to x = 400, and
 * hides it when OK is clicked by moving it to x = -1000 and deactivating its object. Listeners are
 * added in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class DataViewWarning : MonoBehaviour {

/* INTERFACE COMPONENTS */
public GameObject OK;


#region EVENT_HANDLERS

	private void OnEnable () {
		Messenger.AddListener("DataViewWarning",new Callback(OnWarning));

		UIEventListener.Get(OK).onClick += this.OnClick;
	}
	
	private void OnDisable () {
		Messenger.RemoveListener("DataViewWarning",new Callback(OnWarning));

		UIEventListener.Get(OK).onClick -= this.OnClick;
	}

	
	// handle the GUI Click action
	private void OnClick(GameObject go)
	{
		Hide();
	}


	private void OnWarning(){
		Show();
	}
#endregion


#region UTILITY_FUNCTIONS

	private void Hide(){
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = -1000.0f;
		transform.localPosition = v3;
		// Deactivating runs OnDisable, which removes the message listener, so the panel hears the
		// next warning only after something reactivates it, as
		// DataViewsMasterControl.OnWarningShow activates WarningGUI before it broadcasts.
		gameObject.active = false;
	}

	private void Show(){
		Vector3 v3 = new Vector3();
		v3 = transform.localPosition;
		v3.x = 400.0f;
		transform.localPosition = v3;
	}
#endregion

}
