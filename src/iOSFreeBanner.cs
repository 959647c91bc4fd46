/*
 * Opens the fixed full-version app page when this object is clicked.
 */
using UnityEngine;

public class iOSFreeBanner : MonoBehaviour {

	void OnClick()
	{
		Application.OpenURL ("https://apps.example/app/full-version/id000000000");
	}
}
