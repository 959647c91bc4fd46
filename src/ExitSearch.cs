/*
 * On click, resets the sibling search input to its "Search..." text and broadcasts "ExitSearch".
 */
using UnityEngine;

public class ExitSearch : MonoBehaviour {

	private void OnClick() {
		GameObject inputObject = transform.parent.GetComponentInChildren<UIInput>().gameObject;
		inputObject.GetComponent<UIInput>().text = "Search...";
		Messenger.Broadcast("ExitSearch");
	}
}
