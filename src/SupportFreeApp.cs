/*
 * Shows a support dialog at growing intervals of real time after start. Both buttons share one
 * handler: Yes opens the build's pro URL and then hides the dialog, and No only hides it.
 */
using UnityEngine;

public class SupportFreeApp : MonoBehaviour {

	public GameObject NO;
	public GameObject YES;
	public GameObject SupportFreeAppDialog;
	public float startTime;
	public float nextDisplayTime = 120.0f; // seconds
	int count = 1;
	
	void OnEnable () {
		UIEventListener.Get ( YES ).onClick += OnClick;
		UIEventListener.Get ( NO ).onClick += OnClick;	
	}
	void OnDisable () {
		UIEventListener.Get ( YES ).onClick -= OnClick;
		UIEventListener.Get ( NO ).onClick -= OnClick;
	}	
	void Start () {
		NGUITools.SetActive ( SupportFreeAppDialog, false);
		startTime = Time.realtimeSinceStartup;
	}

	void Update () {
		// The wait grows with count squared. With nextDisplayTime at 120, the dialog shows 120,
		// 480 and then 1080 seconds after start.
		if ( Time.realtimeSinceStartup > startTime + nextDisplayTime * count * count ) {
			count++;
			Show ();
		}
	}
	void OnClick (GameObject go) {
		// The two buttons are told apart by their GameObject names, so a button named anything
		// other than YES or NO does nothing.
		if ( go.name ==  "YES" ) {
			Application.OpenURL ( GAME.GetBuildType().GetProURL() );
			Hide (); 
		}else if ( go.name == "NO" ) {
			Hide ();
		}
	}
	
	void Hide () {
		NGUITools.SetActive ( SupportFreeAppDialog, false);
		Vector3 pos = new Vector3 ();
		pos = SupportFreeAppDialog.transform.localPosition;
		pos.x = -1000f;
		SupportFreeAppDialog.transform.localPosition = pos;		
	}
	
	void Show () {
		NGUITools.SetActive ( SupportFreeAppDialog, true);
		Vector3 pos = new Vector3 ();
		pos = SupportFreeAppDialog.transform.localPosition;
		pos.x = 2f;
		SupportFreeAppDialog.transform.localPosition = pos;		
	}
}
