/*
 * Applies the current scheme to assigned sets of sprites and labels, in Start and on each
 * "RefreshColorScheme" broadcast while enabled. Buttons take the button colors and tween-element
 * buttons the tab colors. Other labels take the text color, and inputs take the button text color
 * as their active color.
 */
using UnityEngine;

public class SidepanelTabColorScheme : MonoBehaviour 
{
	public UISprite[] buttonBackgrounds;
	public UILabel[] buttonLabels;
	
	public UISprite[] tweenElementButtonBackgrounds;
	public UILabel[] tweenElementButtonLabels;

	public UILabel[] variousLabels;
	public UIInput[] inputTextColor; 
	

	void OnEnable()
	{
		Messenger.AddListener("RefreshColorScheme", OnColorSchemeRefresh);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("RefreshColorScheme",OnColorSchemeRefresh);
	}
	
	void OnColorSchemeRefresh()
	{
		RefreshColorScheme();
	}

	void Start()
	{
		RefreshColorScheme();
	}	

	void RefreshColorScheme()
	{
		// Each array must be assigned, though it may be empty, and hold no null entries, or the
		// refresh stops at that point.
		for(int i = 0; i < buttonBackgrounds.Length; i++)
		{
			buttonBackgrounds[i].color = ColorSchemeControl.GetButtonColor();
		}
		
		for(int i = 0; i < buttonLabels.Length; i++)
		{
			buttonLabels[i].color = ColorSchemeControl.GetButtonTextColor();	
		}
		
		for(int i = 0; i < tweenElementButtonBackgrounds.Length; i++)
		{
			tweenElementButtonBackgrounds[i].color = ColorSchemeControl.GetTabColor();
		}

		for(int i = 0; i < tweenElementButtonLabels.Length; i++)
		{
			tweenElementButtonLabels[i].color = ColorSchemeControl.GetTabTextColor();	
		}

		for(int i = 0; i < variousLabels.Length; i++)
		{
			variousLabels[i].color = ColorSchemeControl.GetTextColor();	
		}

		for(int i = 0; i < inputTextColor.Length; i++)
		{
			inputTextColor[i].activeColor = ColorSchemeControl.GetButtonTextColor();	
		}
	}
}
