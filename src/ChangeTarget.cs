/*
 * Added to the camera target to pan it onto a chosen part, after which it removes itself. Init
 * records the zoom limits and the target, then starts Transit, which waits for StartTransition and
 * destroys the component. StartTransition turns off the orbit's smooth zoom. It then eases the
 * position each frame, and the distance too when assisted zoom is on. On arrival it broadcasts
 * LateObjectNameChange and turns smooth zoom back on.
 */
using UnityEngine;
using System.Collections;

public class ChangeTarget : MonoBehaviour {
	
	public TBDragOrbit orbitCam;
	public float duration = 1.0f;
	
	private float mStart;
	private GameObject mTarget;
	private Vector3 tPosition;
	private bool mStartTransition = false;
	private bool panReset = false;
	private bool targetChanged = false;
	private float minCalculatedDistance;
	private float maxCalculatedDistance;
	
	void Awake(){
		// Needs an object tagged MainCamera that carries TBDragOrbit.
		orbitCam =  GameObject.FindWithTag("MainCamera").GetComponent<TBDragOrbit>();
	}
	
	public void Init(GameObject target){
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
		
		yield return new WaitForEndOfFrame();
		float calculatedDistance = CalculateTransitionDistance(mTarget.transform);

		mStart = 0.0f;
		while(!targetChanged){
			mStart+= Time.deltaTime*(1.0f/duration);
			// The double SmoothStep flattens both ends of the ease. Once mStart reaches 1, after
			// duration seconds, the Lerp factor is 1 and the position lands exactly on the part
			// minus the pan offset, which ends the loop below.
			transform.position = Vector3.Lerp(transform.position, mTarget.transform.position - orbitCam.IdealPanOffset,Mathf.SmoothStep(0f,1f,Mathf.SmoothStep(0f, 1f, mStart)));
			
			if(orbitCam.assistedZoom){
				orbitCam.IdealDistance = Mathf.Lerp(orbitCam.IdealDistance, calculatedDistance, Mathf.SmoothStep(0f,1f,Mathf.SmoothStep(0f, 1f, mStart)));
			}
			
			if(transform.position == mTarget.transform.position - orbitCam.IdealPanOffset){
				Messenger<GameObject>.Broadcast("LateObjectNameChange",OSelection.currentSelection);
				targetChanged = true;
			}
			yield return null;
		}
		orbitCam.smoothZoom = true;
	}
	
	/// <summary>
	/// Largest collider extent times 2.5, clamped between 1 and the orbit's maxDistance: a 0.6-unit
	/// part gives 1.5, while a 0.2-unit part gives 0.5 and is raised to 1. The part needs a
	/// collider.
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
