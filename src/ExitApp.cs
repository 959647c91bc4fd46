/*
 * Removes itself on four named builds. On any other build, a click broadcasts ExitApp.
 */
using UnityEngine;

public class ExitApp : MonoBehaviour {
	void OnEnable () {
		string name = GAME.GetBuildType().GetBuildName();
			if ( name == "ChromeFree" || name == "iOSPro" || name == "iOSProSkeletal" || name == "iOSProMuscular" ) {
				Destroy ( this.gameObject );
			}
	}
	void OnClick () {
		Messenger.Broadcast ("ExitApp");
	}
}
