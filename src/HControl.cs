/*
 * Fills an NGUI grid with clickable rows in one of two modes. In loadSystem mode it lists the
 * anatomy systems that match the current gender, plus an optional gender switch. In viewSystem
 * mode it lists a search field followed by one of three lists, chosen by currentHState: the path
 * to a selected object, a group's browsing path, or search results. Messenger events and row
 * clicks set target, targetGroup, state and mode, then call RebuildHierarchy, which stops any
 * running build, destroys the old rows, waits a frame and builds again. Each row's name is a
 * prefix, the "$" separator and a system or object name; ProcessName reads that name back to find
 * the system or scene object a click or state check refers to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HControl : MonoBehaviour {
	
	/*States*/
	enum hState { objects, groups, search };
	/***/
	
	/*Modes*/
	enum hMode { loadSystem, viewSystem };
	/***/
	
	private string separator = "$";
	
	/// <summary>
	/// Chooses which list BuildHierarchy shows in viewSystem mode; it is ignored in loadSystem
	/// mode.
	/// </summary>
	private hState currentHState;
	/// <summary>
	/// Chooses between the system list and the object view; handlers set it before calling
	/// RebuildHierarchy, which reads it only when the build actually runs.
	/// </summary>
	private hMode currentHMode;
	
	public Transform root;
	
	public GameObject grid;
	public GameObject panel;
	
	public UIGrid hierarchyGrid;
	public UITable mainTable;
	public UIDraggablePanel draggablePanel;
	
	private GameObject groupPrefab;
	private GameObject objectPrefab;
	private GameObject searchPrefab;
	private GameObject staticLabelPrefab;
	private GameObject hierarchySeparator;
	
	public GameObject GroupElement;
	public GameObject ChangeGenderButtonElement;
	public GameObject ObjectElement;
	public GameObject SearchElement;
	
	public GameObject GroupElement_Desktop;
	public GameObject ObjectElement_Desktop;
	
	/// <summary>
	/// Rows are built from this list by index, and OnClick looks labels up in it, so it must still
	/// hold the list the current rows were built from.
	/// </summary>
	public List<Transform> hierarchy;
	public List<Transform> searchResults;
	
	/// <summary>
	/// Reused reference: each row-adding method overwrites it with the row just added.
	/// </summary>
	private GameObject _go;
	
	private string query;
	
	private Transform target;
	private Transform targetGroup;
	
	/// <summary>
	/// The label currently drawn in the highlight color, kept so a later highlight can return it to
	/// the normal color.
	/// </summary>
	private UILabel labelObjectMarkedInHierarchy;
	
	/// <summary>
	/// Both refresh messages go to OnRefresh; OnDisable removes exactly these listeners, so a
	/// disabled panel reacts to none of them.
	/// </summary>
	void OnEnable() {
		Messenger.AddListener("RefreshHierarchyPanel", OnRefresh);
		Messenger.AddListener("RefreshHierarchy", OnRefresh);
		Messenger.AddListener("NewSystemLoaded", OnNewSystemLoaded);
		
		Messenger.AddListener("ResetObjects", OnReset);
		Messenger<GameObject>.AddListener("LateObjectNameChange", OnLateObjectNameChange);
		Messenger<string>.AddListener("SearchQuery", OnSearchQuery);
		Messenger.AddListener("ExitSearch", OnExitSearch);
		Messenger.AddListener("RecheckStateTextures", OnTextureStateRecheck);
		Messenger.AddListener("RefreshColorScheme", RebuildHierarchy);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("RefreshHierarchy", OnRefresh);
		Messenger.RemoveListener("RefreshHierarchyPanel", OnRefresh);
		Messenger.RemoveListener("NewSystemLoaded", OnNewSystemLoaded);
		
		Messenger.RemoveListener("ResetObjects", OnReset);
		Messenger<GameObject>.RemoveListener("LateObjectNameChange", OnLateObjectNameChange);
		Messenger<string>.RemoveListener("SearchQuery", OnSearchQuery);
		Messenger.RemoveListener("ExitSearch", OnExitSearch);
		Messenger.RemoveListener("RecheckStateTextures", OnTextureStateRecheck);
		Messenger.RemoveListener("RefreshColorScheme", RebuildHierarchy);
	}
	
	/// <summary>
	/// The placeholder text lives in query and is handed to the search field on every rebuild; the
	/// first build shows the system list.
	/// </summary>
	void Start () {
		query = "Search...";

		/*hState init*/
		currentHState = hState.objects;
		/***/
		
		/*hMode init*/
		currentHMode = hMode.loadSystem;
		/***/
		if (GAME.GetBuildType().IsMobile() == false) {
			// Desktop builds swap in the desktop row prefabs before any row is created.
			GroupElement = GroupElement_Desktop;
			ObjectElement = ObjectElement_Desktop;
		}

		
		_go = new GameObject("NGUIChildren");
		_go.transform.parent = draggablePanel.transform;
		
		// The refresh asked for as the tab came on would add the same rows again.
		StopAllCoroutines();
		StartCoroutine(BuildHierarchy());
	}
	
	/// <summary>
	/// Adds a row offering the other gender; clicking its label only broadcasts GenderChange,
	/// leaving the switch itself to a listener.
	/// </summary>
	private void SetChangeGenderButton() {
		_go = NGUITools.AddChild(grid, ChangeGenderButtonElement);
		_go.name = "_9999" + separator + "ChangeGenderButton";
		
		UILabel labelText = _go.GetComponentInChildren<UILabel>();
		labelText.color = ColorSchemeControl.GetButtonTextColor();

		if (DB.Gender == DB.gender.Male) {
			labelText.text = "Switch to FEMALE";
		} else {
			labelText.text = "Switch to MALE";
		}
	
		UISlicedSprite[] sprites = _go.GetComponentsInChildren<UISlicedSprite>();
		foreach (UISlicedSprite sprite in sprites) {
			// Only sprites tagged labelBackground take the scheme's button color.
			if (sprite.tag == "labelBackground") {
				sprite.color = ColorSchemeControl.GetButtonColor();
			}
		}
	
		Transform[] children = _go.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) {
			if (child.name == "HLabel") {
                UIEventListener.Get(child.gameObject).onClick += OnChangeGenderClick;
			}
		}
	}	

	
	private void OnChangeGenderClick(GameObject go) {
		Debug.Log("Change gender message!");
		Messenger.Broadcast("GenderChange"); 
	}

	/// <summary>
	/// Adds a row for system i, padding the one-based number to two digits: i = 3 gives "_04$" plus
	/// the system name, while i = 9 gives "_10$". CleanUpHierarchy checks the leading underscore
	/// when removing click handlers.
	/// </summary>
	private void SetSystemButton(int i) {
		_go = NGUITools.AddChild(grid, GroupElement);
		if (i > 8)
		{
			_go.name = "_" + (i+1) + separator + DB.GetSystemName(i);
		} else {
			_go.name = "_0" + (i+1) + separator + DB.GetSystemName(i);
		}
		
		/*Set colors*/
		UILabel labelText = _go.GetComponentInChildren<UILabel>();
		labelText.color = ColorSchemeControl.GetButtonTextColor();
		
		UISlicedSprite[] sprites = _go.GetComponentsInChildren<UISlicedSprite>();
		foreach (UISlicedSprite sprite in sprites) {
			if (sprite.tag == "labelBackground") {
				sprite.color = ColorSchemeControl.GetButtonColor();
			}
		}
		/*Mark unavailable systems with a [PRO] prefix*/
		if (DB.IsSystemAvailable(i)) {
			// The label drops the gender prefix through DegenderSystem and translates the rest.
			labelText.text = DB.TranslateAnatomySystemName(DegenderSystem(DB.GetSystemName(i)));
		} else {
			// Only shown: a click reads the system from the row's name.
			labelText.GetComponentInChildren<UILabel>().text = "[PRO] " + DB.TranslateAnatomySystemName(DegenderSystem(DB.GetSystemName(i)));
		}
		/************************************/
		/*Set proper hiearachy state*/
		UISprite stateSprite = _go.GetComponentInChildren<UISprite>();
		if (DB.IsSystemLoaded(i)) {
			stateSprite.spriteName = "SolidState";
		} else {
			stateSprite.spriteName = "HiddenState";
		}
		/***************************/
		
		Transform[] children = _go.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) {
			// Both the state button and the label go to OnSystemClick, which tells them apart by
			// child name.
			if (child.name == "HButton" || child.name == "HLabel") {
				UIEventListener.Get(child.gameObject).onClick += OnSystemClick;
			}
		}
	}
	
	/// <summary>
	/// Adds an object row for hierarchy[i] with no leading underscore; for example, i = 0 for an
	/// object X gives "1$X". If it is the current target, its label is highlighted and remembered.
	/// </summary>
	private void SetObjectButton(int i) {
		_go = NGUITools.AddChild(grid, ObjectElement);
		_go.name = (i+1) + separator + hierarchy[i].name;
		/*Set colors*/
		UILabel labelText = _go.GetComponentInChildren<UILabel>();
		labelText.color = ColorSchemeControl.GetTextObjectHierarchyColor();
		
		// Matching is by name, so any object sharing the target's name is highlighted as well.
		if (target != null) {
			if (target.name == hierarchy[i].name) {
				labelText.color = ColorSchemeControl.GetTextObjectHightlightColor();
				labelObjectMarkedInHierarchy = labelText;
			}
		}
		/*******************************/
		
		UISprite stateSprite = _go.GetComponentInChildren<UISprite>();
		SetElementStateTexture(stateSprite, i);
		
		// The label shows the translated name; OnClick later matches clicks by translating
		// hierarchy names the same way.
		_go.GetComponentInChildren<UILabel>().text = DB.Translate(hierarchy[i].name);
		
		Transform[] children = _go.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) {
			if (child.name == "HButton" || child.name == "HLabel") {
				UIEventListener.Get(child.gameObject).onClick += OnClick;
			}
		}
	}
	
	/// <summary>
	/// Adds a group row named "_", the unpadded one-based number, "$" and the object name; unlike
	/// object rows, its label keeps the prefab's color.
	/// </summary>
	private void SetGroupButton(int i) {
		_go = NGUITools.AddChild(grid, GroupElement);
		_go.name = "_" + (i+1) + separator + hierarchy[i].name;

		/*Set state button texture according to object state*/
		UISprite stateSprite = _go.GetComponentInChildren<UISprite>();
		SetElementStateTexture(stateSprite, i);
		/****************************************************/

		_go.GetComponentInChildren<UILabel>().text = DB.Translate(hierarchy[i].name);
		
		Transform[] children = _go.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) {
			if (child.name == "HButton" || child.name == "HLabel") {
				UIEventListener.Get(child.gameObject).onClick += OnClick;
			}
		}
	}
	
	/// <summary>
	/// Reads DB.GetGroupState for rows of both kinds; any state other than the three listed leaves
	/// the prefab's sprite in place.
	/// </summary>
	private void SetElementStateTexture(UISprite sprite, int i) {
		OState state = DB.GetGroupState(hierarchy[i].gameObject);
		
		if (state == OState.Solid) {
			sprite.spriteName = "SolidState";
		} else if (state == OState.Transparent) {
			sprite.spriteName = "TransparentState";
		} else if (state == OState.Hidden) {
			sprite.spriteName = "HiddenState";
		}
	}
	
	/// <summary>
	/// Adds the search row and attaches a HierarchySearch to its input, seeded with query; it takes
	/// focus only while search results are shown. OnTextureStateRecheck skips rows whose name part
	/// is "Search".
	/// </summary>
	private void AddSearchField() {
		_go = NGUITools.AddChild(grid, SearchElement);
		_go.GetComponentInChildren<UIInput>().gameObject.AddComponent<HierarchySearch>().Init(query);
		if (currentHState == hState.search) {
			_go.GetComponentInChildren<UIInput>().gameObject.GetComponent<HierarchySearch>().SetFocus();
		}
		_go.name = "_0" + separator + "Search";
	}
	
	/// <summary>
	/// Builds rows for the current mode and state, then repositions the grid and resets the scroll
	/// position. With no target and no group in viewSystem mode, it starts browsing from root
	/// instead of building rows.
	/// </summary>
	private IEnumerator BuildHierarchy() {
		
		int count = 0;
		
		if (currentHMode == hMode.loadSystem) {

			//is done to guarantee proper loading and it's not noticed by the user 
			yield return new WaitForEndOfFrame();

			// A system whose name holds neither "M_" nor "F_" gets no row for either gender.
			for (int i = 0; i < DB.GetSystemCount(); i++) {
				if (DB.Gender == DB.gender.Male) {
					if (DB.GetSystemName(i).Contains("M_")) {
						SetSystemButton(i);
					}
				} else if (DB.Gender == DB.gender.Female) {
					if (DB.GetSystemName(i).Contains("F_")) {
						SetSystemButton(i);
					}
				}
			}
			if (GAME.IsGenderSelectorAvailable()) {
				SetChangeGenderButton();	
			}

		} else {
		
			// Nothing is selected yet, so this browses from root as a group; the fresh rebuild
			// runs only if the panel is active.
			if ((target == null) && (targetGroup == null)) {
				targetGroup = root;
				currentHState = hState.groups;
				RebuildHierarchy();
			} else {

				AddSearchField();
				
				// When target or targetGroup is null, hierarchy keeps whatever list the previous
				// build left.
				if (currentHState == hState.objects) {
					if (target != null) {
						hierarchy = ObjectHierarchy.GetPath(target, true);
					}
				} else if (currentHState == hState.groups) {
					if (targetGroup != null) {
						hierarchy = ObjectHierarchy.GetBrowsingPath(targetGroup, true);
					}
				} else if (currentHState == hState.search) {
					hierarchy = searchResults;
				}

				
				for (int i = 0; i < hierarchy.Count; i++) {
					// A Renderer on the transform makes an object row; anything else makes a group
					// row.
					if (hierarchy[i].renderer) {
						SetObjectButton(i);
					} else {
						SetGroupButton(i);
					}
				}
			}
		}
		
		// Runs in both modes after all rows exist, so the grid lays out the full set.
		hierarchyGrid.Reposition();
		
		if (draggablePanel.gameObject.active) {
			draggablePanel.ResetPosition();	
		}
			
		yield return null;
	}
	
	/// <summary>
	/// Rebuilds are skipped while the panel is inactive, since coroutines cannot start on an
	/// inactive object. A rebuild still running is stopped first, so two never add rows together.
	/// </summary>
	private void RebuildHierarchy() {
		if (draggablePanel.gameObject.active) {
			StopAllCoroutines();
			StartCoroutine(Rebuild());
		}
	}
	
	/// <summary>
	/// Waits for CleanUpHierarchy to finish before building. Its one-frame yield lets Destroy,
	/// which Unity defers to the end of the frame, remove the old rows before new ones are added
	/// and laid out.
	/// </summary>
	private IEnumerator Rebuild() {
		yield return StartCoroutine(CleanUpHierarchy());
		StartCoroutine(BuildHierarchy());

	}
	
	/// <summary>
	/// Destroys every transform under the grid except one named ElementsGrid, first removing click
	/// handlers from HButton and HLabel children. Rows whose names contain "_" lose OnSystemClick
	/// and the rest lose OnClick. The grid is activated first because GetComponentsInChildren skips
	/// inactive objects by default.
	/// </summary>
	private IEnumerator CleanUpHierarchy() {
		if (grid.active == false) {
			NGUITools.SetActive(grid, true);
		}
		//move through all elements
		Transform[] hierarchyElements = grid.GetComponentsInChildren<Transform>();
		if (hierarchyElements.Length != 0) {
			foreach(Transform t in hierarchyElements)
			{
				if(t.name != "ElementsGrid"){
					if(t.name == "HButton" || t.name == "HLabel") {
						if (t.parent.name.Contains("_")) {
                            UIEventListener.Get(t.gameObject).onClick -= OnSystemClick;
						} else {
                            UIEventListener.Get(t.gameObject).onClick -= OnClick;
						}
					}
					GameObject.Destroy(t.gameObject);
				}
			}
		}
		else{
			Debug.Log ("No members here");	
		}
		yield return null;
	}
	
	/// <summary>
	/// Handles an object chosen elsewhere. If a row already names it, that row is highlighted, the
	/// object is made solid and its sprite set to solid without a rebuild; otherwise the view
	/// switches to the path to it.
	/// </summary>
	private void OnLateObjectNameChange(GameObject go) {
		
		//don't work when hierarchy is off
		if (draggablePanel.gameObject.active) {

			Transform targetGO = go.GetComponent<Transform>(); 
			
			// notListed stays true only when the renamed object is not yet a row; then the whole
			// list is rebuilt around it.
			bool notListed = true;
			
			//if the same group then match else rebuild
			Transform[] children = hierarchyGrid.gameObject.GetComponentsInChildren<Transform>();
			// Rows match by the name part after the separator; for example, row "3$X" matches an
			// object named X.
			foreach (Transform child in children) {
				if (child.name == "HLabel") {
					//if starts with the same value
					if (targetGO.name == ProcessGridElementName(child.parent.name)) {
						notListed = false;
					}
				}
			}
				
			if (notListed) {
				target = targetGO;
				currentHState = hState.objects;
				currentHMode = hMode.viewSystem;
				RebuildHierarchy();
			} else {
				target = targetGO;
				currentHState = hState.objects;
				currentHMode = hMode.viewSystem;
				go.MakeSolid(NotifyStateChange.on);
				foreach (Transform child in children) {
					if (child.name == "HLabel") {
						//turn off highlight from the previous object
						if (targetGO.name == ProcessGridElementName(child.parent.name)) {
							if (labelObjectMarkedInHierarchy != null) {
								labelObjectMarkedInHierarchy.color = ColorSchemeControl.GetTextObjectHierarchyColor();
							}
							UILabel labelText = child.parent.gameObject.GetComponentInChildren<UILabel>();
							labelText.color = ColorSchemeControl.GetTextObjectHightlightColor();
							labelObjectMarkedInHierarchy = labelText;
							
							// The row's state sprite is set to solid to match the MakeSolid call,
							// without waiting for OnTextureStateRecheck.
							Transform[] _children = child.parent.gameObject.GetComponentsInChildren<Transform>();
							foreach (Transform _child in _children) {
								if (_child.name == "HButton") {
									_child.GetComponentInChildren<UISprite>().spriteName = "SolidState";
								}
							}
						} else if (target.name == ProcessGridElementName(child.parent.name)) {
							child.parent.gameObject.GetComponentInChildren<UILabel>().color = ColorSchemeControl.GetTextObjectHierarchyColor();
						}
					}
				}
				target = targetGO;
			}
		}
	}
	
	/// <summary>
	/// Returns the part between the first and second underscore: "F_Muscles" gives "Muscles" and
	/// "A_B_C" gives "B". A name with no underscore comes back unchanged.
	/// </summary>
	private string DegenderSystem(string s) {
		if (s.Contains("_")) {
			var p = s.Split("_"[0]);
			return p[1];
		} else {
			return s;	
		}
	}

    /// <summary>
    /// Clicking the label opens a loaded system as a group, or asks for an unloaded one to be
    /// loaded. Clicking the button unloads a system that is loaded and processed, leaves a loaded
    /// but unprocessed one alone, and loads an unloaded one. Messages carry the full, gendered
    /// system name.
    /// </summary>
    private void OnSystemClick(GameObject go) {
		if (go.name == "HLabel") {
			// The label shows a translated name, so the system is read from the row's name, as
			// for the state button.
			if (DB.IsSystemLoaded(ProcessName(go.transform.parent.name))) {
				// GameObject.Find returns null unless an active object carries the name without
				// its gender prefix, so that object must exist in the scene.
				targetGroup = GameObject.Find(DegenderSystem(ProcessName(go.transform.parent.name))).transform;
				currentHState = hState.groups;
				currentHMode = hMode.viewSystem;
				RebuildHierarchy();
			} else {
				Messenger<string>.Broadcast("LoadSystem", ProcessName(go.transform.parent.name));	
			}
		} else if (go.name == "HButton") {
			if (DB.IsSystemLoaded(ProcessName(go.transform.parent.name))) {
				if (DB.IsSystemProcessed(ProcessName(go.transform.parent.name))) {
					Messenger<string>.Broadcast("UnloadSystem", ProcessName(go.transform.parent.name));
				}
			} else {
				Messenger<string>.Broadcast("LoadSystem", ProcessName(go.transform.parent.name));
			}
		}
	}

    /// <summary>
    /// A label click finds the hierarchy entry whose translated name equals the label text; the
    /// last match wins, and with no match labelObject stays null. An entry with a renderer becomes
    /// the selection and camera focus, and the search text is reset. A group with a parent is
    /// browsed into, and a top-level group returns to the system list.
    /// </summary>
    private void OnClick(GameObject go) {
		GameObject rowObject;
		GameObject labelObject = null;
		if (go.name == "HLabel") {
			//get go from transform collection
			foreach(Transform t in hierarchy)
			{
				if (DB.Translate(t.name) == go.GetComponentInChildren<UILabel>().text) {
					labelObject = t.gameObject;
				}
			}
			//process click
			if (labelObject.renderer) {
				currentHState = hState.objects;
				query = "Search...";
				Messenger<GameObject>.Broadcast("SelectionChange", labelObject);
				Messenger<GameObject>.Broadcast("ChangeTargetFocusTo", labelObject);
				Messenger.Broadcast("RadiusControlModeReset");
			} else {
				if (labelObject.transform.parent != null) {
					currentHState = hState.groups;
					targetGroup = labelObject.transform;
					RebuildHierarchy();
				} else {
					currentHMode = hMode.loadSystem;
					RebuildHierarchy();
				}
			}
		} else if (go.name == "HButton") {
			// The scene object is found through the row name rather than the label, since the
			// label is translated.
			rowObject = GameObject.Find(ProcessName(go.transform.parent.name));
			
			//process click
			if (rowObject.renderer) {
				// The row's sprite is passed along with the object so the listener can update the
				// row's state icon.
				Messenger<GameObject, UISprite>.Broadcast("ChangeObjectStateStatically", rowObject, go.GetComponentInChildren<UISprite>());
			} else {
				Messenger<GameObject, UISprite>.Broadcast("ChangeGroupStateStatically", rowObject, go.GetComponentInChildren<UISprite>());
			}
		}
	}

	/// <summary>
	/// With a selection, shows the path to it; otherwise returns to the system list.
	/// </summary>
	private void OnRefresh() {
		if (OSelection.currentSelection != null) {
			target = OSelection.currentSelection.transform;
				currentHState = hState.objects;
				currentHMode = hMode.viewSystem;
		} else {
			currentHState = hState.objects;
			currentHMode = hMode.loadSystem;
		}
		RebuildHierarchy();
	}

	/// <summary>
	/// Rebuilds with the current mode and state unchanged.
	/// </summary>
	private void OnNewSystemLoaded() {
		RebuildHierarchy();		
	}
	
	/// <summary>
	/// Clears both view targets and returns to the system-list state without rebuilding; the next
	/// rebuild shows it.
	/// </summary>
	private void OnReset() {
		target = null;
		targetGroup = null;
		
		currentHState = hState.objects;
		currentHMode = hMode.loadSystem;
	}
	
	/// <summary>
	/// Only the state changes to search, so in loadSystem mode the rebuild still shows the system
	/// list; the results appear once viewSystem is active.
	/// </summary>
	private void OnSearchQuery(string q) {
		searchResults = DB.GetObjectsFromSearchQuery(q);
		query = q;
		currentHState = hState.search;
		RebuildHierarchy();
	}
	
	/// <summary>
	/// Returns to the selected object's path if there is one, otherwise to the system list.
	/// </summary>
	private void OnExitSearch() {
		query = "Search...";
		if (target != null) {
			currentHState = hState.objects;
			currentHMode = hMode.viewSystem;
		} else {	
			currentHMode = hMode.loadSystem;
		}
		RebuildHierarchy();
	}
	
	private void OnTextureStateRecheck() {
		// The system list's rows name systems and the gender switch, not scene objects.
		if (currentHMode == hMode.loadSystem) {
			return;
		}
		// Updates each row's sprite in place, finding its scene object by name: object rows read
		// DB.GetObjectState and group rows DB.GetGroupState. GameObject.Find must find an active
		// object for every row.
		Transform[] children = hierarchyGrid.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) {
			if (child.name == "HButton" && ProcessGridElementName(child.parent.name) != "Search") {
				GameObject rowObject = GameObject.Find(ProcessGridElementName(child.parent.name));
				if (rowObject.renderer) {
					OState s = DB.GetObjectState(rowObject.transform);
					if (s == OState.Solid) {
						child.GetComponentInChildren<UISprite>().spriteName = "SolidState";
					} else if (s == OState.Transparent) {
						child.GetComponentInChildren<UISprite>().spriteName = "TransparentState";
					} else if (s == OState.Hidden) {
						child.GetComponentInChildren<UISprite>().spriteName = "HiddenState";
					}
				} else {
					OState s = DB.GetGroupState(rowObject);
					if (s == OState.Solid) {
						child.GetComponentInChildren<UISprite>().spriteName = "SolidState";
					} else if (s == OState.Transparent) {
						child.GetComponentInChildren<UISprite>().spriteName = "TransparentState";
					} else if (s == OState.Hidden) {
						child.GetComponentInChildren<UISprite>().spriteName = "HiddenState";
					}
				}
			}
		}
	}
	
	
	private string ProcessGridElementName(string name) {
		return ProcessName(name);
	}
	
	/// <summary>
	/// Returns the text between the first and second "$": "_04$M_X" gives "M_X". A name with no "$"
	/// throws, since names[1] does not exist.
	/// </summary>
	private string ProcessName(string name) {

		var names = name.Split(separator[0]);
		
		return names[1];
	}
}
