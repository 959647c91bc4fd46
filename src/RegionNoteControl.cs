/*
 * Shows or hides a region note on mobile builds other than three excluded build names. At start,
 * the note is activated only when no gender selector is available. After that, "ShowRegionNote"
 * sets its active state directly, whatever the gender selector.
 */
using UnityEngine;

public class RegionNoteControl : MonoBehaviour {
	
	public GameObject RegionNote;

	private void OnEnable() {
		Messenger<bool>.AddListener("ShowRegionNote", OnRegionNoteActivate);
	}

	private void OnDisable() {
		Messenger<bool>.RemoveListener("ShowRegionNote", OnRegionNoteActivate);
	}

	private void Start() {
		if (!GAME.IsGenderSelectorAvailable() && 
		    GAME.GetBuildType().IsMobile() &&
		    GAME.GetBuildType().GetBuildName() != "iOSProSkeletal" &&
		    GAME.GetBuildType().GetBuildName() != "iOSProMuscular" &&
		    GAME.GetBuildType().GetBuildName() != "AndroidOLPCLite") {
			NGUITools.SetActive(RegionNote, true);
		}
	}

	/// <summary>
	/// On desktop builds or excluded builds the message is ignored and the note keeps its state.
	/// </summary>
	private void OnRegionNoteActivate(bool b) {
		if (GAME.GetBuildType().IsMobile() &&
		    GAME.GetBuildType().GetBuildName() != "iOSProSkeletal" &&
		    GAME.GetBuildType().GetBuildName() != "iOSProMuscular" &&
		    GAME.GetBuildType().GetBuildName() != "AndroidOLPCLite")			
			NGUITools.SetActive(RegionNote, b);
	}
}
