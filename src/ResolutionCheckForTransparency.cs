/*
 * On screens 960 pixels wide or narrower, sets the background sprite's alpha to the configured
 * value and keeps its color.
 */
using UnityEngine;

public class ResolutionCheckForTransparency : MonoBehaviour {

	public UISprite background;
	public float alpha;
	public float screenWidth;
	

	// Use this for initialization
	void Start () {
		Debug.Log ("Screen width: " + Screen.width);
		if(background != null && Screen.width <= 960)
		{
			Color color = background.color;
			color.a = alpha;
			background.color = color;
		}

	}
}
