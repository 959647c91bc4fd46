/*
 * Added to an object to pan it onto a target part, after which it removes itself. Init finds the
 * camera target by name if it is unset, then starts Transit, which runs StartTransition to its end
 * and destroys the component. StartTransition turns off the orbit's smooth zoom and eases this
 * object's position onto the part minus the pan offset each frame. It turns smooth zoom back on
 * when it arrives.
 */
using UnityEngine;
using System.Collections;

public class MoveToPosition : MonoBehaviour {

	public TBDragOrbit orbitCam;
	public GameObject cameraTarget;
	public float duration = 1.0f;
	
	float mStart;
	GameObject mTarget;
	Vector3 tPosition;
	bool mStartTransition = false;
	bool panReset = false;
	bool targetChanged = false;
	float minCalculatedDistance;
	float maxCalculatedDistance;

	void Awake(){
		orbitCam =  GameObject.FindWithTag("MainCamera").GetComponent<TBDragOrbit>();
	}
	
	public void Init(GameObject target){
		
		if(cameraTarget == null){
			// Falls back to the scene object named Camera Target when none was set in the
			// inspector.
			cameraTarget = GameObject.Find("Camera Target");
			if(cameraTarget == null){
				Debug.LogError("There is not object called camera target in the scene");
			}
		}
		
		minCalculatedDistance = 1.0f;
		maxCalculatedDistance = orbitCam.maxDistance;
		mTarget = target;
		StartCoroutine(Transit());
	}
	
	IEnumerator Transit(){
		
		yield return StartCoroutine(StartTransition());
		Destroy(this);
	}
	
	IEnumerator StartTransition(){
		orbitCam.smoothZoom = false;
		
		// The part is measured only after the current frame has ended.
		yield return new WaitForEndOfFrame();
		float calculatedDistance = CalculateTransitionDistance(mTarget.transform);
		
		mStart = 0.0f;
		while(!targetChanged){
			mStart+= Time.deltaTime*(1.0f/duration);
			// Once mStart passes 1, after duration seconds, the Lerp factor is 1 and the position
			// equals the goal exactly, so the check below ends the loop.
			transform.position = Vector3.Lerp(transform.position, mTarget.transform.position - orbitCam.IdealPanOffset,Mathf.SmoothStep(0f,1f,Mathf.SmoothStep(0f, 1f, mStart)));
			
			if(transform.position == mTarget.transform.position - orbitCam.IdealPanOffset){
				targetChanged = true;
			}
			yield return null;
		}
		orbitCam.smoothZoom = true;
	}
	
	/// <summary>
	/// Largest collider extent times 2.5, clamped to 1 through maxDistance: a 2-unit part gives 5,
	/// or 4 if maxDistance is 4.
	/// </summary>
	private float CalculateTransitionDistance(Transform t){
		float calculatedDistance;
		
		float sizeY = t.collider.bounds.max.y - t.collider.bounds.min.y;
		float sizeX = t.collider.bounds.max.x - t.collider.bounds.min.x;
		float sizeZ = t.collider.bounds.max.z - t.collider.bounds.min.z;
			
		float sizeXY = Mathf.Max(sizeY, sizeX);
		float sizeXZ = Mathf.Max(sizeXY,sizeZ);
		
		calculatedDistance = sizeXZ + (sizeXZ*1.5f);
		
		if(calculatedDistance > maxCalculatedDistance){
			return maxCalculatedDistance;
		}
		
		if(calculatedDistance < minCalculatedDistance){
			return minCalculatedDistance;
		}
		return calculatedDistance;
	}


}
