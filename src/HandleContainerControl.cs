/*
 * Activates Handle at start when no gender selector is available. After that, "ActivateHandle"
 * messages from GenderSelectorControl turn it off while the selector shows and back on when it
 * hides.
 */
using UnityEngine;

public class HandleContainerControl : MonoBehaviour {

public GameObject Handle;

#region EVENT_HANDLERS

	private void OnEnable () {
		Messenger<bool>.AddListener("ActivateHandle", new Callback<bool>(OnHandleActivate));
	}
	
	private void OnDisable () {
		Messenger<bool>.RemoveListener("ActivateHandle", new Callback<bool>(OnHandleActivate));
	}
#endregion


	// Use this for initialization
	void Start () {
		if (!GAME.IsGenderSelectorAvailable()) {
			NGUITools.SetActive(Handle, true);
		}
	}


#region UTILITY_FUNCTIONS

	private void OnHandleActivate(bool b){
		NGUITools.SetActive(Handle, b);
	}
#endregion
}
