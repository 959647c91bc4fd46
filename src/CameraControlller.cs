/*
 * Drives the orbit camera from Messenger events: reset, quarter-turn rotation, focusing on a part,
 * assisted zoom and autorotation. OnEnable subscribes each handler and OnDisable removes the same
 * ones. Most handlers start a coroutine that eases TBDragOrbit's ideal pitch, yaw, distance or pan
 * a little each frame, while Update adds autorotation on top. Both rotations use FindClosestAngle
 * to snap yaw to multiples of 90 degrees.
 */
using UnityEngine;
using System.Collections;

public class CameraControlller : MonoBehaviour {

	public GameObject CameraTarget;
	public GameObject CameraTargetReset;
	public TBDragOrbit Orbit;
	public float resetSensitivity = 1;
	public float rotateSensitivity = 1;
	public float autorotateSensitivity = 10;
	/// <summary>
	/// Flipped by each ToggleAutorotate message; starts off.
	/// </summary>
	private bool autorotate = false;

	void OnEnable(){
		Messenger.AddListener("ResetCamera", OnCameraReset);
		Messenger.AddListener("RightRotateCamera", OnCameraRightRotate);
		Messenger.AddListener("LeftRotateCamera", OnCameraLeftRotate);
		Messenger<bool>.AddListener("UpdateCheckboxState",OnCheckboxUpdateState);
		Messenger<GameObject>.AddListener("ChangeTargetFocusTo", OnTargetFocusChange);
		Messenger<bool>.AddListener("SetAssistedZoom", OnAssistedZoomSet);
		Messenger.AddListener("ToggleAutorotate", OnAutorotateToggle);
	}
	
	/// <summary>
	/// Must remove exactly the listeners OnEnable added, so that no handler keeps running while the
	/// component is disabled.
	/// </summary>
	void OnDisable(){
		Messenger.RemoveListener("ResetCamera", OnCameraReset);
		Messenger.RemoveListener("RightRotateCamera", OnCameraRightRotate);
		Messenger.RemoveListener("LeftRotateCamera", OnCameraLeftRotate);
		Messenger<bool>.RemoveListener("UpdateCheckboxState", OnCheckboxUpdateState);
		Messenger<GameObject>.RemoveListener("ChangeTargetFocusTo", OnTargetFocusChange);
		Messenger<bool>.RemoveListener("SetAssistedZoom", OnAssistedZoomSet);
		Messenger.RemoveListener("ToggleAutorotate", OnAutorotateToggle);
	}
	
	private void OnCameraReset(){
			StartCoroutine(ResetCamera());
	}
	
	private void OnCameraRightRotate(){
		StartCoroutine(RightRotateCamera());
	}
	
	private void OnCameraLeftRotate(){
		StartCoroutine(LeftRotateCamera());
	}
	
	private void OnCheckboxUpdateState(bool b){
	}
	
	/// <summary>
	/// A fresh ChangeTarget pans the camera target onto the part and removes itself when there.
	/// </summary>
	private void OnTargetFocusChange(GameObject go){
		CameraTarget.AddComponent<ChangeTarget>().Init(go);
	}
	
	private void OnAssistedZoomSet(bool b){
		Orbit.assistedZoom = b;
	}
	
	private void OnAutorotateToggle(){
		autorotate = !autorotate;
	}
	
	/// <summary>
	/// While autorotate is on, yaw turns autorotateSensitivity degrees a second.
	/// </summary>
	void Update(){
		if(autorotate){
			Orbit.IdealYaw += Time.deltaTime * autorotateSensitivity;
		}
	}

	/// <summary>
	/// Broadcasts its three messages first, then eases each camera value toward its home every
	/// frame. Each Lerp starts from the value already moved, and t grows by deltaTime times
	/// resetSensitivity. So motion is fast at first and ends exactly on target once t reaches 1;
	/// with resetSensitivity 1 that takes about one second.
	/// </summary>
	private IEnumerator ResetCamera(){
		Messenger.Broadcast("RadiusReset");
		Messenger.Broadcast("RefreshHierarchy");
		Messenger<bool>.Broadcast("UpdateCheckboxState",RadiusControl.radiusControlEnabled);
		float t = 0f;
		
		while(t < 1f){
			t+= Time.deltaTime * resetSensitivity;
			Orbit.IdealPitch =  Mathf.Lerp(Orbit.IdealPitch,0f, t);
			Orbit.IdealYaw = Mathf.Lerp(Orbit.IdealYaw,0f, t);
			Orbit.IdealDistance = Mathf.Lerp(Orbit.IdealDistance,Orbit.initialDistance, t);
			Orbit.IdealPanOffset = Vector3.Lerp(Orbit.IdealPanOffset,Vector3.zero, t);
			// The camera target's home is (0, 3.4, 0), not the origin.
			CameraTarget.transform.position = Vector3.Lerp(CameraTarget.transform.position,new Vector3(0,3.4f,0), t);
		yield return null;
		}
		
	}
	
	/// <summary>
	/// Snaps to the next multiple of 90 above the current yaw. Yaw 100 rounds to 90 and, being past
	/// it, goes to 180; yaw 80 rounds to 90 and, being short of it, only reaches 90. A yaw exactly
	/// on a multiple moves a full 90.
	/// </summary>
	private IEnumerator RightRotateCamera(){
		float t = 0f;
		
		float angle = FindClosestAngle(Orbit.IdealYaw);
		bool forward = true;
		Debug.Log("Angle : " + angle);
		
		if (Orbit.IdealYaw < angle){
			forward = false;
		}
		
		while(t < 1f){
			t+= Time.deltaTime * rotateSensitivity;
			
			if(forward){
				Orbit.IdealYaw = Mathf.Lerp(Orbit.IdealYaw,angle + 90,t);
			}else{
				Orbit.IdealYaw = Mathf.Lerp(Orbit.IdealYaw,angle,t);
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Mirror of RightRotateCamera: yaw 80 rounds to 90, is not past it, so goes to 0; yaw 100 is
	/// past 90, so stops at 90.
	/// </summary>
	private IEnumerator LeftRotateCamera(){
		float t = 0f;
		
		float angle = FindClosestAngle(Orbit.IdealYaw);
		bool forward = true;
		Debug.Log("Angle : " + angle);
		
		if(Orbit.IdealYaw > angle){
			forward = false;
		}
		
		while(t < 1f){
			t+= Time.deltaTime * rotateSensitivity;
			if(forward){
				Orbit.IdealYaw = Mathf.Lerp(Orbit.IdealYaw,angle - 90,t);
			}else{
				Orbit.IdealYaw = Mathf.Lerp(Orbit.IdealYaw,angle,t);
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Nearest multiple of 90 by rounding yaw/90: 130 gives 1.44, rounded to 1, so 90; -50 gives
	/// -0.56, so -90.
	/// </summary>
	private float FindClosestAngle(float angle){
		return 90f * Mathf.RoundToInt(angle/90);
	}
}
