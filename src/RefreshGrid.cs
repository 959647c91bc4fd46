/*
 * Tells the UIGrid to reposition its children every time this object is enabled.
 */
using UnityEngine;

public class RefreshGrid : MonoBehaviour {

	public UIGrid grid;

	private void OnEnable() {
		grid.Reposition();
	}
}
