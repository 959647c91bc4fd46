/*
 * Shows 1 over a running average of frame time; a kept 0.02 s plus a 0.04 s frame shows 33.33.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour {

	public UILabel label;
	float deltaTime = 0f;
	float fps = 0f;
	
    void Update(){
			deltaTime += Time.deltaTime;
	        deltaTime /= 2;
	        fps = 1.0f/deltaTime;
	
	        label.text = "FPS [" + fps.ToString("f2") + "]";
    }
}
