// Stand-in for the UI package's helper functions used by the scripts.
using UnityEngine;

public static class NGUITools
{
	// Switches the object and everything below it: on the way up the parent goes first, on the
	// way down the children do.
	public static void SetActive(GameObject go, bool state)
	{
		if (state) go.active = true;
		foreach (Transform child in go.transform)
		{
			SetActive(child.gameObject, state);
		}
		if (!state) go.active = false;
	}

	// A copy of prefab under parent, at the parent's origin and on its layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}
