/*
 * Opens a fixed Twitter page in the browser when NGUI sends OnClick.
 */
using UnityEngine;

public class FollowTwitter : MonoBehaviour {

	private void OnClick(){
		Application.OpenURL("https://twitter.com/#!/ExampleVendor");
	}
}
