/*
 * A click flips OSelection.selectObjectMode and shows the matching icon. While this object is
 * enabled, a ResetObjects broadcast sets the icon back to SelectObject.
 */
using UnityEngine;

public class HideObjectTool : MonoBehaviour {
	
	public UISprite icon;
		
	void OnEnable () {
		Messenger.AddListener ("ResetObjects", OnObjectReset);
	}
	
	void OnDisable () {
		Messenger.RemoveListener ("ResetObjects", OnObjectReset);
	}
	
	/// <summary>
	/// Only the icon is reset here, and selectObjectMode keeps its current value.
	/// </summary>
	void OnObjectReset () {
		icon.spriteName = "SelectObject";
	}
	
	void OnClick () {
		OSelection.selectObjectMode = !OSelection.selectObjectMode;

		if ( OSelection.selectObjectMode ) {
			icon.spriteName = "SelectObject";
			
		} else {
			icon.spriteName = "HideObject";
		}
	}
}
