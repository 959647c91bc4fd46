/*
 * Fits a scrollable NGUI panel's clip area to the screen height, capped at the UI root's maximum
 * height, then resets the draggable panel's scroll position. It fits on Start and on each enable.
 * It fits again half a second after each "ReAdjustClipping" broadcast, which it only hears while
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class AdjustClipping : MonoBehaviour {

	public int width_clip;
	public int height_clip_correction;

	void OnEnable()
	{
		Messenger.AddListener("ReAdjustClipping", OnClippingAdjust);
		// Fits again when shown, in case the screen changed while the panel was off.
		SetClipping();
	}
	

	void OnDisable()
	{
		Messenger.RemoveListener("ReAdjustClipping", OnClippingAdjust);
	}
	

	// Use this for initialization
	void Start () 
	{	
		SetClipping();
	}

	void OnClippingAdjust()
	{
		StartCoroutine(ResetClipping());
	}

	void SetClipping()
	{
		int maxHeight = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>().maximumHeight;
		Vector4 clip = this.GetComponent<UIPanel>().clipRange;

		if(Screen.height > maxHeight)
		{
			// Example: with maxHeight 800, Screen.height 1024 and a correction of 100, the clip
			// becomes 700 high; the width is width_clip as set in the Inspector.
			clip = new Vector4(0,0,width_clip,( maxHeight - height_clip_correction));
		}
		else
		{
			clip = new Vector4(0,0,width_clip,( Screen.height - height_clip_correction));		
		}
		this.GetComponent<UIPanel>().clipRange = clip;
		this.GetComponent<UIDraggablePanel>().ResetPosition();

	}

	IEnumerator ResetClipping()
	{
		Debug.Log("Object: " + this.gameObject.name + " " + this.GetComponent<UIPanel>().clipRange.ToString());
		yield return new WaitForSeconds(0.5f);
		SetClipping();
		Debug.Log("Object: " + this.gameObject.name + " " + this.GetComponent<UIPanel>().clipRange.ToString());
	}
}
