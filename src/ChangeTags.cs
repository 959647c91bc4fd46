/*
 * While selected in the Scene view, logs the name of ROOT and each active descendant.
 */
using UnityEngine;

public class ChangeTags : MonoBehaviour {

	public GameObject ROOT;
	public string tag;
	
	void OnDrawGizmosSelected(){
		Transform[] trans = ROOT.GetComponentsInChildren<Transform>();
		foreach(Transform t in trans){
			Debug.Log(t.name);
		}
	}
}
