// Stand-in for the UI package's popup list: a change of selection sends OnSelectionChange(selection)
// to the list's own object.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();

	private string mSelection;

	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			mSelection = value;
			gameObject.SendMessage("OnSelectionChange", value);
		}
	}
}
