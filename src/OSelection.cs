using UnityEngine;

/// <summary>
/// Keeps the selected part and turns clicks in the 3D view into selections, or, in hide mode, into
/// hidden parts. Sits on the GameManager object beside ObjectFSM.
/// </summary>
public class OSelection : MonoBehaviour {

	public static GameObject currentSelection;

	/// <summary>
	/// true: a click selects; false: a click hides (HideObjectTool switches it).
	/// </summary>
	public static bool selectObjectMode = true;

	/// <summary>
	/// Seconds within which a second click on the same part counts as a double click.
	/// </summary>
	public float doubleClickTime = 0.3f;

	private GameObject lastClicked;
	private float lastClickTime;

	void OnEnable () {
		Messenger<GameObject>.AddListener("SelectionChange", OnSelectionChange);
		Messenger.AddListener("ResetObjects", OnObjectsReset);
	}

	void OnDisable () {
		Messenger<GameObject>.RemoveListener("SelectionChange", OnSelectionChange);
		Messenger.RemoveListener("ResetObjects", OnObjectsReset);
	}

	/// <summary>
	/// A new selection gets the mark; the mark of the last one ends by itself once it is no longer
	/// the selection (ObjectFSM.Mark).
	/// </summary>
	void OnSelectionChange (GameObject go) {
		if (currentSelection != go) {
			currentSelection = go;
			GetComponent<ObjectFSM>().AddMark(go);
		}
		Messenger<GameObject>.Broadcast("ObjectNameChange", go);
	}

	void OnObjectsReset () {
		selectObjectMode = true;
		DB.ResetSystems();
	}

	/// <summary>
	/// A left click on a part: select it (a second click on it soon after also focuses the camera on
	/// it), or hide it in hide mode.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			GameObject go = PartUnderPointer();
			if (go == null) {
				return;
			}

			if (selectObjectMode) {
				Messenger<GameObject>.Broadcast("SelectionChange", go);

				if (go == lastClicked && Time.time - lastClickTime <= doubleClickTime) {
					Messenger<GameObject>.Broadcast("ChangeTargetFocusTo", go);
					lastClicked = null;
				} else {
					lastClicked = go;
					lastClickTime = Time.time;
				}
			} else {
				GetComponent<ObjectFSM>().MakeHidden(go);
				Messenger.Broadcast("RecheckStateTextures");
			}
		}
	}

	/// <summary>
	/// The part under the pointer (OHover asks too). Only parts count: rendered objects DB has
	/// registered (a system still loading has none). Hidden parts are on the Ignore Raycast layer, so
	/// the ray passes them.
	/// </summary>
	public static GameObject PartUnderPointer () {
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
			GameObject go = hit.collider.gameObject;
			if (go.renderer && DB.I.index.ContainsKey(DB.AddGender(go.tag)) && DB.GetObjectState(go.transform) != OState.None) {
				return go;
			}
		}
		return null;
	}
}
