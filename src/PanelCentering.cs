/*
 * At start, logs half the screen height and sets it as the local y position; integer division
 * drops any half pixel.
 */
using UnityEngine;

public class PanelCentering : MonoBehaviour {

	void Start() {
		
		Debug.Log(Screen.height / 2);
		
		Vector3 v = transform.localPosition;
		
		v.y = Screen.height / 2;
		
		transform.localPosition = v;
		
	}
}
