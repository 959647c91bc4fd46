/*
 * Clicking broadcasts "ToggleIsolationMode" for other components to handle.
 */
using UnityEngine;

public class IsolateModeControl : MonoBehaviour {

	public UIAtlas atlas;
	public UIPanel panel;
	public UILabel label;
	public UISlicedSprite sprite;

	private void OnClick() {
		Messenger.Broadcast("ToggleIsolationMode");
	}
}
