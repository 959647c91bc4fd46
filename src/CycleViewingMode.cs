/*
 * A component whose Start and Update do nothing.
 */
using UnityEngine;

public class CycleViewingMode : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
