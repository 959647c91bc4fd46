/*
 * Opens a fixed YouTube page in the browser when NGUI sends OnClick.
 */
using UnityEngine;

public class FollowYoutube : MonoBehaviour {

	private void OnClick(){
		Application.OpenURL("http://www.youtube.com/ExampleVendor");
	}
}
