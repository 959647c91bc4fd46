/*
 * Opens a fixed Facebook page in the browser when NGUI sends OnClick.
 */
using UnityEngine;

public class FollowFacebook : MonoBehaviour {

	private void OnClick(){
		Application.OpenURL("https://www.facebook.com/pages/ExampleVendor/000000000000000");
	}
}
