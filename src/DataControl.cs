/*
 * Fills a scrollable label with text about the selected object, loaded as a TextAsset from
 * Resources at dataPath/<object tag>/<name before the first comma>. It refreshes when the Data tab
 * reports active. It also refreshes when the selected object's name changes, but only while that
 * tab is current and the panel is expanded. With nothing selected, or no asset found, it shows a
 * placeholder.
 */
using UnityEngine;

public class DataControl : MonoBehaviour {

	public UILabel data;

	public UIDraggablePanel dataPanel;

	public string dataPath;
	TextAsset objectData;

	void OnEnable()
	{
		Messenger<GameObject>.AddListener("ObjectNameChange", OnObjectNameChange);
		Messenger.AddListener("DataTabActive", OnRefresh);
	}

	void OnDisable()
	{
		Messenger<GameObject>.RemoveListener("ObjectNameChange",OnObjectNameChange);
		Messenger.RemoveListener("DataTabActive", OnRefresh);
	}


	// Use this for initialization
	void Start () 
	{
		data.text = " \nSelect an object first!";
	}

	void OnRefresh()
	{
		Debug.Log("OnRefresh");

		if(OSelection.currentSelection != null)
		{
			RefreshData(OSelection.currentSelection);
		}
		else
		{
			data.text = " \nSelect an object first!";
		}
	}

	void OnObjectNameChange(GameObject go)
	{
		//Only refresh if the Data Tab is select
		if(TabButtonsControl.currentTab == TabButtonsControl.tab.Data && TabButtonsControl.PanelExpanded)
			RefreshData(go);
	}

	void RefreshData(GameObject go)
	{
		objectData = (TextAsset)Resources.Load(dataPath + "/" + go.tag + "/" + ProcessName(go.name),typeof(TextAsset));

		if(objectData != null)
		{
			data.text = ProcessTextAsset(objectData, go.name);
		}
		else
		{
			data.text = " \nNo data available yet!";
		}
		dataPanel.ResetPosition();
	}
	
	string ProcessName(string name)
	{
		// Example: "Femur, Left" yields "Femur"; a name with no comma is used whole.
		string[] names = name.Split(","[0]);
		return names[0];
	}

	string ProcessTextAsset(TextAsset ta, string on)
	{
		string dataText = "\n" + on + "\n\n" + ta.text.ToString();
		return dataText;
	}
}
