/*
 * Drives a search text field. Init binds the UIInput and sets its text. Queries are broadcast as
 * "SearchQuery" on submit, and on every change once three characters are typed on players other
 * than iPhone and Android. Resetting objects or a late name change restores the "Search..." text,
 * and a click clears the field.
 */
using UnityEngine;

public class HierarchySearch : MonoBehaviour {

	private UIInput input;
	private string empty = string.Empty;

	private void OnEnable() {
		Messenger<GameObject>.AddListener("LateObjectNameChange", OnObjectNameChange);
		Messenger.AddListener("ResetObjects", OnResetObjects);
	}

	private void OnDisable() {
		Messenger<GameObject>.RemoveListener("LateObjectNameChange", OnObjectNameChange);
		Messenger.RemoveListener("ResetObjects", OnResetObjects);
	}

	private void OnResetObjects() {
		input.text = "Search...";
	}

	private void OnObjectNameChange(GameObject go) {
		input.text = "Search...";
	}

	/// <summary>
	/// Init must run before any event handler, since input is assigned only here.
	/// </summary>
	public void Init(string query) {
		input = gameObject.GetComponent<UIInput>();
		if (query == "Search...") {
			input.text = "Search...";
		}
		else {
			input.text = query;
		}
	}

	private void OnClick() {
		Debug.Log("SEARCH CLICKED");
		input.text = empty;
	}

	private void OnSubmit(string inputString) {
		Messenger<string>.Broadcast("SearchQuery", input.text);
	}

	private void OnInputChanged() {
		if (Application.platform != RuntimePlatform.IPhonePlayer &&
		    Application.platform != RuntimePlatform.Android) {
			// An entry of "ab" sends nothing, but "abc" sends a query.
			if (input.text.Length >= 3) {
				Messenger<string>.Broadcast("SearchQuery", input.text);
			}
		}
	}

	/// <summary>
	/// Focus is given only on players other than iPhone and Android.
	/// </summary>
	public void SetFocus() {
		if (Application.platform != RuntimePlatform.IPhonePlayer &&
		    Application.platform != RuntimePlatform.Android) {
			input.selected = true;	
		}
	}

}
