/*
 * Clicking destroys this whole GameObject, removing it from the scene.
 */
using UnityEngine;

public class ZoomHelp : MonoBehaviour {

	private void OnClick() {
		Destroy(gameObject);
	}
}
