/*
 * A SystemsLoadCountWarning broadcast moves this panel to x 2. OK moves the panel to x -1000 and
 * deactivates the object.
 */
using UnityEngine;

public class SystemsLoadCountWarning : MonoBehaviour {

	public GameObject OK;

	void OnEnable () {
		Messenger.AddListener ( "SystemsLoadCountWarning" , OnWarning );
		UIEventListener.Get ( OK ).onClick += OnClick;		
	} 
	
	void OnDisable () {
		Messenger.RemoveListener ( "SystemsLoadCountWarning" , OnWarning );		
		UIEventListener.Get ( OK ).onClick -= OnClick;	
	}

	void OnClick (GameObject go) {
		Hide ();
	}
	
	void OnWarning () {
		Show ();
	}

	void Hide () {
		Vector3 v3 = new Vector3 ();
		v3 = this.transform.localPosition;
		v3.x = -1000f;
		this.transform.localPosition = v3;
		// Deactivating the object runs OnDisable, which removes both listeners. No later warning
		// reaches this panel until the object is enabled again.
		this.gameObject.active = false;
	}

	void Show () {
		Vector3 v3 = new Vector3 ();
		v3 = this.transform.localPosition;
		v3.x = 2f;
		this.transform.localPosition = v3;
	}
}
