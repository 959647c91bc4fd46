using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the preset data view buttons for the tag of the current selection and keeps both NGUI
/// tables laid out after the buttons change.
/// </summary>
public class DataViewsMasterControl : MonoBehaviour {
/* Master GUI Control Class */

/* DataViewsMasterControl
 * this class holds all buttons and containers for the dataview
 */

/* INTERFACE COMPONENTS */
public UITable dataTable;
public UITable dataViewsTable;
public UILabel dataViewLabel;

// main data view holder (contains each system's main data view elements)
public DataView[] dataView;

public GameObject resetButton;
public GameObject WarningGUI;

/* LOCAL VARIABLES */
// store data view buttons gemerated on current object selection
private List<GameObject> dataViewButtonsList = new List<GameObject>();

// variable that holds the dynamically generated children by NGUITools
private GameObject NGUIChildProvider;

public string currentTag;

#region EVENT_HANDLERS
// handle enabling of script
	private void OnEnable () {
		
		RefreshTables();

		Refresh();

		// Every object name change rebuilds the preset buttons for the new selection.
		Messenger<GameObject>.AddListener("ObjectNameChange" , OnObjectNameChange);

		Messenger.AddListener("ShowWarning", OnWarningShow);
		Messenger.AddListener("ResetObjects", OnReset);
	}

	private void OnDisable () {
		
		CleanUp();

		Messenger<GameObject>.RemoveListener("ObjectNameChange" , OnObjectNameChange);
		
		Messenger.RemoveListener("ShowWarning", OnWarningShow);
		Messenger.RemoveListener("ResetObjects", OnReset);
	}


	// activate the warning GUI and show the data view warning
	private void OnWarningShow(){
		// WarningGUI is activated before the broadcast because its listener is only registered
		// while it is active.
		NGUITools.SetActive(WarningGUI, true);
		Messenger.Broadcast("DataViewWarning");
	}


	// Use this for initialization
	private void Start () {
		// dynamically create NGUI Child Provider
		NGUIChildProvider =  new GameObject();
		NGUIChildProvider.name = "NGUIChildrenProvider";
		NGUIChildProvider.transform.parent = transform;
	}
	
	// log the system object change
	private void OnSystemObjectChange () {
	
		Debug.Log("SystemObjectChange");
		
	}

	// reset label to "Predefined Views"
	private void OnReset () {
		dataViewLabel.text = "Predefined Views";
		// A null tag means no preset view is currently applied.
		currentTag = null;
	}

	private void OnObjectNameChange(GameObject go){
		Refresh();
	}

	// wrapper function for refreshing both the main GUI table and data view table
	private void Refresh(){
		// With no selection there are no presets to build, so only the main table is laid out
		// again.
		if (OSelection.currentSelection != null) {


			dataViewLabel.text = "Predefined Views [" + OSelection.currentSelection.tag + "]";
			StartCoroutine(RefreshDataViewButtons());
		} else {
			Debug.Log("We should refresh the tables");

			StartCoroutine(RefreshMainTable());
		}

	}

#endregion


#region UTILITY_FUNCTIONS
	
	// clean up at the end of the OnDisable function
	private void CleanUp(){

		// Every generated button, the reset button included, is destroyed here, so the list only
		// ever holds live clones.
		if (dataViewButtonsList.Count>0) {
			foreach (GameObject go in dataViewButtonsList) {

				Destroy(go);
			}
			dataViewButtonsList.Clear();
		}
		RefreshTables();

	}

	// clean up and recreates data view buttons for the selected objects
	private IEnumerator RefreshDataViewButtons(){
		CleanUp();
		// Destroy takes effect at the end of the frame, so the layout waits one frame to skip the
		// removed buttons.
		yield return null;
		RefreshTables();
		// The reset button is always added first, so it stays at the top even when no preset
		// matches the tag.
		NGUIChildProvider = NGUITools.AddChild (dataViewsTable.gameObject,resetButton);
		
		dataViewButtonsList.Add(NGUIChildProvider);

		// data view entry preset found
		foreach (DataView dv in dataView) {
			// found tag match
			if (OSelection.currentSelection.tag==dv.tag) {
				// spin through DataView preset buttons
				foreach (GameObject go in dv.viewButtons) {
					NGUIChildProvider = NGUITools.AddChild(dataViewsTable.gameObject,go);
					dataViewButtonsList.Add(NGUIChildProvider);
				}

			}
			dataViewsTable.Reposition();
		}
		RefreshTables();
		yield return null;
	}

	// helper function for refreshing tables
	private void RefreshTables(){

		dataViewsTable.Reposition();
		dataTable.Reposition();

	}

	// routine for delayed refresh of main table
	private IEnumerator RefreshMainTable(){
		// The delay gives collapsing panels time to settle before the main table measures its
		// children.
		yield return new WaitForSeconds(0.4f);
		dataTable.Reposition();
	}




#endregion

}
