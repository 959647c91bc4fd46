/*
 * Makes the object visible on layer 0 with the Diffuse shader and full alpha, and records Solid
 * state in DB; Remove only destroys this component.
 */
using UnityEngine;

public class Solid : MonoBehaviour, IRemovable {

	public void Init() {
		renderer.enabled = true;
		gameObject.layer = 0;
		renderer.material.shader = Shader.Find("Diffuse");
		Color c = renderer.material.color;
		// Alpha is forced to 1 on the material only; the DB colour is left unchanged.
		c.a = 1f;
		renderer.material.color = c;
		DB.SetObjectState(transform, OState.Solid);
	}
	
	public void Remove() {
		Destroy(this);
	}
	
}
