/*
 * Editor tool: while selected in the Scene view, strips the MeshCollider from ROOT and from each
 * active descendant that has a renderer.
 */
using UnityEngine;

public class RemoveColliders : MonoBehaviour {

	public GameObject ROOT;
	
	void OnDrawGizmosSelected(){
		Transform[] trans = ROOT.GetComponentsInChildren<Transform>();
		
		foreach(Transform t in trans){
			if(t.renderer && t.gameObject.GetComponent<MeshCollider>()){
				// DestroyImmediate is used because this runs in the editor.
				DestroyImmediate(t.gameObject.GetComponent<MeshCollider>());
			}
		}
	}
}
