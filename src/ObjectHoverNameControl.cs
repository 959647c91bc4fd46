/*
 * Mirrors the highlighted object's name into a label. "HighlightObject" always writes the name,
 * and "HighlightChange" writes its first object's name or clears the label when that object is
 * null.
 */
using UnityEngine;

public class ObjectHoverNameControl : MonoBehaviour {

	public UILabel label;

	private void OnEnable() {
		Messenger<GameObject>.AddListener("HighlightObject", OnObjectHighlight);
		Messenger<GameObject, GameObject>.AddListener("HighlightChange", OnHighlightChange);
	}

	private void OnDisable() {
		Messenger<GameObject>.RemoveListener("HighlightObject", OnObjectHighlight);
		Messenger<GameObject, GameObject>.RemoveListener("HighlightChange", OnHighlightChange);
	}

	/// <summary>
	/// Also logs each hovered name.
	/// </summary>
	private void OnObjectHighlight(GameObject go) {
		Debug.Log("hovered: " + go.name);
		label.text = go.name;
	}

	private void OnHighlightChange(GameObject a, GameObject b) {

		if (a != null) {
			label.text = a.name;
		}
		else {
			label.text = string.Empty;
		}
	}
}
