/*
 * Keeps the data tab's label in step with the current selection. The label refreshes when the tab
 * is enabled, on an "ObjectNameChange" message and on a DB language switch, and those
 * subscriptions end when the tab is disabled. Each refresh runs as a coroutine that waits for the
 * end of the frame, writes the text DB returns for the selection into the label, and then re-lays
 * out the table and scroll panel. Start creates a helper object parented under the data panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DataTabControl : MonoBehaviour {

    public UILabel dataLabel;
    public GameObject viewsTween;
    public UITable table;
    public GameObject Table;
    public UITable viewsTable;
    public UIDraggablePanel dataPanel;

    //Data Paths
    public string dataPath;
    public string dataViewsPrefabPath;
    public GameObject[] dataViewsPrefabs;
	public DataView[] dataViewPrefabs;

    //Cleanup
    public List<GameObject> buttonsToDelete;

    //private
    private TextAsset objectData;
    private GameObject NGUIChildProvider;

    /***************************************************************************
        * Methods *
    ***************************************************************************/

    void OnEnable() {
        Refresh();
        // The subscriptions come after the first Refresh and are undone in OnDisable, so a hidden
        // tab does not refresh.
        Messenger<GameObject>.AddListener("ObjectNameChange", OnObjectNameChange);
        DB.LanguageSwitch += OnLanguageChange;
    }

    void OnDisable() {
        Messenger<GameObject>.RemoveListener("ObjectNameChange", OnObjectNameChange);
        DB.LanguageSwitch -= OnLanguageChange;
    }

    void OnLanguageChange() {
        Refresh();
        Debug.Log("Language change");
    }

    void Start() {
        NGUIChildProvider = new GameObject();
        NGUIChildProvider.name = "NGUIChildrenProvider";
        NGUIChildProvider.transform.parent = dataPanel.transform;
    }

    private void OnObjectNameChange(GameObject go) {
        Refresh();
    }

    /// <summary>
    /// With no selection the label shows a prompt directly and no coroutine starts.
    /// </summary>
    private void Refresh() {
        if (OSelection.currentSelection != null) {
            StartCoroutine(RefreshData(OSelection.currentSelection));
        } else {
            dataLabel.text = " \nSelect an object first!";
        }
    }

    private IEnumerator RefreshData(GameObject go) {
        // The label text is set at the end of the current frame, not at the moment Refresh is
        // called.
        yield return new WaitForEndOfFrame();
        if (dataLabel == null) {
            Debug.Log("Data not activated yet!");
        } else {
            dataLabel.text = DB.GetObjectData();
            // The table and panel are re-laid out only if either is active.
            if (dataPanel.gameObject.active || table.gameObject.active) {
                table.Reposition();
                dataPanel.ResetPosition();
            }
        }
        yield return null;
    }

    /// <summary>
    /// Destroys the view buttons from the last run, then adds a copy of every view button of each
    /// DataView whose tag DB reports as loaded. Each copy is recorded in buttonsToDelete so the
    /// next CleanUp removes it.
    /// </summary>
    private IEnumerator RefreshDataViews() {
        yield return new WaitForEndOfFrame();
        CleanUp();
        if (OSelection.currentSelection != null) {
			foreach (DataView dvp in dataViewPrefabs) {
				if(DB.IsSystemLoaded(dvp.tag)) {
					foreach (GameObject go in dvp.viewButtons) {
                        NGUIChildProvider = NGUITools.AddChild(viewsTable.gameObject, go);
                        buttonsToDelete.Add(NGUIChildProvider);
                        viewsTable.Reposition();
                    }
				}
            }
        }
        viewsTable.Reposition();
        table.Reposition();
        yield return null;
    }

    private void CleanUp() {
        Debug.Log("Clean Up");
        foreach(GameObject go in buttonsToDelete) {
            Destroy(go);
        }
        // The list is emptied after the loop so it holds no destroyed objects.
        buttonsToDelete.Clear();
        viewsTable.Reposition();
    }
	/// <summary>
	/// Returns the last prefab whose name equals tag, or null if none does.
	/// </summary>
	private GameObject GetDataViewInfoPrefab(string tag) {
		GameObject prefab = null;
		foreach(GameObject go in dataViewsPrefabs) {
			if(go.name == tag) {
				prefab = go;
			}
		}
		return prefab;
	}
	
	/// <summary>
	/// Returns the text before the first comma; "a,b" gives "a", and a name without a comma is
	/// returned whole.
	/// </summary>
	private string ProcessName(string name) {
		string[] substring = name.Split(',');
		return substring[0];
	}
	
	
	/// <summary>
	/// Output format matches Data.ProcessTextAsset: a newline, the name, a blank line, then the
	/// text.
	/// </summary>
	private string ProcessTextAsset(TextAsset ta, string on) {
        string data;
        data = "\n" + on + "\n\n" + ta.text.ToString();
        return data;
    }
}
