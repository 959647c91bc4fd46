/*
 * Removes the button on non-mobile builds and on three named builds. On any other build, a click
 * turns radius control on if it was off and reports this as UpdateCheckboxState, then always
 * broadcasts IncreaseRadius.
 */
using UnityEngine;

public class RegionIncrease : MonoBehaviour {
	public GameObject RegionIncreaseButton;

	void Start () {
		if ( !GAME.GetBuildType().IsMobile () ) {
			Destroy ( RegionIncreaseButton );
		} else if ( GAME.GetBuildType().GetBuildName() == "iOSProSkeletal" || GAME.GetBuildType().GetBuildName() == "iOSProMuscular" || GAME.GetBuildType().GetBuildName() == "AndroidOLPCLite" ) {
			Destroy ( RegionIncreaseButton );
		}
	}
	
	void OnClick () {
		
		if ( RadiusControl.radiusControlEnabled == false ) {
			RadiusControl.radiusControlEnabled = true;
			Messenger<bool>.Broadcast ("UpdateCheckboxState" , RadiusControl.radiusControlEnabled);
		}
		Messenger.Broadcast ("IncreaseRadius");
		
		
	}
}
