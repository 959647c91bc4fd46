// The host's builder of the "Main" level: the scene the scripts of src/ expect, with every
// component that is not the menu's or the intro's, wired as the inspector would wire it.
//
// Layout: the 3D side (GAME, Database, GameManager, GameController, Main Camera with its orbit,
// Camera Target) sits around the origin where the body systems load. The interface sits under
// "UI Root (2D)", 5000 units above the body on the z = 0 plane, so no UI collider is ever hit by
// a pick in the 3D view; its camera (tag NGUICamera) looks at it from one focal length away, so one
// UI unit is one screen pixel. Dialogs the scripts park at x = -1000 start there.
//
// Clickable objects (host: click NAME, or a Find path "a/b"):
//   Male, Female ........................ gender selector: set DB.Gender, load its Skeletal System
//   GenderChangeButton .................. unload every system, show the gender selector again
//   ResetButton ......................... reset the camera and every part (ResetCamera, ResetObjects)
//   RotateLeftButton, RotateRightButton . quarter turns of the camera
//   ZoomInButton, ZoomOutButton ......... zoom while pressed (press NAME / release NAME)
//   AutorotateButton .................... toggle autorotation
//   ExitButton .......................... open the exit dialog: ExitYes, ExitNo, ExitRate
//   ToolsButton ......................... slide the tools panel out/in (ToolsHandle: swipe or click)
//   tools panel: HideObjectTool (select/hide mode), IsolateButton, RegionModeButton, ViewModeButton,
//     RegionSlider (slide RegionSlider = 0.5), RegionIncrease, RegionDecrease (mobile builds only)
//   Handle .............................. side panel handle (swipe left|right Handle)
//   Sidepanel$HIERARCHY, Sidepanel$DATA, Sidepanel$HELP, Sidepanel$SETTINGS, Sidepanel$ABOUT
//                                         side panel buttons (open a tab, or close the open one)
//   hierarchy rows (HControl, under ElementsGrid; open the hierarchy tab first): system list
//     "_01$M_Skeletal System/HLabel" (open or load), ".../HButton" (load or unload),
//     "_9999$ChangeGenderButton/HLabel"; browsing: "_<n>$<group>/HLabel" (open; the top row,
//     "_1$Human Body", goes back to the list), "<n>$<part>/HLabel" (select), ".../HButton" (cycle
//     the look), "_0$Search/HierarchySearchInput" (type/submit), ExitSearch. Rows are numbered
//     from 1 down the list; "ElementsGrid/<row>/HLabel" tells them from the tab bar's rows.
//   data tab: the views table (DataViewsTable) gets ResetViewButton(Clone) and the view buttons of
//     the selection's tag: CraniumView(Clone), ArmView(Clone), LegView(Clone) (skeletal parts),
//     ArmMusclesView(Clone), LegMusclesView(Clone) (muscular parts); DataViewWarningOK
//   help tab: ShowOnStartCheckbox, ZoomHelp, MicrolabelTipClose
//   settings tab: LanguageList (choose LanguageList = Serbian), ColorSchemeButton, FPSCheckbox,
//     AssistedZoomCheckbox, RegionControlCheckbox, FullscreenButton, FeedbackInput (type),
//     SendFeedbackButton
//   about tab: FollowFacebook, FollowTwitter, FollowYoutube, FollowWebsite, RateButton, iOSFreeBanner
//     (iOSFree only)
//   tab bar: Tab$Hierarchy, Tab$Data, Tab$Settings, Tab$Help, Tab$About; its hierarchy panel:
//     SearchInput (type), SearchExit, rows under AvailableSystemsGrid and ResultsGrid
//   dialogs: GoProYes, GoProNo; RegionControlYes, RegionControlNo; RegionNoteClose;
//     LoadCountWarningOK; "SupportFreeAppDialog/YES", "SupportFreeAppDialog/NO" (free builds);
//     ExitFullscreenButton; InfoCloseButton, InfoShowOnStart (controls help window)
//   microlabels: Microlabel(Clone), MicrolabelHandle(Clone) (open/close the note),
//     MicrolabelNoteClose
//   editor helpers: send EditorHelpers OnDrawGizmosSelected (ChangeTags, RemoveColliders,
//     TurnOffRenderers on EditorModel)
using System.Collections.Generic;
using UnityEngine;

public static class MainLevel {

	/// <summary>
	/// The build the scene is made for: free builds' scenes hold SupportFreeApp, the iOS free
	/// build's also the iOSFreeBanner.
	/// </summary>
	private static GAME.gameBuild build;

	/// <summary>
	/// Builds the Main scene for the given build, with or without the gender selector. Called by
	/// the host from the level's builder, so Awake and OnEnable of what it adds run after it returns.
	/// </summary>
	public static void Build(GAME.gameBuild build, bool genderSelector) {
		// GAME first: other scripts' Awake/OnEnable read the build type it sets in Awake.
		GAME game = new GameObject("GAME").AddComponent<GAME>();
		game.build = build;
		game.genderSelector = genderSelector;
		MainLevel.build = build;

		BuildDatabase();
		GameObject cameraTarget = new GameObject("Camera Target");
		cameraTarget.transform.position = new Vector3(0f, 3.4f, 0f);
		BuildGameManager();
		new GameObject("GameController").AddComponent<GameController>();
		TBDragOrbit orbit = BuildMainCamera(cameraTarget);

		UI ui = BuildUI(orbit);
		BuildMicrolabels(ui, orbit);

		// With the gender selector the selector asks for the first system; Autoload (on at start
		// only without it) would load the default gender's skeleton behind it.
		GameObject autoload = new GameObject("Autoload");
		autoload.AddComponent<Autoload>();
		autoload.active = !game.genderSelector;

		GameObject ads = new GameObject("AdManager");
		ads.AddComponent<AdManagerAndroid>();
		ads.AddComponent<AdManageriOS>();

		BuildEditorHelpers();
	}

	#region 3D side
	private static void BuildDatabase() {
		GameObject go = new GameObject("Database");
		DB db = go.AddComponent<DB>();
		db._language = DB.gameLanguage.English;
		db._gender = DB.gender.Male;
		db.rootPath = "";
		// GetSceneLoadPath() + "Skeletal System" = "Systems/Male/Skeletal System", the level name.
		db.sceneRootPath = "Systems/";
		db.SystemName = "Human Body";
		// Availability comes from the build type (DB.Start).
		db.aSystems = new AnatomySystems[] {
			System("M_Skeletal System"), System("F_Skeletal System"),
			System("M_Muscular System"), System("F_Muscular System")
		};
		db.serbianDictionary = Text("Dictionaries/Serbian/Serbian");
		db.serbianGUIDictionary = Text("Dictionaries/Serbian/SerbianGUI");
		db.serbianSystemDictionary = Text("Dictionaries/Serbian/Systems");
		db.xmlTest = Text("Skills");
	}

