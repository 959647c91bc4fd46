using UnityEngine;

/// <summary>
/// Switches to the transparent shader and shows and stores 0.2 alpha in the colour.
/// </summary>
public class Transparent : MonoBehaviour, IRemovable {

	public void Init() {
		renderer.material.shader = Shader.Find("Transparent/Diffuse");
		Color c = DB.GetObjectColor(transform);
		c.a = 0.2f;
		DB.SetObjectColor(transform, c);
		renderer.material.color = c;
		DB.SetObjectState(transform, OState.Transparent);
		Debug.Log("Transparent :: Init() -> state: " + DB.GetObjectState(transform).ToString());
	}
	
	public void Remove() {
		Destroy(this);
	}
}
