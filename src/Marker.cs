/*
 * Pulses the object's material colour between its DB colour and a highlight colour until Remove
 * clears run. It then restores the DB colour, clears the DB mark and destroys itself. Start
 * captures the base colour and waits on Mark.
 */
using UnityEngine;
using System.Collections;

public class Marker : MonoBehaviour, IRemovable {
	
	public Color oColor;
	public Color hColor = new Color(2f, 1f, 0.3f);
	private bool reverse = false;
	public float sensitivity = 1f;
	public bool run = true;
	
	IEnumerator Start() {
		oColor = DB.GetObjectColor(transform);
		yield return StartCoroutine(Mark());
		Clean();
	}
	
	IEnumerator Mark() {

		Material m = gameObject.renderer.material;
		
		while (run) {
		
			if (!reverse) {

				float t = 0;
				
				// With sensitivity 1, each half-cycle takes about one second. The run check lets a
				// stop take effect partway through a half-cycle.
				while (t < 1 && run) {
					t += Time.deltaTime * sensitivity;
					m.color = Color.Lerp(oColor, hColor, t);
					yield return null;
				}

				reverse = !reverse;
			}
			else {

				float t = 0;

				while (t < 1 && run) {
					t += Time.deltaTime * sensitivity;
					m.color = Color.Lerp(hColor, oColor, t);
					yield return null;
				}

				reverse = !reverse;
			}
		}

		Clean();
	}
	
	public void Clean() {
		renderer.material.color = DB.GetObjectColor(transform);
		DB.SetObjectMark(transform, false);
		Destroy(this);
	}

	/// <summary>
	/// Only asks the pulse to stop; the coroutine sees this on its next frame and cleans up.
	/// </summary>
	public void Remove() {
		run = false;
	}
}
