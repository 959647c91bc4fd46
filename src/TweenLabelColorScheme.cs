using UnityEngine;

public class TweenLabelColorScheme : MonoBehaviour {

	// Use this for initialization
	void OnEnable () 
	{
		// Read on each enable, so the label follows a scheme changed while its tab was closed;
		// needs a UILabel on this object.
		this.GetComponent<UILabel>().color = ColorSchemeControl.GetTextColor();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
