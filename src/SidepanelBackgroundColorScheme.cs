/*
 * Colors this object's UISprite with the current scheme's background, once in Start and again on
 * each "RefreshColorScheme" broadcast received while enabled.
 */
using UnityEngine;

public class SidepanelBackgroundColorScheme : MonoBehaviour {

	UISprite sidepanelBackground;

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
		// Needs a UISprite on the same object.
		sidepanelBackground = this.gameObject.GetComponent<UISprite>();
		sidepanelBackground.color = ColorSchemeControl.GetBackgroundColor();

	}
}
