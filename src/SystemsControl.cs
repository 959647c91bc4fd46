/*
 * Rebuilds a grid of system entries each time "RefreshHierarchy" is broadcast while enabled. A
 * coroutine first destroys the grid's children and waits a frame, then adds one prefab child per
 * system that DB reports. Each entry's label shows the system name, prefixed with "[PRO]" when DB
 * marks it unavailable, and its sprite shows whether the system is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SystemsControl : MonoBehaviour {
	public GameObject groupPrefab;
	public UITable mainTable;
	public UIGrid availableSystemsGrid;

	SKStateMachine<SystemsControl> FSM;
	GameObject _go;
	string separator = "$";

	void OnEnable()
	{
		Messenger.AddListener("RefreshHierarchy", OnSystemLoad);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("RefreshHierarchy",OnSystemLoad);
	}

	// Use this for initialization
	void Start () {
		FSM = new SKStateMachine<SystemsControl>(this, new StateSystems());			
		_go = new GameObject();
		_go.name = "Available Systems Provider";
		_go.transform.parent = mainTable.transform;
	}

	void OnSystemLoad()
	{
		StartCoroutine(AvailableSystems());
	}

	IEnumerator AvailableSystems()
	{
		yield return StartCoroutine(CleanUpGrid());
		GetAvailableSystems();
	}

	void GetAvailableSystems()
	{
		Debug.Log("Get Available Systems!");

		for(int i = 0; i < DB.GetSystemCount(); i++ )
		{
			_go = NGUITools.AddChild(availableSystemsGrid.gameObject, groupPrefab);
			// Example: a third system named "Skeletal" becomes "_3$Skeletal"; the number is
			// one-based.
			_go.name = "_" + (i+1) + separator + DB.GetSystemName(i);

			if(DB.IsSystemAvailable(i))
			{
				_go.GetComponentInChildren<UILabel>().text = DB.GetSystemName(i);
			}
			else
			{
				_go.GetComponentInChildren<UILabel>().text = "[PRO] " + DB.GetSystemName(i);
			}

			UISprite sprite = _go.GetComponentInChildren<UISprite>();

			if(DB.IsSystemLoaded(i))
			{	
				sprite.spriteName = "SolidState";
			}
			else
			{
				sprite.spriteName = "HiddenState";
			}
			availableSystemsGrid.Reposition();
			mainTable.Reposition();
		}

	}

	IEnumerator CleanUpGrid()
	{
		Transform[] gridMembers = availableSystemsGrid.GetComponentsInChildren<Transform>();

		if(gridMembers.Length != 0)
		{
			foreach(Transform t in gridMembers)
			{
				if(t.name != "AvailableSystemsGrid")
					Destroy(t.gameObject);
			}
			// Destroy takes effect at the end of the frame, so waiting one frame keeps old entries
			// out of the repositioned grid.
			yield return null;

		}
		else
		{
			Debug.Log("No members here");
		}

		availableSystemsGrid.Reposition();
		mainTable.Reposition();
	}
}
