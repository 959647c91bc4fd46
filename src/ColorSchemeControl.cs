/*
 * Holds dark and light palettes set in the Inspector and copies the active one into static fields,
 * so any script can read the current colors through the static getters without a reference to this
 * component. The scheme changes through colorSchemeProperty, which recopies the palette and then
 * broadcasts "RefreshColorScheme" so listening UI recolors itself. While enabled,
 * "ChangeColorScheme" (with "dark" or "light") and "ToggleColorScheme" messages drive that
 * property.
 */
using UnityEngine;

public class ColorSchemeControl : MonoBehaviour {

	public enum ColorScheme {dark, light};
	public ColorScheme colorScheme = ColorScheme.dark;

	public Color buttonColorDark;
	public Color buttonTextColorDark;

	public Color buttonColorLight;
	public Color buttonTextColorLight;
	
	public Color textColorDark;
	public Color textColorLight;

	public Color textColorObjectHierarchyDark;
	public Color textColorObjectHierarchyLight;

	public Color textColorObjectHighlightDark;
	public Color textColorObjectHighlightLight;
	
	public Color tweenTabColorDark;
	public Color tabTextColorDark;

	public Color tweenTabColorLight;
	public Color tabTextColorLight;
	
	public Color backgroundColorDark;
	public Color backgroundColorLight;

	/// <summary>
	/// Static, so they are shared by every instance; whichever instance last ran SetColorScheme
	/// decides what all getters return.
	/// </summary>
	static Color buttonColor;
	static Color buttonTextColor;
	static Color backgroundColor;
	static Color textColor;
	static Color tabColor;
	static Color tabTextColor;
	static Color textObjectHieararchyColor;
	static Color textObjectHighlightColor;
	

	public ColorScheme colorSchemeProperty 
	{
		get {return colorScheme;}
		set 
		{
			// The field is set and the palette copied before the broadcast, so listeners that read
			// the getters see the new colors.
			colorScheme = value;
			SetColorScheme();
			Messenger.Broadcast("RefreshColorScheme");
		}

	}

	void OnEnable()
	{
		Messenger<string>.AddListener("ChangeColorScheme", OnColorSchemeChange);
		Messenger.AddListener("ToggleColorScheme", OnToggleColorScheme);
	}

	void OnDisable()
	{
		Messenger<string>.RemoveListener("ChangeColorScheme", OnColorSchemeChange);
		Messenger.RemoveListener("ToggleColorScheme", OnToggleColorScheme);
	}

	void OnLanguageChange()
	{
		
	}

	/// <summary>
	/// Awake precedes the Start of scene objects, so components that read the getters in Start get
	/// this palette rather than default colors.
	/// </summary>
	void Awake()
	{
		SetColorScheme();
		
	}

	void SetColorScheme()
	{
		if(colorScheme == ColorScheme.dark)
		{
			buttonColor = buttonColorDark;
			backgroundColor = backgroundColorDark;
			textColor = textColorDark;
			tabColor = tweenTabColorDark;
			tabTextColor = tabTextColorDark;
			textObjectHieararchyColor = textColorObjectHierarchyDark;
			textObjectHighlightColor = textColorObjectHighlightDark;
			buttonTextColor = buttonTextColorDark;
		}
		else
		{
			buttonColor = buttonColorLight;
			backgroundColor = backgroundColorLight;
			textColor = textColorLight;
			tabColor = tweenTabColorLight;
			tabTextColor = tabTextColorLight;
			textObjectHieararchyColor = textColorObjectHierarchyLight;
			textObjectHighlightColor = textColorObjectHighlightLight;
			buttonTextColor = buttonTextColorLight;
		}
	}

	void OnColorSchemeChange(string scheme)
	{
		// Any string other than "dark" or "light" is ignored and broadcasts nothing.
		if(scheme == "dark")
			colorSchemeProperty = ColorScheme.dark;
		else if(scheme == "light")
			colorSchemeProperty = ColorScheme.light;

	}

	void OnToggleColorScheme()
	{
		if(colorScheme == ColorScheme.dark)
			colorSchemeProperty = ColorScheme.light;
		else if(colorScheme == ColorScheme.light)
			colorSchemeProperty = ColorScheme.dark;

	}
	
	public static Color GetButtonColor()
	{
		return buttonColor;
	}

	public static Color GetButtonTextColor()
	{
		return buttonTextColor;
	}

	public static Color GetBackgroundColor()
	{
		return backgroundColor;
	}
	
	public static Color GetTextColor()
	{
		return textColor;
	}
	
	public static Color GetTabColor()
	{
		return tabColor;
	}
	
	public static Color GetTabTextColor()
	{
		return tabTextColor;
	}

	public static Color GetTextObjectHierarchyColor()
	{
		return textObjectHieararchyColor;
	}

	public static Color GetTextObjectHightlightColor()
	{
		return textObjectHighlightColor;
	}
}
