/*
 * Component whose enable, disable and start callbacks are empty, so it has no behaviour.
 */
using UnityEngine;

public class HierarchyControl : MonoBehaviour {

	private void OnEnable() {
	}

	private void OnDisable() {
	}

	private void Start() {
	}

}
