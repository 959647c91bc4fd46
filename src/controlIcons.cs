/*
 * On non-mobile builds, swaps the icon sprite to "mouse_icons" and rewrites the help labels for
 * mouse controls; mobile builds keep what the scene sets.
 */
using UnityEngine;

public class controlIcons : MonoBehaviour {

	public UILabel selectObjectLabel;
	public UILabel selectAndZoomObjectLabel;
	public UILabel rotateObjectLabel;
	public UILabel panObjectLabel;
	public UILabel zoomObjectLabel;
	public UILabel groupHelpLabel;

	// Use this for initialization
	void Start () 
	{
		// On non-mobile builds every label must be assigned and this object needs a UISprite, or
		// Start fails.
		if(!GAME.GetBuildType().IsMobile())
		{
			this.gameObject.GetComponent<UISprite>().spriteName = "mouse_icons";
			groupHelpLabel.text = "Mouse Controls";
			selectObjectLabel.text = "Left Click\nSelect Object";
			selectAndZoomObjectLabel.text = "Double Left Click\nSelect and zoom in on object";
			rotateObjectLabel.text = "Left Click and Drag\nRotate around selected object";
			panObjectLabel.text = "Left and Right Click + Drag\nPan";
			zoomObjectLabel.text = "Scrollwheel Up/Down\nZoom in/out";
		}
	}
}
