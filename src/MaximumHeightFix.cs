/*
 * On the two named iOS builds, sets the UI root's maximum height to 800 on screens taller than
 * 1000 pixels, otherwise to 540.
 */
using UnityEngine;

public class MaximumHeightFix : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(GAME.GetBuildType().GetBuildName() == "iOSProSkeletal" || 
		   GAME.GetBuildType().GetBuildName() == "iOSProMuscular")
		{	
			Debug.Log("Height: " + Screen.height);
			if(Screen.height > 1000)
			{
				gameObject.GetComponent<UIRoot>().maximumHeight = 800;
			}
			else
			{
				gameObject.GetComponent<UIRoot>().maximumHeight = 540;
			}
		}
	}
}
