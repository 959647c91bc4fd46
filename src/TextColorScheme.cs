using UnityEngine;

public class TextColorScheme : MonoBehaviour 
{
	public UILabel text;
	
	void OnEnable()
	{
		// Read on each enable, so the text follows a scheme changed while its tab was closed.
		text.color = ColorSchemeControl.GetTextColor();
	}
}
