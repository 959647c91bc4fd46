using UnityEngine;

public class TextColorScheme : MonoBehaviour 
{
	public UILabel text;
	
	void Start()
	{
		// Read once; a later scheme change is not applied.
		text.color = ColorSchemeControl.GetTextColor();
	}
}
