using UnityEngine;

/// <summary>
/// Turns its object off on screens no wider than screenWidth.
/// </summary>
public class BlackBackgroundCheck : MonoBehaviour {

	public float screenWidth;

	void Awake()
	{
		if(Screen.width <= screenWidth)
			gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
