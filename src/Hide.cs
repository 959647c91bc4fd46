/*
 * Makes the object invisible, moves it to layer 2 and records Hidden state in DB; Remove only
 * destroys this component.
 */
using UnityEngine;

public class Hide : MonoBehaviour, IRemovable {

	public void Init() {
		renderer.enabled = false;
		gameObject.layer = 2;
		DB.SetObjectState(transform, OState.Hidden);
	}
	
	public void Remove() {
		Destroy(this);
	}
}
