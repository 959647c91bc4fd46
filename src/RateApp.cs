/*
 * Opens the build's rating URL on click; for two of the build names the object is destroyed at
 * start instead.
 */
using UnityEngine;

public class RateApp : MonoBehaviour {

	private void Start() {
		if (GAME.GetBuildType().GetBuildName() == "iOSProSkeletal" ||
		    GAME.GetBuildType().GetBuildName() == "iOSProMuscular") {
			Destroy(gameObject);
		}
	}

	private void OnClick() {
		Application.OpenURL(GAME.GetBuildType().GetRateURL());
	}
}
