// Stand-in for the UI package's layout containers: UITable and UIGrid.
// Reposition lays the active children out in a column, one row each; the grid sorts them by name.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public float cellHeight = 20f;

	public void Reposition()
	{
		UIGrid.LayOut(transform, cellHeight, false);
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 20f;

	public void Reposition()
	{
		LayOut(transform, cellHeight, true);
	}

	internal static void LayOut(Transform parent, float cellHeight, bool byName)
	{
		List<Transform> rows = new List<Transform>();
		foreach (Transform child in parent)
		{
			if (child.gameObject.active) rows.Add(child);
		}
		if (byName) rows.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < rows.Count; i++)
		{
			rows[i].localPosition = new Vector3(0f, -i * cellHeight, rows[i].localPosition.z);
		}
	}
}
