/*
 * Drives a search box. On platforms other than Android and iPhone, input of three or more
 * characters asks DB for matching objects and rebuilds resultsGrid one row per frame; shorter
 * input clears it. Object rows show the object's state and group rows the group's; the names in
 * searchDummyObjectControl follow as hidden rows tagged with their system. Row clicks are only
 * logged, and the exit button and the ResetObjects message restore the placeholder text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SearchControl : MonoBehaviour {
	
	public GameObject searchExitButton;

	public UITable mainTable;
	public UIGrid resultsGrid;
	
	/// <summary>
	/// Set by Init, which Start calls; every method that touches input.text needs it to have run.
	/// </summary>
	private UIInput input;
	
	public List<Transform> searchResults;
	
	public GameObject objectPrefab;
	public GameObject groupPrefab;
	
	public SearchDummyObjectControl searchDummyObjectControl;
	
	private GameObject _go;
	
	private string empty = string.Empty;
	private string separator = "$";
		
	void OnEnable() {
		Messenger.AddListener("ResetObjects", OnResetObjects);
		
		UIEventListener.Get(searchExitButton).onClick += OnExitSearch;
	}
	
	void OnDisable() {
		Messenger.RemoveListener("ResetObjects", OnResetObjects);
		
		UIEventListener.Get(searchExitButton).onClick -= OnExitSearch;
	}
	
	private void OnExitSearch(GameObject go) {
		StartCoroutine(CleanUpGrid());
		input.text = "Type here...";
	}
	
	private void OnResetObjects() {
		input.text = "Type here...";
	}
	
	private void OnSubmit(string inputString) {
		Debug.Log("OnSubmit: " + inputString);
	}
	
	private void OnInputChanged() {
		SetFocus();
		if ((Application.platform != RuntimePlatform.Android) &&
		    (Application.platform != RuntimePlatform.IPhonePlayer)) {
			// An update still running is stopped first, so two never add rows together.
			StopAllCoroutines();
			// For example, "ab" clears the grid and "abc" runs a search.
			if (input.text.Length >= 3) {
				searchResults = DB.GetObjectsFromSearchQuery(input.text);
				StartCoroutine(UpdateGrid(searchResults));
			} else {
				StartCoroutine(CleanUpGrid());
			}
		}
	}
	
	private void OnClick() {
		StartCoroutine(CleanUpGrid());
		input.text = empty;
	}
	
	private void OnSearchItemClick(GameObject go) {
		Debug.Log("CLICKED!");
		GameObject rowObject;
		if (go.name == "HLabel") {
			rowObject = GameObject.Find(ProcessName(go.transform.parent.name));
			Debug.Log("HLABEL PRESSED! " + rowObject);
		} else if (go.name == "HButton") {
			rowObject = GameObject.Find(ProcessName(go.transform.parent.name));
			Debug.Log("HBUTTON PRESSED! " + rowObject);
		}
	}
	
	public void Init(string query) {
		input = gameObject.GetComponent<UIInput>();
		input.text = query;
	}
	
	void Start () {
		_go = new GameObject();
		_go.name = "NGUI Children Provider";
		_go.transform.parent = mainTable.transform;
		
		Init("Type here...");
	}
	
	/// <summary>
	/// Yields after each row, so results appear over several frames.
	/// </summary>
	private IEnumerator UpdateGrid(List<Transform> results) {
		// Old rows are cleared before any new ones are added.
		yield return StartCoroutine(CleanUpGrid());
		int i = 0;
		foreach (Transform t in results) {
			if (t.renderer) {
				_go = NGUITools.AddChild(resultsGrid.gameObject, objectPrefab);
				// Object rows get a bare number and group rows a leading underscore; ProcessName
				// reads the name after "$" for either.
				_go.name = (i+1) + separator + t.name;
				_go.GetComponentInChildren<UILabel>().text = t.name;
				UISprite sprite = _go.GetComponentInChildren<UISprite>();
				OState s = DB.GetObjectState(t);
				if (s == OState.Solid) {
					sprite.spriteName = "SolidState";
				} else if (s == OState.Transparent) {
					sprite.spriteName = "TransparentState";
				} else if (s == OState.Hidden) {
					sprite.spriteName = "HiddenState";
				}
				resultsGrid.Reposition();
				mainTable.Reposition();
				i += 1;
			} else {
				_go = NGUITools.AddChild(resultsGrid.gameObject, groupPrefab);
				_go.name = "_" + (i+1) + separator + t.name;
				UISprite sprite = _go.GetComponentInChildren<UISprite>();
				OState s = DB.GetGroupState(t.gameObject);
				if (s == OState.Solid) {
					sprite.spriteName = "SolidState";
				} else if (s == OState.Transparent) {
					sprite.spriteName = "TransparentState";
				} else if (s == OState.Hidden) {
					sprite.spriteName = "HiddenState";
				}
			}
			_go.GetComponentInChildren<UILabel>().text = t.name;
			yield return null;
		}
		
		// objectName is read with the same index as systemName, so it must be at least as long.
		for (int j = 0; j < searchDummyObjectControl.systemName.Count; j++) {
			_go = NGUITools.AddChild(resultsGrid.gameObject, groupPrefab);
			_go.name = "_" + (i+1) + separator + searchDummyObjectControl.objectName[j];
			UISprite sprite = _go.GetComponentInChildren<UISprite>();
			sprite.spriteName = "HiddenState";
			_go.GetComponentInChildren<UILabel>().text = searchDummyObjectControl.objectName[j] + " [" + searchDummyObjectControl.systemName[j] + "]";
			resultsGrid.Reposition();
			mainTable.Reposition();
			yield return null;
		}
		
		// Click handlers are added once all rows exist, so each row is subscribed once.
		Transform[] elements = resultsGrid.gameObject.GetComponentsInChildren<Transform>();
		Debug.Log("Elements : " + elements.Length);
		foreach (Transform t in elements) {
			if (t.name == "HButton" || t.name == "HLabel") {
				Debug.Log("Subscribe : " + t.parent.name);
				UIEventListener.Get(t.gameObject).onClick += OnSearchItemClick;
			}
		}
			
		
		resultsGrid.Reposition();
		mainTable.Reposition();
		yield return null;
	}
	
	/// <summary>
	/// Destroys every transform under the grid except the one named ResultsGrid, removing click
	/// handlers first. It waits a frame when anything was found, so the deferred Destroy completes
	/// before the final layout.
	/// </summary>
	private IEnumerator CleanUpGrid() {
		//move through all elements
		Transform[] gridMembers = resultsGrid.GetComponentsInChildren<Transform>();
		if (gridMembers.Length != 0) {
			foreach(Transform t in gridMembers)
			{
				if(t.name != "ResultsGrid"){
					if(t.name == "HButton" || t.name == "HLabel") {
						Debug.Log("Unsubscribe : " + t.name);
						UIEventListener.Get(t.gameObject).onClick -= OnSearchItemClick;
					}
					GameObject.Destroy(t.gameObject);
				}
			}
			yield return null;
		}
		else{
			Debug.Log ("No members here");	
		}
		resultsGrid.Reposition();
		mainTable.Reposition();
	}
	
	private string ProcessName(string name) {

		var names = name.Split(separator[0]);
		
		return names[1];
	}
	
	/// <summary>
	/// Selects the input only on platforms other than Android and iPhone.
	/// </summary>
	public void SetFocus() {
		if ((Application.platform != RuntimePlatform.Android) &&
			(Application.platform != RuntimePlatform.IPhonePlayer)) {
			input.selected = true;
		}
	}
}
