using UnityEngine;
/// <summary>
/// Holds no fields and does nothing.
/// </summary>
public class AdManageriOS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
