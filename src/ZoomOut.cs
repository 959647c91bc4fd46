/*
 * While this button is held, each frame raises the orbit camera's IdealDistance by deltaTime times
 * sensitivity. With sensitivity at 0.02, one second of holding moves the distance 0.02 farther,
 * whatever the frame rate.
 */
using UnityEngine;

public class ZoomOut : MonoBehaviour {
	
	public GameObject OrbitCam;
	public float sensitivity = 0.02f;
	private TBDragOrbit Orbit;
	private bool clicked;

	void Start () {
		Orbit = OrbitCam.GetComponent<TBDragOrbit> ();
	}
	
	void OnEnable () {
		UIEventListener.Get ( this.gameObject).onPress += OnPressed;
	}
	
	void OnDisable () {
		UIEventListener.Get ( this.gameObject).onPress -= OnPressed;
	}

	void OnPressed (GameObject go , bool b ){
		if ( b ) {
			clicked = true;
		} else {
			clicked = false;
		}
	}

	void Update () {
		if ( clicked ) {
			Orbit.IdealDistance += Time.deltaTime * sensitivity;
		}
	}
}
