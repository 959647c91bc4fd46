/*
 * Opens a fixed web page in the browser when NGUI sends OnClick.
 */
using UnityEngine;

public class FollowBrivirel : MonoBehaviour {

	private void OnClick(){
		Application.OpenURL("http://www.examplevendor.example/buy.html");
	}
}
