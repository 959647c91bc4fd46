using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the object's colour from its DB colour to the highlight colour.
/// </summary>
public class Highlight : MonoBehaviour, IRemovable {
	
	public float sensitivity = 6f;
	
	/// <summary>
	/// Components above 1 overbright the colour.
	/// </summary>
	Color _highlightColor = new Color(2f, 1f, 0.3f);
	
	public void Init() {
		StartCoroutine(Transition(DB.GetObjectColor(transform), _highlightColor));
	}
	
	IEnumerator Transition(Color a, Color b) {
		
		float t = 0;
		
		while (t < 1) {
			// With sensitivity 6 the fade takes about 1/6 second.
			t += Time.deltaTime * sensitivity;
			renderer.material.color = Color.Lerp(a, b, t);
			yield return null;
		}
	}
	
	/// <summary>
	/// Restores the DB colour immediately, even mid-transition: the fade is stopped first.
	/// </summary>
	public void Remove() {
		StopAllCoroutines();
		renderer.material.color = DB.GetObjectColor(transform);
		Destroy(this);
	}
}
