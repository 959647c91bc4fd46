/*
 * When OnClick is called, puts the placeholder text back into the sibling search input.
 */
using UnityEngine;

public class SearchExit : MonoBehaviour {

	void OnClick() {
		transform.parent.GetComponentInChildren<UIInput>().text = "Type here...";
	}
}