	private static AnatomySystems System(string name) {
		AnatomySystems system = new AnatomySystems();
		system.name = name;
		system.available = false;
		return system;
	}

	private static TextAsset Text(string path) {
		return (TextAsset)Resources.Load(path, typeof(TextAsset));
	}

	private static void BuildGameManager() {
		// GameManager adds ModeIsolation and ModeRegion itself at Start.
		GameObject go = new GameObject("GameManager");
		go.AddComponent<GameManager>();
		go.AddComponent<ObjectFSM>();
		go.AddComponent<OSelection>();
		go.AddComponent<OHover>();
		go.AddComponent<RadiusControl>();
		go.AddComponent<Init>();
	}

	private static TBDragOrbit BuildMainCamera(GameObject cameraTarget) {
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0f, 3.4f, -10f);
		go.AddComponent<Camera>();
		TBDragOrbit orbit = go.AddComponent<TBDragOrbit>();
		orbit.target = cameraTarget.transform;
		orbit.initialDistance = 10f;
		orbit.maxDistance = 20f;
		orbit.assistedZoom = true;

		GameObject reset = new GameObject("Camera Target Reset");
		reset.transform.position = cameraTarget.transform.position;

		CameraControlller control = go.AddComponent<CameraControlller>();
		control.CameraTarget = cameraTarget;
		control.CameraTargetReset = reset;
		control.Orbit = orbit;
		return orbit;
	}

	/// <summary>
	/// The editor helpers sit under the model they work on (their ROOT), far from the body.
	/// </summary>
	private static void BuildEditorHelpers() {
		GameObject model = new GameObject("EditorModel");
		model.transform.position = new Vector3(-3000f, 0f, 0f);
		foreach (string name in new string[] { "EditorPart A", "EditorPart B" }) {
			GameObject part = Obj(model, name, 0f, 0f);
			part.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
			part.AddComponent<MeshCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		}
		GameObject helpers = Obj(model, "EditorHelpers", 0f, 0f);
		ChangeTags tags = helpers.AddComponent<ChangeTags>();
		tags.ROOT = model;
		tags.tag = "Skeletal System";
		helpers.AddComponent<RemoveColliders>().ROOT = model;
		helpers.AddComponent<TurnOffRenderers>().ROOT = model;
	}
	#endregion

	#region Interface
	/// <summary>
	/// What later parts of the build need from the interface.
	/// </summary>
	private class UI {
		public GameObject root;
		public Camera camera;
	}

	private static UI BuildUI(TBDragOrbit orbit) {
		UI ui = new UI();
		ui.root = new GameObject("UI Root (2D)");
		ui.root.transform.position = new Vector3(0f, 5000f, 0f);
		ui.root.AddComponent<UIRoot>().maximumHeight = 800;
		ui.root.AddComponent<MaximumHeightFix>();
		ui.root.AddComponent<ResolutionSwitchController>();

		GameObject cam = Obj(ui.root, "Camera", 0f, 0f);
		cam.tag = "NGUICamera";
		ui.camera = cam.AddComponent<Camera>();
		cam.transform.localPosition = new Vector3(0f, 0f, -Screen.height * 0.5f / Mathf.Tan(ui.camera.fieldOfView * 0.5f * Mathf.Deg2Rad));

		Sprite(ui.root, "BlackBackground", 0f, 0f, "black").gameObject.AddComponent<BlackBackgroundCheck>().screenWidth = 800f;
		SetColors(ui.root.AddComponent<ColorSchemeControl>());

		// Top: the name labels, centred on the top edge by PanelCentering.
		GameObject top = Obj(ui.root, "TopPanel", 0f, 0f);
		top.AddComponent<PanelCentering>();
		UILabel objectName = Label(top, "ObjectName", 0f, -30f, "");
		objectName.gameObject.AddComponent<ObjectNameControl>().objectName = objectName;
		UILabel hoverName = Label(top, "ObjectHoverName", 0f, -60f, "");
		hoverName.gameObject.AddComponent<ObjectHoverNameControl>().label = hoverName;

		Sidepanel side = BuildSidepanel(ui.root, orbit);
		BuildGenderSelector(ui.root, objectName);
		BuildControls(ui.root, orbit);
		BuildTools(ui.root, objectName.gameObject, hoverName.gameObject);
		GameObject controlsInfo = BuildControlsInfo(ui.root);
		BuildTabBar(ui.root, controlsInfo);
		BuildDialogs(ui.root, side);
		ui.root.AddComponent<FPSUnityGUI>();
		return ui;
	}

	private static void SetColors(ColorSchemeControl c) {
		c.colorScheme = ColorSchemeControl.ColorScheme.dark;
		c.buttonColorDark = new Color(0.2f, 0.2f, 0.2f, 1f);
		c.buttonTextColorDark = Color.white;
		c.buttonColorLight = new Color(0.85f, 0.85f, 0.85f, 1f);
		c.buttonTextColorLight = Color.black;
		c.textColorDark = Color.white;
		c.textColorLight = Color.black;
		c.textColorObjectHierarchyDark = new Color(0.8f, 0.8f, 0.8f, 1f);
		c.textColorObjectHierarchyLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		c.textColorObjectHighlightDark = new Color(0.988f, 1f, 0f, 1f);
		c.textColorObjectHighlightLight = new Color(0.8f, 0.3f, 0f, 1f);
		c.tweenTabColorDark = new Color(0.3f, 0.3f, 0.3f, 1f);
		c.tabTextColorDark = Color.white;
		c.tweenTabColorLight = new Color(0.75f, 0.75f, 0.75f, 1f);
		c.tabTextColorLight = Color.black;
		c.backgroundColorDark = new Color(0f, 0f, 0f, 0.8f);
		c.backgroundColorLight = new Color(1f, 1f, 1f, 0.8f);
	}

	private static void BuildGenderSelector(GameObject root, UILabel objectName) {
		// Parked and off until GenderSelectorControl shows it (in the scene with the selector).
		GameObject selector = Obj(root, "GenderSelector", -1000f, 0f);
		GameObject selectorUI = Obj(selector, "GenderSelectorUI", 0f, 0f);
		Label(selectorUI, "GenderSelectorTitle", 0f, 60f, "Choose a body");
		GameObject male = Button(selectorUI, "Male", -100f, 0f, "MALE");
		male.AddComponent<GenderSelectOnClick>().Gender = GenderSelectOnClick.gender.Male;
		GameObject female = Button(selectorUI, "Female", 100f, 0f, "FEMALE");
		female.AddComponent<GenderSelectOnClick>().Gender = GenderSelectOnClick.gender.Female;

		GenderSelectorControl control = selector.AddComponent<GenderSelectorControl>();
		control.GenderSelectorUI = selectorUI;
		control.MaleUIButton = male;
		control.FemaleUIButton = female;
		control.ObjectName = objectName;
		selectorUI.active = false;
	}

	/// <summary>
	/// The bar of camera buttons along the bottom edge.
	/// </summary>
	private static void BuildControls(GameObject root, TBDragOrbit orbit) {
		GameObject bar = Obj(root, "Controls", 0f, -350f);
		Button(bar, "ResetButton", -350f, 0f, "Reset").AddComponent<ResetCameraButton>();
		Button(bar, "RotateLeftButton", -250f, 0f, "<").AddComponent<LeftRotateCameraButton>();
		Button(bar, "RotateRightButton", -150f, 0f, ">").AddComponent<RightRotateCameraButton>();
		ZoomIn zoomIn = Button(bar, "ZoomInButton", -50f, 0f, "+").AddComponent<ZoomIn>();
		zoomIn.OrbitCam = orbit.gameObject;
		zoomIn.sensitivity = 2f;
		ZoomOut zoomOut = Button(bar, "ZoomOutButton", 50f, 0f, "-").AddComponent<ZoomOut>();
		zoomOut.OrbitCam = orbit.gameObject;
		zoomOut.sensitivity = 2f;
		Button(bar, "AutorotateButton", 150f, 0f, "Autorotate").AddComponent<Autorotate>();
		Button(bar, "GenderChangeButton", 250f, 0f, "Change gender").AddComponent<GenderChangeControl>();
		Button(bar, "ExitButton", 350f, 0f, "Exit").AddComponent<ExitApp>();
	}

	/// <summary>
	/// The tools button, its swipe handle and the sliding tools panel (off until slid out).
	/// </summary>
	private static void BuildTools(GameObject root, GameObject objectName, GameObject hoverName) {
		GameObject tools = Obj(root, "Tools", -480f, 0f);
		GameObject toggle = Button(tools, "ToolsButton", 0f, 250f, "Tools");
		UISprite icon = Sprite(toggle, "ToolsIcon", 0f, 0f, "test_slideout");
		Button(tools, "ToolsHandle", 0f, 0f, null).AddComponent<ToolsToggle>();

		GameObject slider = Obj(tools, "ToolsSlider", 60f, 0f);
		slider.AddComponent<Animation>();
		GameObject panel = Obj(slider, "ToolsPanel", 0f, 0f);
		UIPanel uiPanel = panel.AddComponent<UIPanel>();
		UIDraggablePanel dragPanel = panel.AddComponent<UIDraggablePanel>();
		UISprite toolsBackground = Sprite(panel, "ToolsBackground", 0f, -200f, "tools_background");
		toolsBackground.gameObject.AddComponent<ToolsBackgroundFix>();
		ResolutionCheckForTransparency transparency = toolsBackground.gameObject.AddComponent<ResolutionCheckForTransparency>();
		transparency.background = toolsBackground;
		transparency.alpha = 0.5f;
		transparency.screenWidth = 960f;

		GameObject hide = Button(panel, "HideObjectTool", 0f, 200f, "Hide");
		hide.AddComponent<HideObjectTool>().icon = Sprite(hide, "HideObjectIcon", 0f, 0f, "SelectObject");
		IsolateModeControl isolate = Button(panel, "IsolateButton", 0f, 150f, "Isolate").AddComponent<IsolateModeControl>();
		isolate.panel = uiPanel;
		isolate.label = isolate.GetComponent<UILabel>();
		Button(panel, "RegionModeButton", 0f, 100f, "Region").AddComponent<RegionModeControl>();
		GameObject viewMode = Button(panel, "ViewModeButton", 0f, 50f, "View");
		viewMode.AddComponent<CycleObjectViewMode>().icon = Sprite(viewMode, "ViewModeIcon", 0f, 0f, "NormalState");
		viewMode.AddComponent<CycleViewingMode>();

		GameObject region = Button(panel, "RegionSlider", 0f, 0f, "Region size");
		UISlider regionSlider = region.AddComponent<UISlider>();
		region.AddComponent<RegionSlider>().slider = regionSlider;
		GameObject increase = Button(panel, "RegionIncrease", 0f, -50f, "+");
		increase.AddComponent<RegionIncrease>().RegionIncreaseButton = increase;
		GameObject decrease = Button(panel, "RegionDecrease", 0f, -100f, "-");
		decrease.AddComponent<RegionDecrease>().RegionDecreaseButton = decrease;
		panel.active = false;

		GUIToolsControl control = tools.AddComponent<GUIToolsControl>();
		control.toggleButton = toggle;
		control.iconSprite = icon;
		control.panel = uiPanel;
		control.dragPanel = dragPanel;
		control.toolsPanel = panel;
		control.objectNameLabel = objectName;
		control.objectHoverNameLabel = hoverName;
	}

	/// <summary>
	/// The controls help window, off until the first system loads (or help is asked for).
	/// </summary>
	private static GameObject BuildControlsInfo(GameObject root) {
		GameObject info = Obj(root, "ControlsInfo", 0f, 0f);
		GameObject window = Obj(info, "InfoWindow", 0f, 0f);
		GameObject touch = Obj(window, "TouchControlsInfoWindow", 0f, 0f);
		touch.AddComponent<Animation>();

		GameObject icons = Obj(touch, "ControlIcons", 0f, 50f);
		icons.AddComponent<UISprite>().spriteName = "touch_icons";
		controlIcons help = icons.AddComponent<controlIcons>();
		help.groupHelpLabel = Label(icons, "GroupHelpLabel", 0f, 100f, "Touch Controls");
		help.selectObjectLabel = Label(icons, "SelectLabel", 0f, 60f, "Tap\nSelect Object");
		help.selectAndZoomObjectLabel = Label(icons, "SelectZoomLabel", 0f, 20f, "Double Tap\nSelect and zoom in on object");
		help.rotateObjectLabel = Label(icons, "RotateLabel", 0f, -20f, "Drag\nRotate around selected object");
		help.panObjectLabel = Label(icons, "PanLabel", 0f, -60f, "Two Finger Drag\nPan");
		help.zoomObjectLabel = Label(icons, "ZoomLabel", 0f, -100f, "Pinch\nZoom in/out");

		GameObject close = Button(touch, "InfoCloseButton", 150f, -150f, "Close");
		GameObject showOnStart = Checkbox(touch, "InfoShowOnStart", -150f, -150f, "Show on start", true);

		GameObject panelInfo = Obj(window, "PanelControlsInfoWindow", 0f, -200f);
		panelInfo.AddComponent<Animation>();
		Label(panelInfo, "PanelInfoLabel", 0f, 0f, "Swipe the handle to open the side panel");
		window.active = false;

		ControlsInfo control = info.AddComponent<ControlsInfo>();
		control.touchControlsInfoWindow = touch;
		control.touchControlsInfoWindowCloseButton = close;
		control.InfoWindow = window;
		control.showOnStartCheck = showOnStart;
		control.panelControlsInfoWindow = panelInfo;
		return info;
	}

	/// <summary>
	/// What the dialogs need from the side panel.
	/// </summary>
	private class Sidepanel {
		public UILabel goProTweenLabel;
		public DataViewsMasterControl dataViews;
		public FullscreenToggle fullscreen;
	}

	/// <summary>
	/// The side panel: its buttons, handle, sliding panel and the five tabs (each off until opened).
	/// </summary>
	private static Sidepanel BuildSidepanel(GameObject root, TBDragOrbit orbit) {
		Sidepanel result = new Sidepanel();

		GameObject handleContainer = Obj(root, "HandleContainer", 500f, 0f);
		GameObject handle = Button(handleContainer, "Handle", 0f, 0f, null);
		handle.GetComponent<BoxCollider>().size = new Vector3(24f, 400f, 1f);
		handle.AddComponent<UISprite>().spriteName = "handle";
		handleContainer.AddComponent<HandleContainerControl>().Handle = handle;

		GameObject buttons = Obj(root, "SidepanelButtons", 470f, 300f);
		List<GameObject> buttonList = new List<GameObject>();
		string[] keys = { "HIERARCHY", "DATA", "HELP", "SETTINGS", "ABOUT" };
		for (int i = 0; i < keys.Length; i++) {
			GameObject button = Button(buttons, "Sidepanel$" + keys[i], 0f, -40f * i, keys[i]);
			button.AddComponent<UISprite>().spriteName = "button";
			buttonList.Add(button);
		}

		// The panel starts hidden, parked off screen until it slides out.
		GameObject sidepanel = Obj(root, "Sidepanel", -1000f, 0f);
		Animation slide = sidepanel.AddComponent<Animation>();
		slide.clipEnds["ShowSidepanel"] = new Vector3(300f, 0f, 0f);
		slide.clipEnds["HideSidepanel"] = sidepanel.transform.localPosition;
		UISprite background = Sprite(sidepanel, "SidepanelBackground", 0f, 0f, "sidepanel_background");
		background.gameObject.AddComponent<SidepanelBackgroundColorScheme>();

		GameObject hierarchyTab = BuildHierarchyTab(sidepanel);
		UILabel dataLabel;
		UILabel dataViewsLabel;
		GameObject dataTab = BuildDataTab(sidepanel, out dataLabel, out dataViewsLabel, out result.dataViews);
		UILabel helpLabel;
		GameObject helpTab = BuildHelpTab(sidepanel, out helpLabel);
		UIInput feedback;
		GameObject settingsTab = BuildSettingsTab(sidepanel, orbit, out feedback, out result.fullscreen);
		UILabel aboutLabel;
		GameObject aboutTab = BuildAboutTab(sidepanel, out aboutLabel, out result.goProTweenLabel);

		SidepanelTabColorScheme colors = sidepanel.AddComponent<SidepanelTabColorScheme>();
		colors.buttonBackgrounds = buttonList.ConvertAll(b => b.GetComponent<UISprite>()).ToArray();
		colors.buttonLabels = buttonList.ConvertAll(b => b.GetComponent<UILabel>()).ToArray();
		colors.tweenElementButtonBackgrounds = new UISprite[0];
		colors.tweenElementButtonLabels = new UILabel[] { dataViewsLabel };
		colors.variousLabels = new UILabel[] { dataLabel, helpLabel, aboutLabel };
		colors.inputTextColor = new UIInput[] { feedback };

		GameObject controller = Obj(root, "SidepanelControl", 0f, 0f);
		SidepanelButtonsControl control = controller.AddComponent<SidepanelButtonsControl>();
		control.defaultColor = new Color(0.2f, 0.2f, 0.2f, 1f);
		control.sidepanelButtonList = buttonList;
		control.sidepanelTabList = new List<GameObject> { hierarchyTab, dataTab, helpTab, settingsTab, aboutTab };
		control.Sidepanel = sidepanel;
		control.SidepanelButtonsContainer = buttons;

		handle.AddComponent<PanelToggle>();
		return result;
	}

	/// <summary>
	/// The hierarchy tab (HControl on its draggable panel), off like the other tabs until the side
	/// panel's hierarchy state switches it on; HControl builds its first rows then.
	/// </summary>
	private static GameObject BuildHierarchyTab(GameObject sidepanel) {
		GameObject tab = Obj(sidepanel, "HierarchyTab", 0f, 0f);
		tab.AddComponent<HierarchyTabControl>();
		GameObject panel = ScrollPanel(tab, "HierarchyPanel", 0f, 250f, true);
		tab.AddComponent<AdjustMouseScroll>().draggablePanel = panel;
		GameObject table = Obj(panel, "HierarchyTable", 0f, 0f);
		UITable mainTable = table.AddComponent<UITable>();
		GameObject grid = Obj(table, "ElementsGrid", 0f, 0f);
		UIGrid elementsGrid = grid.AddComponent<UIGrid>();

		// Last child of the tab: when the tab is switched on again it comes on after the rows, so
		// the rebuild it asks for finds them all active. Its scripts are added before HControl, so
		// its first OnEnable, at the start, asks nothing of it.
		GameObject refresh = Obj(tab, "HierarchyRefresh", 0f, 0f);
		refresh.AddComponent<RefreshGrid>().grid = elementsGrid;
		refresh.AddComponent<HierarchyPanelRefresh>();

		HControl h = panel.AddComponent<HControl>();
		panel.AddComponent<HierarchyControl>();
		h.grid = grid;
		h.panel = panel;
		h.hierarchyGrid = elementsGrid;
		h.mainTable = mainTable;
		h.draggablePanel = panel.GetComponent<UIDraggablePanel>();
		h.GroupElement = Row("HGroupElement", false);
		h.ObjectElement = Row("HObjectElement", false);
		h.GroupElement_Desktop = Row("HGroupElementDesktop", false);
		h.ObjectElement_Desktop = Row("HObjectElementDesktop", false);
		h.ChangeGenderButtonElement = Row("HChangeGenderElement", true);
		h.SearchElement = SearchRow();
		h.hierarchy = new List<Transform>();
		h.searchResults = new List<Transform>();
		tab.active = false;
		return tab;
	}

	private static GameObject BuildDataTab(GameObject sidepanel, out UILabel dataLabel, out UILabel viewsLabel, out DataViewsMasterControl master) {
		GameObject tab = Obj(sidepanel, "DataTab", 0f, 0f);
		GameObject panel = ScrollPanel(tab, "DataPanel", 0f, 250f, true);
		GameObject table = Obj(panel, "DataTable", 0f, 0f);
		UITable dataTable = table.AddComponent<UITable>();
		dataLabel = Label(table, "DataLabel", 0f, 0f, "");

		GameObject views = Obj(table, "DataViews", 0f, -200f);
		viewsLabel = Label(views, "DataViewsLabel", 0f, 0f, "Predefined Views");
		GameObject viewsTableObject = Obj(views, "DataViewsTable", 0f, -30f);
		UITable viewsTable = viewsTableObject.AddComponent<UITable>();
		DataViewsTableRefresh refresh = views.AddComponent<DataViewsTableRefresh>();
		refresh.dataViewsTable = viewsTable;
		refresh.dataTable = dataTable;

		master = views.AddComponent<DataViewsMasterControl>();
		master.dataTable = dataTable;
		master.dataViewsTable = viewsTable;
		master.dataViewLabel = viewsLabel;
		master.resetButton = ViewButton("ResetViewButton", "Reset View");
		master.resetButton.AddComponent<ExitDataViewsButton>();
		Player.MakePrefab(master.resetButton);
		master.dataView = DataViews();

		DataTabControl control = tab.AddComponent<DataTabControl>();
		control.dataLabel = dataLabel;
		control.viewsTween = views;
		control.table = dataTable;
		control.Table = table;
		control.viewsTable = viewsTable;
		control.dataPanel = panel.GetComponent<UIDraggablePanel>();
		control.dataPath = "ObjectData";
		control.dataViewsPrefabPath = "DataViews";
		control.dataViewsPrefabs = new GameObject[0];
		control.dataViewPrefabs = new DataView[0];
		control.buttonsToDelete = new List<GameObject>();
		tab.active = false;
		return tab;
	}

	/// <summary>
	/// The predefined views per tag of the selected part; a view's systems that are not loaded are
	/// skipped by DataViewControl.
	/// </summary>
	private static DataView[] DataViews() {
		DataView skeletal = new DataView();
		skeletal.tag = "Skeletal System";
		skeletal.viewButtons = new GameObject[] {
			View("CraniumView", "Cranium", "Cranium",
				Show("Skeletal System", new string[] { "Skull" }, new string[0], new string[0], new string[] { "Mandible" }),
				Show("Muscular System", new string[] { "Head Muscles" }, new string[0], new string[0], new string[0])),
			View("ArmView", "Arm", "Humerus, L",
				Show("Skeletal System", new string[] { "Arm Bones" }, new string[0], new string[0], new string[0]),
				Show("Muscular System", new string[] { "Arm Muscles" }, new string[0], new string[0], new string[0])),
			View("LegView", "Leg", "Femur, L",
				Show("Skeletal System", new string[] { "Leg Bones" }, new string[0], new string[] { "Lumbar Vertebrae" }, new string[0]),
				Show("Muscular System", new string[0], new string[0], new string[] { "Quadriceps, L", "Quadriceps, R" }, new string[0]))
		};

		DataView muscular = new DataView();
		muscular.tag = "Muscular System";
		muscular.viewButtons = new GameObject[] {
			View("ArmMusclesView", "Arm muscles", "Biceps, L",
				Show("Muscular System", new string[] { "Arm Muscles", "Trunk Muscles" }, new string[] { "Trunk Muscles" }, new string[0], new string[0]),
				Show("Skeletal System", new string[] { "Arm Bones" }, new string[0], new string[0], new string[] { "Radius, L", "Radius, R" })),
			View("LegMusclesView", "Leg muscles", "Quadriceps, L",
				Show("Muscular System", new string[] { "Leg Muscles" }, new string[0], new string[0], new string[0]))
		};
		return new DataView[] { skeletal, muscular };
	}

	private static DataViewSystem Show(string tag, string[] groupToUnhide, string[] groupToHide, string[] objectsToUnhide, string[] objectsToHide) {
		DataViewSystem system = new DataViewSystem();
		system.tag = tag;
		system.groupToUnhide = groupToUnhide;
		system.groupToHide = groupToHide;
		system.objectsToUnhide = objectsToUnhide;
		system.objectsToHide = objectsToHide;
		return system;
	}

	private static GameObject View(string name, string text, string focus, params DataViewSystem[] systems) {
		GameObject button = ViewButton(name, text);
		DataViewControl view = button.AddComponent<DataViewControl>();
		view.button = button.GetComponent<UISprite>();
		view.text = button.GetComponent<UILabel>();
		view.dataViewSystem = systems;
		view.objectToFocus = focus;
		Player.MakePrefab(button);
		return button;
	}

	/// <summary>
	/// A button of the views table (sprite and label on the button itself), made a prefab by the
	/// caller once its script is on.
	/// </summary>
	private static GameObject ViewButton(string name, string text) {
		GameObject button = new GameObject(name);
		button.AddComponent<BoxCollider>().size = new Vector3(200f, 30f, 1f);
		button.AddComponent<UISprite>().spriteName = "button";
		button.AddComponent<UILabel>().text = text;
		return button;
	}

	private static GameObject BuildHelpTab(GameObject sidepanel, out UILabel helpLabel) {
		GameObject tab = Obj(sidepanel, "HelpTab", 0f, 0f);
		tab.AddComponent<HelpTabControl>();
		helpLabel = Label(tab, "HelpLabel", 0f, 250f, "Click a part to select it; double click to zoom in on it.");
		GameObject showOnStart = Checkbox(tab, "ShowOnStartCheckbox", 0f, 200f, "Show controls on start", true);
		showOnStart.AddComponent<ShowOnStart>();
		Button(tab, "ZoomHelp", 0f, 150f, "Scroll to zoom (click to dismiss)").AddComponent<ZoomHelp>();

		UILabel tip = Label(tab, "MicrolabelTip", 0f, 100f, "Click a label on a part to read its note");
		tip.gameObject.AddComponent<MLN>();
		Button(tip.gameObject, "MicrolabelTipClose", 150f, 0f, "x").AddComponent<NoteCloseButton>().microlabelNote = tip.gameObject;
		tab.active = false;
		return tab;
	}

	private static GameObject BuildSettingsTab(GameObject sidepanel, TBDragOrbit orbit, out UIInput feedbackInput, out FullscreenToggle fullscreenToggle) {
		GameObject tab = Obj(sidepanel, "SettingsTab", 0f, 0f);
		tab.AddComponent<SettingsTabControl>();
		GameObject table = Obj(tab, "SettingsTable", 0f, 250f);
		UITable mainTable = table.AddComponent<UITable>();
		GameObject options = Obj(table, "SettingsOptions", 0f, 0f);
		UITable optionsTable = options.AddComponent<UITable>();
		TableRefresh refresh = options.AddComponent<TableRefresh>();
		refresh.tbl = optionsTable;
		refresh.mainTbl = mainTable;

		GameObject language = Button(options, "LanguageList", 0f, 0f, "Language");
		UIPopupList list = language.AddComponent<UIPopupList>();
		list.items.AddRange(new string[] { "English", "Serbian" });
		list.selection = "English";
		language.AddComponent<LanguagePopUpListControl>().languageList = list;

		Button(options, "ColorSchemeButton", 0f, -40f, "Dark / light").AddComponent<ToggleColorScheme>();

		GameObject assisted = Checkbox(options, "AssistedZoomCheckbox", 0f, -80f, "Assisted zoom", orbit.assistedZoom);
		UICheckbox assistedCheckbox = assisted.GetComponent<UICheckbox>();
		assisted.AddComponent<AssistedCamera>().checkbox = assistedCheckbox;
		AssistedCameraToggle toggle = assisted.AddComponent<AssistedCameraToggle>();
		toggle.Orbit = orbit;
		toggle.checkbox = assistedCheckbox;

		GameObject region = Checkbox(options, "RegionControlCheckbox", 0f, -120f, "Region control", false);
		region.AddComponent<RegionControlCheckbox>().checkbox = region.GetComponent<UICheckbox>();

		GameObject fps = Checkbox(options, "FPSCheckbox", 0f, -160f, "Show FPS", false);
		FPS fpsControl = fps.AddComponent<FPS>();
		fpsControl.checkbox = fps.GetComponent<UICheckbox>();
		fpsControl.label = fps.GetComponent<UILabel>();
		UILabel counter = Label(options, "FPSCounter", 0f, -200f, "FPS");
		counter.gameObject.AddComponent<FPSCounter>().label = counter;

		GameObject fullscreen = Button(options, "FullscreenButton", 0f, -240f, "Fullscreen");
		fullscreenToggle = fullscreen.AddComponent<FullscreenToggle>();
		fullscreenToggle.fullscreenButton = fullscreen;

		GameObject feedback = Button(options, "FeedbackInput", 0f, -280f, "Type here...");
		feedbackInput = feedback.AddComponent<UIInput>();
		feedbackInput.label = feedback.GetComponent<UILabel>();
		Button(options, "SendFeedbackButton", 0f, -320f, "Send feedback").AddComponent<SendFeedback>().inputText = feedbackInput.label;
		tab.active = false;
		return tab;
	}

	private static GameObject BuildAboutTab(GameObject sidepanel, out UILabel aboutLabel, out UILabel goProTweenLabel) {
		GameObject tab = Obj(sidepanel, "AboutTab", 0f, 0f);
		tab.AddComponent<AboutTabControl>();
		tab.AddComponent<AboutTabPanelColorScheme>();
		aboutLabel = Label(tab, "AboutLabel", 0f, 250f, "A 3D atlas of the human body.");
		aboutLabel.gameObject.AddComponent<TextColorScheme>().text = aboutLabel;
		goProTweenLabel = Label(tab, "GoProTween", 0f, 210f, "Pro Version");
		goProTweenLabel.gameObject.AddComponent<TweenLabelColorScheme>();
		Button(tab, "FollowFacebook", 0f, 160f, "Facebook").AddComponent<FollowFacebook>();
		Button(tab, "FollowTwitter", 0f, 120f, "Twitter").AddComponent<FollowTwitter>();
		Button(tab, "FollowYoutube", 0f, 80f, "YouTube").AddComponent<FollowYoutube>();
		Button(tab, "FollowWebsite", 0f, 40f, "Website").AddComponent<FollowBrivirel>();
		Button(tab, "RateButton", 0f, 0f, "Rate this app").AddComponent<RateApp>();
		if (build == GAME.gameBuild.iOSFree) {
			Button(tab, "iOSFreeBanner", 0f, -40f, "Get the full version").AddComponent<iOSFreeBanner>();
		}
		tab.active = false;
		return tab;
	}

	/// <summary>
	/// The tab bar: five tab buttons and the sliding panel of five tab panels (in the order of
	/// TabButtonsControl.tab, named like its entries).
	/// </summary>
	private static void BuildTabBar(GameObject root, GameObject helpInfo) {
		GameObject bar = Obj(root, "TabBar", -400f, 0f);
		GameObject buttons = Obj(bar, "TabButtons", 0f, 300f);
		buttons.AddComponent<Animation>();
		// The panel starts slid in, parked off screen until it slides out.
		GameObject panel = Obj(bar, "TabPanel", -1000f, 0f);
		Animation slide = panel.AddComponent<Animation>();
		slide.clipEnds["TabSlideOut"] = Vector3.zero;
		slide.clipEnds["TabSlideIn"] = panel.transform.localPosition;

		string[] tabs = { "Hierarchy", "Data", "Settings", "Help", "About" };
		GameObject[] tabButtons = new GameObject[tabs.Length];
		GameObject[] tabPanels = new GameObject[tabs.Length];
		for (int i = 0; i < tabs.Length; i++) {
			GameObject button = Button(buttons, "Tab$" + tabs[i], 80f * i, 0f, tabs[i]);
			TabColorScheme colors = button.AddComponent<TabColorScheme>();
			colors.tab = button.AddComponent<UISprite>();
			colors.tab.spriteName = "tab";
			colors.text = button.GetComponent<UILabel>();
			tabButtons[i] = button;
			tabPanels[i] = Obj(panel, tabs[i], 0f, 0f);
		}

		BuildSystemsPanel(tabPanels[0]);

		GameObject data = tabPanels[1];
		GameObject dataPanel = ScrollPanel(data, "DataControlPanel", 0f, 250f, true);
		DataControl dataControl = data.AddComponent<DataControl>();
		dataControl.data = Label(dataPanel, "DataControlLabel", 0f, 0f, "");
		dataControl.dataPanel = dataPanel.GetComponent<UIDraggablePanel>();
		// Read as dataPath + "/" + tag + "/" + name.
		dataControl.dataPath = "ObjectData/English";

		Label(tabPanels[2], "SettingsPanelLabel", 0f, 250f, "Settings");
		Label(tabPanels[3], "HelpPanelLabel", 0f, 250f, "Swipe the tab bar to open and close it");
		Label(tabPanels[4], "AboutPanelLabel", 0f, 250f, "About");

		TabButtonsControl control = bar.AddComponent<TabButtonsControl>();
		control.helpInfo = helpInfo;
		control.TabButton = tabButtons;
		control.TabPanels = tabPanels;
		control.Panel = panel;
		control.TabButtons = buttons;
	}

	/// <summary>
	/// The tab bar's hierarchy panel: the list of systems (SystemsControl) and the search field with
	/// its results (SearchControl).
	/// </summary>
	private static void BuildSystemsPanel(GameObject panel) {
		GameObject table = Obj(panel, "SystemsTable", 0f, 250f);
		UITable mainTable = table.AddComponent<UITable>();
		GameObject systemsGrid = Obj(table, "AvailableSystemsGrid", 0f, 0f);
		systemsGrid.AddComponent<UIGrid>();

		GameObject row = Obj(table, "SearchRow", 0f, -100f);
		GameObject input = Button(row, "SearchInput", 0f, 0f, "Type here...");
		input.AddComponent<UIInput>().label = input.GetComponent<UILabel>();
		GameObject exit = Button(row, "SearchExit", 120f, 0f, "x");
		exit.AddComponent<SearchExit>();
		GameObject resultsGrid = Obj(table, "ResultsGrid", 0f, -140f);
		resultsGrid.AddComponent<UIGrid>();
		GameObject dummies = Obj(table, "SearchDummyObjects", 0f, 0f);
		SearchDummyObjectControl dummyControl = dummies.AddComponent<SearchDummyObjectControl>();
		dummyControl.systemName = new List<string>();
		dummyControl.objectName = new List<string>();
		dummies.AddComponent<SearchNoLoadedObject>();

		SearchControl search = input.AddComponent<SearchControl>();
		search.searchExitButton = exit;
		search.mainTable = mainTable;
		search.resultsGrid = resultsGrid.GetComponent<UIGrid>();
		search.objectPrefab = Row("SearchObjectElement", false);
		search.groupPrefab = Row("SearchGroupElement", false);
		search.searchDummyObjectControl = dummyControl;
		search.searchResults = new List<Transform>();

		SystemsControl systems = panel.AddComponent<SystemsControl>();
		systems.groupPrefab = Row("SystemElement", false);
		systems.mainTable = mainTable;
		systems.availableSystemsGrid = systemsGrid.GetComponent<UIGrid>();
	}

	/// <summary>
	/// A hierarchy row prefab: "HButton" (the state icon, first sprite of the row) and "HLabel" (the
	/// name, first label of the row) with its background tagged labelBackground.
	/// </summary>
	private static GameObject Row(string name, bool changeGender) {
		GameObject row = new GameObject(name);
		GameObject button = Button(row, "HButton", -110f, 0f, null);
		button.AddComponent<UISprite>().spriteName = changeGender ? "GenderState" : "HiddenState";
		GameObject label = Button(row, "HLabel", 20f, 0f, "");
		label.GetComponent<BoxCollider>().size = new Vector3(220f, 30f, 1f);
		UISlicedSprite background = Obj(label, "HBackground", 0f, 0f).AddComponent<UISlicedSprite>();
		background.spriteName = "label_background";
		background.gameObject.tag = "labelBackground";
		Player.MakePrefab(row);
		return row;
	}

	/// <summary>
	/// The hierarchy's search row prefab: its input (HControl adds HierarchySearch) and ExitSearch.
	/// </summary>
	private static GameObject SearchRow() {
		GameObject row = new GameObject("HSearchElement");
		GameObject input = Button(row, "HierarchySearchInput", 0f, 0f, "Search...");
		input.AddComponent<UIInput>().label = input.GetComponent<UILabel>();
		Button(row, "ExitSearch", 120f, 0f, "x").AddComponent<ExitSearch>();
		Player.MakePrefab(row);
		return row;
	}

	/// <summary>
	/// Dialogs and notes, most parked at x = -1000 until their message shows them.
	/// </summary>
	private static void BuildDialogs(GameObject root, Sidepanel side) {
		GameObject exit = Obj(root, "ExitAppDialog", -1000f, 0f);
		GameObject exitDialog = Obj(exit, "ExitDialog", 0f, 0f);
		Label(exitDialog, "ExitQuestion", 0f, 50f, "Do you want to quit?");
		ExitAppDialog exitControl = exit.AddComponent<ExitAppDialog>();
		exitControl.YES = Button(exitDialog, "ExitYes", -100f, 0f, "YES");
		exitControl.NO = Button(exitDialog, "ExitNo", 0f, 0f, "NO");
		exitControl.RATE = Button(exitDialog, "ExitRate", 100f, 0f, "RATE");
		exitControl.DIALOG = exitDialog;
		exitDialog.active = false;

		GameObject goPro = Obj(root, "GoPro", -1000f, 0f);
		GameObject goProDialog = Obj(goPro, "GoProDialog", 0f, 0f);
		UILabel goProLabel = Label(goProDialog, "GoProLabel", 0f, 50f, "This system is in the pro version. Get it now?");
		GoPro goProControl = goPro.AddComponent<GoPro>();
		goProControl.YES = Button(goProDialog, "GoProYes", -60f, 0f, "YES");
		goProControl.NO = Button(goProDialog, "GoProNo", 60f, 0f, "NO");
		goProControl.Dialog = goProDialog;
		goProDialog.active = false;
		GoProControl goProText = goPro.AddComponent<GoProControl>();
		goProText.goProLabel = goProLabel;
		goProText.goProTweenLabel = side.goProTweenLabel;

		GameObject regionControl = Obj(root, "RegionControlNote", -1000f, 0f);
		GameObject regionDialog = Obj(regionControl, "RegionControlDialog", 0f, 0f);
		Label(regionDialog, "RegionControlQuestion", 0f, 50f, "Show only the parts around the selection?");
		RegionControNoteControl regionControlNote = regionControl.AddComponent<RegionControNoteControl>();
		regionControlNote.YES = Button(regionDialog, "RegionControlYes", -60f, 0f, "YES");
		regionControlNote.NO = Button(regionDialog, "RegionControlNo", 60f, 0f, "NO");
		regionControlNote.Dialog = regionDialog;
		regionDialog.active = false;

		GameObject regionNoteControl = Obj(root, "RegionNoteControl", 0f, 150f);
		GameObject regionNote = Obj(regionNoteControl, "RegionNote", 0f, 0f);
		Label(regionNote, "RegionNoteText", 0f, 0f, "Region mode: use + and - to grow or shrink the region");
		Button(regionNote, "RegionNoteClose", 200f, 0f, "x").AddComponent<RegionNoteCloseButtonControl>().RegionControlNoteGO = regionNote;
		regionNote.active = false;
		regionNoteControl.AddComponent<RegionNoteControl>().RegionNote = regionNote;

		// Activated by DataViewsMasterControl before its message; its Hide switches it off again.
		GameObject warning = Obj(root, "DataViewWarning", -1000f, 0f);
		Label(warning, "DataViewWarningText", 0f, 50f, "A view hides every part it does not show. Reset brings them back.");
		warning.AddComponent<DataViewWarning>().OK = Button(warning, "DataViewWarningOK", 0f, 0f, "OK");
		warning.active = false;
		side.dataViews.WarningGUI = warning;

		GameObject loadWarning = Obj(root, "SystemsLoadCountWarning", -1000f, 0f);
		Label(loadWarning, "LoadCountWarningText", 0f, 50f, "Many systems are loaded; the app may slow down.");
		loadWarning.AddComponent<SystemsLoadCountWarning>().OK = Button(loadWarning, "LoadCountWarningOK", 0f, 0f, "OK");

		if (build.ToString().ToLower().Contains("free")) {
			// SupportFreeApp's buttons are told apart by their names "YES" and "NO".
			GameObject support = Obj(root, "SupportFreeApp", 0f, 0f);
			GameObject supportDialog = Obj(support, "SupportFreeAppDialog", -1000f, 0f);
			Label(supportDialog, "SupportFreeAppText", 0f, 50f, "Enjoying the app? Support it by getting the pro version.");
			SupportFreeApp supportControl = support.AddComponent<SupportFreeApp>();
			supportControl.YES = Button(supportDialog, "YES", -60f, 0f, "YES");
			supportControl.NO = Button(supportDialog, "NO", 60f, 0f, "NO");
			supportControl.SupportFreeAppDialog = supportDialog;
		}

		GameObject staticProgress = Obj(root, "StaticProgress", -1000f, 0f);
		staticProgress.AddComponent<StaticProgress>().progressLabel = Label(staticProgress, "StaticProgressLabel", 0f, 0f, "");

		// Found by name by the loader's DynamicProgressBar, which remembers this place as its shown
		// position and parks the bar at x = -1000.
		GameObject progress = Obj(root, "ProgressBar", 0f, -300f);
		Obj(progress, "ProgressSlider", 0f, 0f).AddComponent<UISlider>().sliderValue = 0f;
		Label(progress, "ProgressLabel", 0f, 20f, "");

		GameObject exitFullscreen = Obj(root, "ExitFullscreen", -1000f, 300f);
		GameObject exitFullscreenButton = Button(exitFullscreen, "ExitFullscreenButton", 0f, 0f, "Exit fullscreen");
		exitFullscreen.AddComponent<ExitFullscreen>().EXIT_FULLSCREEN = exitFullscreenButton;
		side.fullscreen.ExitFullscreenButton = exitFullscreenButton;
	}
	#endregion

	#region Microlabels
	/// <summary>
	/// MicrolabelsControl, the roots its labels go under, its prefabs and the note they open.
	/// </summary>
	private static void BuildMicrolabels(UI ui, TBDragOrbit orbit) {
		GameObject description = Obj(ui.root, "MicrolabelDescription", 0f, 0f);
		GameObject note = Obj(description, "MicrolabelNote", -1000f, 100f);
		GameObject notePanel = ScrollPanel(note, "MicrolabelNotePanel", 0f, 0f, false);
		UILabel noteText = Label(notePanel, "MicrolabelNoteText", 0f, 0f, "");
		noteText.gameObject.AddComponent<MLN>();
		Button(note, "MicrolabelNoteClose", 150f, 50f, "x").AddComponent<MicrolabelNoteClose>();
		note.active = false;
		MicrolabelDescriptionControl noteControl = description.AddComponent<MicrolabelDescriptionControl>();
		noteControl.MicrolabelDescriptionUI = note;
		noteControl.noteText = noteText;
		noteControl.dragPanel = notePanel.GetComponent<UIDraggablePanel>();

		GameObject root = Obj(ui.root, "MicrolabelRoot", 0f, 0f);
		GameObject root2D = Obj(ui.root, "Microlabel2DRoot", 0f, 0f);
		GameObject panel2D = ScrollPanel(root2D, "Microlabel2DPanel", 0f, 0f, false);
		GameObject grid2D = Obj(panel2D, "Microlabel2DGrid", 0f, 0f);
		grid2D.AddComponent<UIGrid>();

		MicrolabelsControl control = new GameObject("Microlabels").AddComponent<MicrolabelsControl>();
		control._microlabelType = MicrolabelsControl.microlabeType.Type3D;
		control.UICam = ui.camera;
		control.GameCam = orbit.GetComponent<Camera>();
		control.microlabelPrefab = Microlabel("Microlabel", note, true);
		control.microlabelHandlePrefab = Microlabel("MicrolabelHandle", note, false);
		GameObject origin = new GameObject("MicrolabelOrigin");
		origin.AddComponent<UISprite>().spriteName = "microlabel_origin";
		Player.MakePrefab(origin);
		control.microlabelOriginPrefab = origin;
		GameObject label2D = new GameObject("Microlabel2D");
		label2D.AddComponent<UILabel>();
		Player.MakePrefab(label2D);
		control.microlabel2DPrefab = label2D;
		control.microlabelRoot = root;
		control.microlabel2DRoot = root2D;
		control.grid = grid2D;
		control.draggablePanel = panel2D;
		control.microlabelNote = note;
		control.lineColor = new Color(0.988f, 1f, 0f, 1f);
		control.lineMaterial = new Material(Shader.Find("Particles/Additive"));
		control.pointMaterial = new Material(Shader.Find("Particles/Additive"));
		control.areaRadius = 0.15f;
		control.transparentObjectsList = new List<Transform>();
	}

	/// <summary>
	/// A microlabel prefab: the full label (background sprite, then its text) or the small handle;
	/// clicking either opens the note (MLControl).
	/// </summary>
	private static GameObject Microlabel(string name, GameObject note, bool withText) {
		GameObject go = new GameObject(name);
		go.AddComponent<BoxCollider>().size = withText ? new Vector3(160f, 24f, 1f) : new Vector3(16f, 16f, 1f);
		go.AddComponent<UISprite>().spriteName = withText ? "microlabel_background" : "microlabel_handle";
		if (withText) {
			Label(go, "MicrolabelText", 0f, 0f, "");
		}
		go.AddComponent<MLControl>().microlabelNote = note;
		Player.MakePrefab(go);
		return go;
	}
	#endregion

	#region Helpers
	/// <summary>
	/// A new object under parent (or at the top when null) at local (x, y, 0).
	/// </summary>
	private static GameObject Obj(GameObject parent, string name, float x, float y) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	private static UILabel Label(GameObject parent, string name, float x, float y, string text) {
		UILabel label = Obj(parent, name, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	private static UISprite Sprite(GameObject parent, string name, float x, float y, string spriteName) {
		UISprite sprite = Obj(parent, name, x, y).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// A clickable object: a collider and, unless text is null, its label on the object itself.
	/// </summary>
	private static GameObject Button(GameObject parent, string name, float x, float y, string text) {
		GameObject button = Obj(parent, name, x, y);
		button.AddComponent<BoxCollider>().size = new Vector3(100f, 30f, 1f);
		if (text != null) {
			button.AddComponent<UILabel>().text = text;
		}
		return button;
	}

	/// <summary>
	/// A button with a checkbox (added before any script that reads it on a click).
	/// </summary>
	private static GameObject Checkbox(GameObject parent, string name, float x, float y, string text, bool startsChecked) {
		GameObject go = Button(parent, name, x, y, text);
		go.AddComponent<UICheckbox>().startsChecked = startsChecked;
		return go;
	}

	/// <summary>
	/// A clipped, draggable panel; the side panels' ones (fixes) get the scroll and clipping fixes.
	/// </summary>
	private static GameObject ScrollPanel(GameObject parent, string name, float x, float y, bool fixes) {
		GameObject go = Obj(parent, name, x, y);
		go.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 300f, 500f);
		go.AddComponent<UIDraggablePanel>();
		if (fixes) {
			go.AddComponent<DragPanelScrollFix>();
			AdjustClipping clipping = go.AddComponent<AdjustClipping>();
			clipping.width_clip = 300;
			clipping.height_clip_correction = 100;
		}
		return go;
	}
	#endregion
}
