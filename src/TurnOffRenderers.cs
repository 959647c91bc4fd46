/*
 * While selected in the Scene view, sets every renderer under ROOT to enabled exactly when off is
 * true.
 */
using UnityEngine;

public class TurnOffRenderers : MonoBehaviour {

	public GameObject ROOT;
	public bool off;
	
	void OnDrawGizmosSelected(){
		Transform[] trans = ROOT.GetComponentsInChildren<Transform>();
		
		foreach(Transform t in trans){
			if(t.renderer){
				t.renderer.enabled = off;
			}
		}
	}
}
