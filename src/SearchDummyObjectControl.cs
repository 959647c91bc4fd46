/*
 * Holds two parallel name lists that SearchControl reads by index to add extra rows; Start
 * replaces both with empty lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class SearchDummyObjectControl : MonoBehaviour {

	public List<string> systemName;
	public List<string> objectName;

	
	// Use this for initialization
	void Start () {
		systemName = new List<string>();
		objectName = new List<string>();
	}
	
	public void p() {
		Debug.Log("Pring");	
	}
}
