/*
 * Destroys the assigned region note object when this button is clicked.
 */
using UnityEngine;

public class RegionNoteCloseButtonControl : MonoBehaviour {

	public GameObject RegionControlNoteGO;

	private void OnClick() {
		Destroy(RegionControlNoteGO);
	}

}
