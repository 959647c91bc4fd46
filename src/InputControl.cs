/*
 * At start, puts the stored "Player Name" preference, if one exists, into the input field's label.
 */
using UnityEngine;

public class InputControl : MonoBehaviour {

	public GameObject InputField;

	private void Start() {
		if (PlayerPrefs.HasKey("Player Name")) {
			InputField.GetComponent<UIInput>().label.text = PlayerPrefs.GetString("Player Name");
		}
	}
}
