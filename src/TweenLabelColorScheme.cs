using UnityEngine;

public class TweenLabelColorScheme : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Read once in Start and needs a UILabel on this object.
		this.GetComponent<UILabel>().color = ColorSchemeControl.GetTextColor();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
