/*
 * Colors one tab sprite and its label with the scheme's tab colors, in Start and on each
 * "RefreshColorScheme" broadcast while enabled.
 */
using UnityEngine;

public class TabColorScheme : MonoBehaviour 
{
	public UISprite tab;
	public UILabel text;

	void OnEnable()
	{
		Messenger.AddListener("RefreshColorScheme", RefreshColorScheme);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("RefreshColorScheme", RefreshColorScheme);
	}

	void Start()
	{
		RefreshColorScheme();
	}

	void RefreshColorScheme()
	{
		tab.color = ColorSchemeControl.GetTabColor();
		text.color = ColorSchemeControl.GetTabTextColor();
	}
}
