/*
 * Broadcasts the checkbox's state under SetAssistedZoom whenever this object is activated.
 */
using UnityEngine;

public class AssistedCamera : MonoBehaviour {

	public UICheckbox checkbox;

	void OnActivate () {
		
		bool check = checkbox.isChecked;
		if ( check ) {
			Messenger<bool>.Broadcast ( "SetAssistedZoom", check);
		} else {
		 	Messenger<bool>.Broadcast ( "SetAssistedZoom", false);
		}
	}
}
