using UnityEngine;

public class TabColorScheme : MonoBehaviour 
{
	public UISprite tab;
	public UILabel text;

	/// <summary>
	/// Colours are read once in Start, so a later scheme change does not update this tab.
	/// </summary>
	void Start()
	{
		tab.color = ColorSchemeControl.GetTabColor();
		text.color = ColorSchemeControl.GetTabTextColor();
	}
}
