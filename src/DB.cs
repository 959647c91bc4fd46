/*
 * Keeps the catalog of anatomy systems and the state of every loaded part, reached through static
 * methods on the one component found via I. Systems are aSystems entries keyed in index by
 * gendered names such as "M_Skeletal System". A LoadSystem message adds the prefix, checks
 * availability and starts a coroutine that loads the scene additively, parents its root under
 * RootSystemHolder and registers each descendant as an object or a group. Single-object lookups
 * run the other way: the object's tag plus the current gender prefix gives the key. Language and
 * Gender raise change events and also shape data paths, scene paths and translation. Name-keyed
 * calls need Start to have built index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DB : MonoBehaviour {

    /// <summary>
    /// Count of completed system loads: LoadSystem adds one and each unload subtracts one.
    /// </summary>
    public static int systemsLoaded = 0;
	/// <summary>
	/// Once systemsLoaded reaches this (3 by default), each further load request broadcasts
	/// SystemsLoadCountWarning but still goes on to load.
	/// </summary>
	public static int systemsLoadCountWarning = 3;

    /// <summary>
    /// Enum names are written into data paths as text, e.g. English gives "LabelData/English/".
    /// </summary>
    public enum gameLanguage
    {
        English,
        Serbian,
        Spanish,
        German,
        Polish
    }

    /// <summary>
    /// Backing field for Language; writing it directly skips the LanguageSwitch event.
    /// </summary>
    public gameLanguage _language;
    public TextAsset serbianDictionary;
    public TextAsset serbianGUIDictionary;
    public TextAsset serbianSystemDictionary;
    public TextAsset spanishDictionary;
    /// <summary>
    /// Prefix of every Resources path built here; it is joined without a separator, so it needs its
    /// own trailing slash.
    /// </summary>
    public string rootPath;

    /// <summary>
    /// Overwritten by each GetObjectDataPath call, so it holds the last path built.
    /// </summary>
    private string objectDataPath;
    private string objectLabelDataPath;
    private string objectImageDataPath;

	/// <summary>
	/// Enum names appear in scene paths ("Male/", "Female/"); Male selects the "M_" prefix and
	/// Female the "F_" prefix.
	/// </summary>
	public enum gender
	{
		Male, 
		Female
	}

    /// <summary>
    /// Backing field for Gender; writing it directly skips the GenderSwitch event.
    /// </summary>
    public gender _gender;
    /// <summary>
    /// Scene folder root; GetSceneLoadPath appends the gender name and a slash.
    /// </summary>
    public string sceneRootPath;
    private string scenePath;
    /// <summary>
    /// Both are filled from the dictionary assets in Start; the Translate methods only consult the
    /// Serbian one.
    /// </summary>
    private TranslationService translationServiceSerbian = new TranslationService();
    private TranslationService translationServiceSpanish = new TranslationService();

    #region Singleton
    /// <summary>
    /// Cached instance; cleared in OnApplicationQuit so the next access searches again.
    /// </summary>
    private static DB _i;

    /// <summary>
    /// Searches for the "Database" object only while nothing is cached, then returns the cached
    /// component on every later call.
    /// </summary>
    public static DB I
    {
        get
        {
            if (_i == null)
            {
                if (!GameObject.Find("Database")) {
                    Debug.LogError("No GameObject named 'Database' found! Thisobject is needed in order this script to attach itself to it");
                }
                _i = GameObject.Find("Database").GetComponent<DB>();
            }
            return _i;
        }
    }
    #endregion

    #region OnChangeHandler events
    /// <summary>
    /// Shared by LanguageSwitch and GenderSwitch; handlers take no arguments and read the new value
    /// from Language or Gender.
    /// </summary>
    public delegate void ChangeHandler();
    public static event ChangeHandler LanguageSwitch;
    /// <summary>
    /// Assigning the current value does nothing; only a real change logs and raises LanguageSwitch.
    /// Paths built in Start keep the language they were built with.
    /// </summary>
    public static gameLanguage Language
    {
        get
        {
            return I._language;
        }
        set
        {
            if (I._language != value)
            {
                I._language = value;

                Debug.Log("Language changed to: " + I._language);
                
                // Notify subscribers
                if (LanguageSwitch != null)
                    LanguageSwitch();
            }
        }
    }
    public static event ChangeHandler GenderSwitch;
    /// <summary>
    /// GenderSwitch fires only on a real change. The new value changes which prefix AddGender and
    /// GetTag add and which folder GetSceneLoadPath returns.
    /// </summary>
    public static gender Gender
    {
        get
        {
            return I._gender;
        }
        set
        {
            if (I._gender != value)
            {
                I._gender = value;

                // Notify subscribers
                if (GenderSwitch != null)
                    GenderSwitch();
            }
        }
    }
    #endregion

    /// <summary>
    /// Created in Awake; LoadSystem reparents every loaded system root under it.
    /// </summary>
    private GameObject RootSystemHolder;
    public string SystemName = "Default";
    // Main system array holder
    public AnatomySystems[] aSystems;
    public TextAsset xmlTest;

    //for debugging
    public int coroutineStep = 3;

    // Init once (in Start): it remembers the bar's shown position.
    private DynamicProgressBar progressBar = new DynamicProgressBar("ProgressBar");

    /// <summary>
    /// Maps each system name to its aSystems position. Filled in Start, so every name-keyed lookup
    /// needs Start to have run; names must be unique, since Add throws on a duplicate key.
    /// </summary>
    public Dictionary<string, int> index = new Dictionary<string, int>();

    /// <summary>
    /// Runs before Start, so the holder exists before any LoadSystem coroutine can parent a system
    /// root to it.
    /// </summary>
    void Awake()
    {
        if (SystemName != null)
        {
            // Root holder of all systems
            RootSystemHolder = new GameObject(SystemName);
        }
        else
        {
            Debug.LogError("RootSystemHolder name not set!");
        }
    }

    #region OnEnable / OnDisable
    /// <summary>
    /// Each AddListener is matched by a RemoveListener in OnDisable, so a disabled component stops
    /// receiving these messages.
    /// </summary>
    void OnEnable()
    {
        Messenger<string>.AddListener("RefreshDatabase", this.OnDatabaseRefresh);
        Messenger<GameObject>.AddListener("ObjectStateChange", this.OnObjectStateChange);
        Messenger<string>.AddListener("LoadSystem", this.OnLoadSystem);
        Messenger<string>.AddListener("UnloadSystem", this.OnUnloadSystem);
    }

    void OnDisable()
    {
        Messenger<string>.RemoveListener("RefreshDatabase", this.OnDatabaseRefresh);
        Messenger<GameObject>.RemoveListener("ObjectStateChange", this.OnObjectStateChange);
        Messenger<string>.RemoveListener("LoadSystem", this.OnLoadSystem);
        Messenger<string>.RemoveListener("UnloadSystem", this.OnUnloadSystem);
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        // Marks the systems the build type lists as available before the index is built; unlisted
        // entries keep their serialized flag.
        AvailableSystems(GAME.GetBuildType().GetAvailableSystems());
        progressBar.Init();

        for (int i = 0; i < aSystems.Length; i++)
        {
            index.Add(aSystems[i].name, i);
        }

        // Computed once from the current Language; a later language switch does not rebuild these
        // paths.
        objectLabelDataPath = rootPath + "LabelData/" + Language + "/";
        objectImageDataPath = rootPath + "ImageData/" + Language + "/";
        Debug.Log ("scene path: " + GetSceneLoadPath());

        // Load the dictionaries into the translation service
        translationServiceSerbian.InitService(I.serbianDictionary, I.serbianGUIDictionary, I.serbianSystemDictionary, "Serbian");
        Debug.Log ("attempting to translate [Skeletal System]: " + translationServiceSerbian.Translate("Skeletal System"));

        translationServiceSpanish.InitService(I.spanishDictionary, I.serbianGUIDictionary, I.serbianSystemDictionary, "Spanish");
        Debug.Log ("attempting to translate [Skeletal System]: " + translationServiceSpanish.Translate("Skeletal System"));
    }

    /// <summary>
    /// Walks xmlTest and, inside each opening Skills tag, logs the name and content of each opening
    /// tag that Read("Skills") yields.
    /// </summary>
    public static void readXML ()
    {
        TinyXmlReader xmlReader = new TinyXmlReader (I.xmlTest.text);
        while (xmlReader.Read()) {
            if (xmlReader.tagName == "Skills" && xmlReader.isOpeningTag) {
                while (xmlReader.Read("Skills")) {
                    if (xmlReader.isOpeningTag) {
                        Debug.Log ("Skill: " + xmlReader.tagName + ": " + xmlReader.content);
                    }
                }
            }
        }
    }

    /// <summary>
    /// English returns the input unchanged and Serbian goes through the Serbian service; for any
    /// other language translation stays null and null is returned.
    /// </summary>
    public static string Translate (string stringToTranslate)
    {
        string translation = null;

        if (Language == gameLanguage.English)
        {
            translation = stringToTranslate;
        }

        else if (Language == gameLanguage.Serbian)
        {
            translation = I.translationServiceSerbian.Translate(stringToTranslate);
        }
		
        return translation;
    }

    /// <summary>
    /// Same language dispatch as Translate, using the interface lookup of the Serbian service.
    /// </summary>
    public static string TranslateInterface(string stringToTranslate)
    {
        string translation = null;

        if (Language == gameLanguage.English)
        {
            translation = stringToTranslate;
        }

        else if (Language == gameLanguage.Serbian)
        {
            translation = I.translationServiceSerbian.TranslateInterface(stringToTranslate);
        }

        return translation;
    }

    /// <summary>
    /// Same dispatch again, for system names; LoadSystem passes the degendered name, e.g. "Skeletal
    /// System".
    /// </summary>
    public static string TranslateAnatomySystemName(string stringToTranslate)
    {
        string translation = null;

        if (Language == gameLanguage.English)
        {
            translation = stringToTranslate;
        }

        else if (Language == gameLanguage.Serbian)
        {
            translation = I.translationServiceSerbian.TranslateAnatomySystemName(stringToTranslate);
        }

        return translation;
    }

    /// <summary>
    /// Loads the text for the current selection from Resources at the path GetObjectDataPath
    /// builds, with the object's name put above it.
    /// </summary>
    public static string GetObjectData()
    {
        GameObject obj = OSelection.currentSelection;

        string content;

        // Resources.Load returns null when no asset exists at the path, which selects the fallback
        // text.
        TextAsset _textObject = (TextAsset)Resources.Load(GetObjectDataPath(obj), typeof(TextAsset));

        if (_textObject != null)
        {
            content = I.ProcessTextAsset(_textObject,obj.name);
        }
        else
        {
            content = " \nNo data available yet!";
        }

        return content;
    }

    /// <summary>
    /// Joins rootPath, "ObjectData/", the language, the tag and the name up to its first comma;
    /// e.g. rootPath "Data/", English, tag "Digestive" and name "Belly,1" give
    /// "Data/ObjectData/English/Digestive/Belly".
    /// </summary>
    public static string GetObjectDataPath(GameObject o)
    {
        I.objectDataPath =  I.rootPath + "ObjectData/" + Language + "/" + o.tag + "/" + I.ProcessName(o.name);
        return I.objectDataPath;
    }

    /// <summary>
    /// Uses the full object name, comma suffix included, e.g. "\nBelly,1\n\n" followed by the asset
    /// text.
    /// </summary>
    private string ProcessTextAsset(TextAsset ta, string on)
    {
        string content = "\n" + on + "\n\n" + ta.text.ToString();

        return content;
    }

    /// <summary>
    /// A name without a comma comes back whole, since Split then yields a single element.
    /// </summary>
    private string ProcessName( string name)
    {
        // This will cut anything after a comma in the name
        // for Belly,1 it will only register Belly
        string[] names = name.Split(","[0]);
        
        return names[0];
    }

	// Get the scene load path combining system root and specific subfolder
	public static string GetSceneLoadPath()
	{
		// E.g. sceneRootPath "Scenes/" with Female gives "Scenes/Female/"; the result is also
		// stored in scenePath.
		I.scenePath = I.sceneRootPath + Gender + "/";
        return I.scenePath;
	}

    /// <summary>
    /// A string containing an underscore is treated as already gendered and returned as is;
    /// otherwise "M_" or "F_" is prepended, e.g. "Skeletal System" with Female gives "F_Skeletal
    /// System".
    /// </summary>
    public static string AddGender (string s)
    {
        string root = null;
   
        if (s.Contains("_"))
        {
            root = s;
        }
        else
        {
            switch (Gender)
            {
                case gender.Male:
                    root = "M_" + s;
                    break;

                case gender.Female:
                    root = "F_" + s;
                    break;
            }
        }

        return root;

    }

    /// <summary>
    /// Compares tag with the tag of the first Renderer found on o or below it
    /// (GetComponentInChildren checks o itself first); o must have a renderer somewhere in its
    /// hierarchy.
    /// </summary>
    public static bool BelongsToSystem (GameObject o, string tag)
    {
        Debug.Log("Object name: " + o.name);
        

        Renderer r = o.GetComponentInChildren<Renderer>();
        
        if (r.gameObject.tag == tag)
        {
            Debug.Log (r.gameObject.tag);
            return true;
        }
        else
        {
            Debug.Log (r.gameObject.tag);
            return false;
        }
    }

    public static string GetRootSystemName ()
    {
        return I.SystemName;
    }

    void OnObjectStateChange (GameObject go)
    {
    }

    public static GameObject GetSystemRoot()
    {
        return I.RootSystemHolder;
    }

    #region Loader
    /// <summary>
    /// The incoming name may come with or without the gender prefix, since AddGender adds it only
    /// when missing.
    /// </summary>
    void OnLoadSystem (string s)
    {
        string name = AddGender(s);

        // A system the build lacks ([PRO]) is never loaded; the Go Pro dialog is the only way on.
        if (!IsSystemAvailable(name))
        {
            Messenger.Broadcast("GoPro");
            return;
        }
        // A repeat request while a system is loaded or mid-load is dropped, so one system never
        // runs two load coroutines.
        if (IsSystemLoaded(name) || IsSystemLoading(name))
        {
            return;
        }
        // Checked before this load counts, so the warning comes when three systems (by default)
        // are already loaded.
        if (systemsLoaded >= systemsLoadCountWarning)
        {
            Messenger.Broadcast("SystemsLoadCountWarning");
        }
        StartCoroutine(LoadSystem(name));
    }

    /// <summary>
    /// The loading flag is set first so repeat requests are refused while the scene streams in; it
    /// is also how UnloadAllSystems cancels this load.
    /// </summary>
    IEnumerator LoadSystem (string s)
    {
        SetSystemLoadingStarted(s, true);
        progressBar.Reset();
        progressBar.UpdateLabel("Loading " + TranslateAnatomySystemName(DegenderSystem(s)));

        // The level holds one root named like the system without its gender prefix.
        AsyncOperation op = Application.LoadLevelAdditiveAsync(GetSceneLoadPath() + DegenderSystem(s));
        // Feeds op.progress to the bar each frame until the level is in; the bar is then set to
        // full and hidden.
        while (!op.isDone)
        {
            progressBar.UpdateValue(op.progress);
            yield return null;
        }
        progressBar.UpdateValue(1f);
        progressBar.Hide();

        // Finds the root by its degendered name, e.g. "Skeletal System" for "M_Skeletal System".
        GameObject root = GameObject.Find(DegenderSystem(s));
        root.transform.parent = GetSystemRoot().transform;

        // One frame with the note on screen before the parts are registered.
        Messenger<string>.Broadcast("ShowStaticProgress", "Processing " + TranslateAnatomySystemName(DegenderSystem(s)));
        yield return null;
        // UnloadAllSystems ended this load meanwhile: nothing of it stays.
        if (!IsSystemLoading(s))
        {
            // Destroying the root removes the whole loaded hierarchy, and yield break leaves every
            // flag and the count untouched.
            Destroy(root);
            Messenger.Broadcast("HideStaticProgress");
            yield break;
        }
        // GetComponentsInChildren includes root itself, so it is skipped; every other descendant,
        // at any depth, is registered as an object or a group.
        foreach (Transform t in root.GetComponentsInChildren<Transform>())
        {
            if (t != root.transform)
            {
                GetSystemData(s, t);
            }
        }
        Messenger.Broadcast("HideStaticProgress");

        // Flags are set only after all parts are registered, so a system that reports loaded
        // already has its object data.
        SetSystemLoadability(s, true);
        SetSystemVisibility(s, true);
        SetSystemReactivity(s, true);
        SetIsSystemProcessed(s, true);
        SetSystemLoadingStarted(s, false);
        // Counted only on completion; the warning check in OnLoadSystem reads this.
        systemsLoaded++;

        Messenger.Broadcast("NewSystemLoaded");
        Messenger.Broadcast("RefreshHierarchy");
        // True right after a load that took the count from zero to one.
        if (systemsLoaded == 1)
        {
            Messenger.Broadcast("ShowHelpControlInfo");
        }
    }

    // Undoes one system as UnloadAllSystems does for all.
    void OnUnloadSystem (string s)
    {
        // s must be a full key of index such as "M_Skeletal System", since IsSystemLoaded looks it
        // up directly; a system that is not loaded is left alone.
        if (IsSystemLoaded(s))
        {
            UnloadSystemObjects(s);
            // Removes the scene root found by its degendered name after its object data was
            // cleared.
            GameObject.Destroy(GameObject.Find(DegenderSystem(s)));
            SetSystemLoadability(s, false);
            SetSystemVisibility(s, false);
            SetSystemReactivity(s, false);
            SetIsSystemProcessed(s, false);
            systemsLoaded--;
            Messenger.Broadcast("RefreshHierarchy");
        }
    }
    #endregion

	IEnumerator OutOfRadius(List<Transform> list)
    {
        foreach (Transform t in list)
        {   
            yield return null;
        }
    }

    IEnumerator InRadius(List <Transform> list)
    {
        foreach (Transform t in list)
        {
            yield return null;
        }
    }
	
    /// <summary>
    /// Finds the objects whose colliders touch a sphere of the given radius around the current
    /// selection; objects without colliders are not reached.
    /// </summary>
    IEnumerator ShowObjectsInRadius(float radius)
    {
        Collider[] colliders = Physics.OverlapSphere(OSelection.currentSelection.transform.position,radius);
        foreach (Collider c in colliders)
        {
            c.gameObject.InRadius();
        }
        yield return null;
    }

    /// <summary>
    /// Runs over the registered objects of each visible system; groups are not included.
    /// </summary>
    IEnumerator HideAllObjects ()
    {
        for (int i=0; i<GetSystemCount(); i++)
        {
            if (IsSystemVisible (i))
            {
                Dictionary<Transform, ObjectData> thisSystem = I.aSystems[i].systemObjectData;

                foreach (KeyValuePair<Transform, ObjectData> t in thisSystem)
                {
                    t.Key.gameObject.OutOfRadius();
                }
            } 
        } 

        // Hides at once, so the selection shown right after it (radius 0) stays shown.
        yield return null;
    }

    /// <summary>
    /// Unlike HideAll, also records Hidden as each object's state with a broadcast, so later state
    /// reads see the object as hidden.
    /// </summary>
    public static void HideAllFromView()
    {
        for (int i=0; i<GetSystemCount(); i++)
        {
            if (IsSystemVisible (i) && IsSystemLoaded (i))
            {
                string tag = GetSystemTag(i);

                // Objects are found by the system's degendered tag, e.g. "Skeletal System".
                GameObject[] markedObjects = GameObject.FindGameObjectsWithTag(tag);

                foreach (GameObject go in markedObjects)
                {
                    go.renderer.enabled = false;
                    go.layer = 2; // ignore raycast
                    SetObjectState(go.transform, OState.Hidden, true);
                }
            } 
        } 
    }

    /// <summary>
    /// Turns off rendering and raycasts as HideAllFromView does, but leaves the stored object
    /// states as they were.
    /// </summary>
    public static void HideAll()
    {
        for (int i=0; i<GetSystemCount(); i++)
        {
            if (IsSystemVisible (i) && IsSystemLoaded (i))
            {
                string tag = GetSystemTag(i);

                GameObject[] markedObjects = GameObject.FindGameObjectsWithTag(tag);

                foreach (GameObject go in markedObjects)
                {
                    go.renderer.enabled = false;
                    go.layer = 2; // ignore raycast
                }
            } 
        } 
    }

    /// <summary>
    /// Calls InRadius on every registered object of each visible, loaded system, then calls
    /// MakeSolid on the current selection last.
    /// </summary>
    public static void ShowAllObjects()
    {
        for (int i=0; i<GetSystemCount(); i++)
        {
            if (IsSystemVisible (i) && IsSystemLoaded (i))
            {
                Dictionary<Transform, ObjectData> thisSystem = I.aSystems[i].systemObjectData;

                foreach (KeyValuePair<Transform, ObjectData> t in thisSystem)
                {
                    t.Key.gameObject.InRadius();
                }
            }
        }
        if (OSelection.currentSelection != null)
        {
            OSelection.currentSelection.gameObject.MakeSolid(NotifyStateChange.on);
        }
    }

    /// <summary>
    /// Yielding a started coroutine waits for it to finish, so showing by radius always follows a
    /// completed hide.
    /// </summary>
    IEnumerator HandleRadiusChange(float radius)
    {  
        yield return I.StartCoroutine(I.HideAllObjects());
        yield return I.StartCoroutine(I.ShowObjectsInRadius(radius));
    }

    /// <summary>
    /// Radius runs on a 0..1 scale: 1 or more shows everything; 0 or less hides all and calls
    /// MakeSolid on the selection; anything between, e.g. 0.5, runs HandleRadiusChange(0.5).
    /// </summary>
    public static void RadiusChange( float radius)
    {
        if (radius >= 1)
        {
            ShowAllObjects();
        }
        else if (radius <= 0)
        {
            I.StartCoroutine (I.HideAllObjects());
            if (OSelection.currentSelection != null)
            {
                OSelection.currentSelection.gameObject.MakeSolid(NotifyStateChange.on);
            }
        }
        else
        {
            I.StartCoroutine (I.HandleRadiusChange(radius));
        }
    }

    // Collects all the non-hidden objects from all visible systems
    // in the ENTIRE SCENE
    public static List<Transform> GetVisibleObjectsInScene()
    {
        List<Transform> visibleObjectsInScene = new List<Transform>();

        for (int i=0; i<GetSystemCount(); i++)
        {
            // Only IsVisible is checked here; the search query also requires IsSystemLoaded.
            if (IsSystemVisible(i))
            {
                // Keeps objects whose stored state is anything but Hidden, so Solid, Transparent
                // and None all count; groups are never included.
                List<Transform> objectsPerSystem =  I.aSystems[i].systemObjectData
                    .Where (item => item.Value.ObjectState != OState.Hidden)
                        .Select (item => item.Key)
                            .ToList();
                visibleObjectsInScene.AddRange(objectsPerSystem);
            }
        }

        return visibleObjectsInScene;
    }

    /// <summary>
    /// Case-insensitive substring match on names, e.g. "bone" matches "Hyoid Bone"; per system,
    /// matching objects come before matching groups, and an empty query matches everything.
    /// </summary>
    public static List<Transform> GetObjectsFromSearchQuery( string query)
    {
        List<Transform> visibleObjectsInScene = new List<Transform>();
        
        for (int i=0; i<GetSystemCount(); i++)
        {
            if (IsSystemVisible(i) && IsSystemLoaded (i))
            {
                List<Transform> objectsFromQuery =  I.aSystems[i].systemObjectData
                    .Where (item => item.Key.name.Contains(query, System.StringComparison.OrdinalIgnoreCase))
                        .Select (item => item.Key)
                            .ToList();
                visibleObjectsInScene.AddRange(objectsFromQuery);
                
                // Now the groups
                List<Transform> groupsFromQuery =  I.aSystems[i].systemGroupData
                    .Where (item => item.Key.name.Contains(query, System.StringComparison.OrdinalIgnoreCase))
                        .Select (item => item.Key)
                            .ToList();
                visibleObjectsInScene.AddRange(groupsFromQuery);
            }
        }

        return visibleObjectsInScene;
    }


    // Resolves group from object
    public static OState GetGroupState (GameObject g)
    {
        // copy group children
        OState gState = OState.None;

        // GetComponentsInChildren includes g itself if it has a renderer; renderers not registered
        // in object data count as None.
        Renderer[] rarray = g.GetComponentsInChildren<Renderer>();
        List<OState> groupChildrenList = new List<OState>();
        foreach (Renderer s in rarray)
        {
            groupChildrenList.Add(GetObjectState(s.transform));
        }

        // Worked cases: [Solid, Solid] gives Solid, [Hidden, Hidden] gives Hidden, [Solid, Hidden]
        // or [Solid, None] gives Transparent. With no renderers the result is Solid, since
        // TrueForAll is true on an empty list.
        if (groupChildrenList.TrueForAll(item => item == OState.Solid))
        {
            gState = OState.Solid; 
        }

        else if (groupChildrenList.TrueForAll(item => item == OState.Hidden))
        {
            gState = OState.Hidden; 
        }

        else
        {
            gState = OState.Transparent; 
        }
        return gState;
    }

    #region Get set Data

    /// <summary>
    /// Returns the text between the first and second underscore, e.g. "M_Skeletal System" gives
    /// "Skeletal System"; s must contain an underscore.
    /// </summary>
    private string DegenderSystem (string s)
    {
        string[] systemArray = s.Split("_"[0]);
        Debug.Log(systemArray[1]);
        return systemArray[1];
    }

    /// <summary>
    /// Counts every entry in aSystems, loaded or not; the loops that use it filter by flag.
    /// </summary>
    public static int GetSystemCount ()
    {
        return I.aSystems.Length;
    }

    /// <summary>
    /// For each loaded system, turns rendering on, sets the default layer and Diffuse shader,
    /// stores Solid with a broadcast and clears the meta state; the selection is then made solid.
    /// </summary>
    public static void ResetSystems()
    {
        for (int i=0; i<GetSystemCount (); i++)
        {
            if (IsSystemLoaded (i))
            {
                string tag = GetSystemTag(i);

                GameObject[] markedObjects = GameObject.FindGameObjectsWithTag(tag);

                foreach (GameObject go in markedObjects)
                {
                    go.renderer.enabled = true;
                    go.layer = 0; // default (act as normal)
                    Color color = GetObjectColor(go.transform);
                    color.a = 1.0f;
                    go.renderer.material.shader = Shader.Find("Diffuse");
                    SetObjectState(go.transform, OState.Solid, true);
                    SetObjectMetaState(go.transform, OState.None);
                }
            }
        }
        if (OSelection.currentSelection != null)
        {
            OSelection.currentSelection.gameObject.MakeSolid(NotifyStateChange.on);
        }
    }

    /// <summary>
    /// tag must be a key of index, since IsSystemLoaded looks it up directly.
    /// </summary>
    public static void MakeSystemTransparent(string tag)
    {   
        Debug.Log ("About to make system: " + tag + " transparent");

        if (IsSystemLoaded(tag))
        {
            // The system's name ("M_Skeletal System") is the index key; its objects carry its tag.
            GameObject[] markedObjects = GameObject.FindGameObjectsWithTag(GetSystemTag(I.index[tag]));

            foreach (GameObject go in markedObjects)
            {
                // Only objects whose renderer is enabled change, so hidden parts stay hidden.
                if (go.renderer.enabled)
                {
                    go.renderer.material.shader = Shader.Find("Transparent/Diffuse");
                    Color color = GetObjectColor(go.transform);
                    // Alpha 0.3 goes both to the stored material color and to the renderer's
                    // material before the state is set with a broadcast.
                    color.a = 0.3f;
                    SetObjectColor(go.transform,color);
                    go.renderer.material.color = color;
                    SetObjectState(go.transform, OState.Transparent);
                }
            }
        }
    }

    /// <summary>
    /// Only objects whose stored state is not Solid are touched; each goes through MakeSolid and
    /// gets its meta state cleared. Unknown names only log an error.
    /// </summary>
    public static void ResetSystem (string s)
    {
        Debug.Log ("RESET! " + s);
        if (I.index.ContainsKey(s))
        {
            IEnumerable<KeyValuePair<Transform, ObjectData>> thisSystem = I.aSystems[I.index[s]].systemObjectData.Where (p => p.Value.ObjectState != OState.Solid);
            foreach (KeyValuePair<Transform, ObjectData> child in thisSystem)
            {
                child.Key.gameObject.MakeSolid(NotifyStateChange.on);
                child.Value.ObjectMetaState = OState.None;
            }
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
        }
    }

    /// <summary>
    /// This and the other string-keyed setters change one flag of the named system and log an error
    /// for an unknown name instead of throwing.
    /// </summary>
    public static void SetSystemLoadability(string s, bool b)
    {
        if (I.index.ContainsKey(s))
        {
            I.aSystems[I.index[s]].IsLoaded = b;
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
        }
    }

    /// <summary>
    /// Cleared by LoadSystem when it finishes and by UnloadAllSystems to cancel a load in progress.
    /// </summary>
    public static void SetSystemLoadingStarted (string s, bool b)
    {
        if (I.index.ContainsKey(s))
        {
            I.aSystems[I.index[s]].IsLoadingStarted = b;
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
        }
    }

    /// <summary>
    /// Walks every system, loaded or not, so a system still mid-load also has its loading flag
    /// cleared.
    /// </summary>
    public static void UnloadAllSystems ()
    {
        for (int i=0; i<I.aSystems.Length; i++)
        {
            string s = I.aSystems[i].name;
            Debug.Log ("System name: " + s);
            // A load in progress ends: the loader drops the level once it is in (LoadSystem).
            SetSystemLoadingStarted (s, false);
            // A loaded system loses its object, group and transform data, its scene root and its
            // flags, and the count drops by one.
            if (I.aSystems[i].IsLoaded)
            {
                I.aSystems[I.index[s]].systemObjectData.Clear();
                I.aSystems[I.index[s]].systemGroupData.Clear();
                I.aSystems[I.index[s]].ObjectTransformList.Clear();
                GameObject.Destroy (GameObject.Find (I.DegenderSystem(s)));
                // GetSystemName(s) returns s itself for a known name, so these calls address the
                // same entry.
                SetSystemLoadability (GetSystemName(s), false);
                SetSystemVisibility (GetSystemName(s), false);
                SetSystemReactivity (GetSystemName(s), false);
                SetIsSystemProcessed (GetSystemName(s), false);
                systemsLoaded--;
            }
        }
        Messenger.Broadcast("RefreshHierarchy");
    }

    /// <summary>
    /// Clears one system's three registries but leaves its flags and scene objects; OnUnloadSystem
    /// does the rest.
    /// </summary>
    public static void UnloadSystemObjects (string s)
    {
        if (I.index.ContainsKey(s))
        {
            Debug.Log ("Data Cleared");
            I.aSystems[I.index[s]].systemObjectData.Clear();
            I.aSystems[I.index[s]].systemGroupData.Clear();
            I.aSystems[I.index[s]].ObjectTransformList.Clear();
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");

        }
    }

    /// <summary>
    /// Called by LoadSystem for each descendant; Dictionary.Add throws if a transform is already
    /// registered for this system.
    /// </summary>
    public static void GetSystemData (string s, Transform t)
    {
        if (I.index.ContainsKey(s))
        {
            // A transform with a renderer is stored as an object built from its shared material,
            // one without as a group; both go into ObjectTransformList in visiting order.
            if (t.renderer)
            {
                I.aSystems[I.index[s]].systemObjectData.Add(t, new ObjectData(t.renderer.sharedMaterial));
                I.aSystems[I.index[s]].ObjectTransformList.Add(t);
            }
            else
            {
                I.aSystems[I.index[s]].systemGroupData.Add(t, new GroupData());
                I.aSystems[I.index[s]].ObjectTransformList.Add(t);
            }
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");

        }
    }

    /// <summary>
    /// Null transforms are ignored; only registered objects, not groups, carry a mark.
    /// </summary>
    public static void SetObjectMark (Transform t, bool m)
    {
        if (t != null)
        {
            if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
            {
                I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].Marked = m; 
            }
        }
    }

    /// <summary>
    /// Turns an object tag into its system key by adding the current gender prefix, e.g. "Skeletal
    /// System" with Male gives "M_Skeletal System". Every per-object method below needs the
    /// object's tag to map to a key of index this way.
    /// </summary>
    private string GetTag (string objectTag)
    {
        string tag = null;

        // all OBJECT tags coming in will NOT have a _ in them.
        // add gender here.
            
        if (Gender == gender.Male)
        {
            tag = "M_" + objectTag;
        }
        else if (Gender == gender.Female)
        {
            tag = "F_" + objectTag;
        }

        return tag;
    }
    
    /// <summary>
    /// Unregistered transforms report false.
    /// </summary>
    public static bool IsObjectMarked (Transform t)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            return I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].Marked;
        }
        
        return false;
    }

    /// <summary>
    /// Broadcasts ObjectStateChange after every write; the three-argument overload makes the
    /// broadcast optional. Unregistered transforms are ignored.
    /// </summary>
    public static void SetObjectState (Transform t, OState s)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectState = s;
            Messenger<GameObject>.Broadcast("ObjectStateChange",t.gameObject);
        }
    }

    public static void SetObjectState (Transform t, OState s, bool notify)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectState = s;
            if (notify)
            {
                Messenger<GameObject>.Broadcast("ObjectStateChange",t.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Meta state is a second OState per object, written without a broadcast; ResetSystems and
    /// ResetSystem set it back to None.
    /// </summary>
    public static void SetObjectMetaState (Transform t, OState s)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectMetaState = s;
        }
    }

    /// <summary>
    /// Unregistered transforms, groups included, report None, which GetGroupState counts as neither
    /// Solid nor Hidden.
    /// </summary>
    public static OState GetObjectState (Transform t)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            return I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectState;
        }
        else
        {
            return OState.None;
        }
    }
    
    public static OState GetObjectMetaState (Transform t)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            return I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectMetaState;
        }
        else
        {
            return OState.None;
        }
    }

    /// <summary>
    /// Reads the color of the stored ObjectMaterial; unregistered transforms get black.
    /// </summary>
    public static Color GetObjectColor (Transform t)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            return I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectMaterial.color;
        }
        
        return Color.black;
    }

    /// <summary>
    /// Writes the stored ObjectMaterial only; MakeSystemTransparent sets the renderer's material
    /// color on its own.
    /// </summary>
    public static void SetObjectColor (Transform t, Color c)
    {
        if (I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData.ContainsKey(t))
        {
            I.aSystems[I.index[I.GetTag(t.tag)]].systemObjectData[t].ObjectMaterial.color = c;
        }
    }

    /// <summary>
    /// Debug dump of one system's object data; s must be a key of index.
    /// </summary>
    public static void PrintSystemObjectData(string s)
    {
        Dictionary<Transform, ObjectData> thisSystem = I.aSystems[I.index[s]].systemObjectData;
        foreach (KeyValuePair<Transform, ObjectData> child in thisSystem)
        {
            Debug.Log ("key: " + child.Key + " val1: " + child.Value.ObjectState + " val2: " + child.Value.ObjectMaterial + " val3: " + child.Value.ObjectMetaState);
        }
    }
    #endregion 

    #region Tools
    public static void SetSystemVisibility (string s, bool b)
    {
        if (I.index.ContainsKey(s))
        {
            I.aSystems[I.index[s]].IsVisible = b;
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
        }
    }

    public static void SetIsSystemProcessed (string s, bool b)
    {
        if (I.index.ContainsKey(s))
        {
            I.aSystems[I.index[s]].IsProcessed = b;
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
        }
    }

    public static void SetSystemReactivity (string s, bool b)
    {
        if (I.index.ContainsKey(s))
        {
            I.aSystems[I.index[s]].IsReactive = b;
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
        }
    }


    /// <summary>
    /// Besides the available flag, the prefix must match the current gender: with Female,
    /// "M_Skeletal System" is false even when it is available.
    /// </summary>
    public static bool IsSystemAvailable (string s)
    {
        if (I.index.ContainsKey(s))
        {
            if (Gender == gender.Male)
            {
                if (s.Contains ("M_")){
                    return I.aSystems[I.index[s]].available;
                }
                else
                {
                    return false;
                }
            }
            else if (Gender == gender.Female)
            {
                if (s.Contains ("F_")){
                    return I.aSystems[I.index[s]].available;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            Debug.LogError("System is not present in the SystemList");
            return false;
        }
        
    }

    /// <summary>
    /// The index overloads read flags straight from aSystems, with no gender check.
    /// </summary>
    public static bool IsSystemAvailable (int index)
    {
        return I.aSystems[index].available;
    }

    /// <summary>
    /// For a known key this returns the stored name, which equals s; otherwise it logs an error and
    /// returns null.
    /// </summary>
    public static string GetSystemName(string s)
    {
        Debug.Log ("test name: " + s);
        if (I.index.ContainsKey(s))
        {
            return I.aSystems[I.index[s]].name;
        }
        else
        {
            Debug.LogError("No system with: " + s + " name!");
            return null;
        }
    }

    public static string GetSystemName(int index)
    {
        return I.aSystems[index].name;
    }

    /// <summary>
    /// The string-keyed getters read index directly, so an unknown name throws instead of logging.
    /// </summary>
    public static bool IsSystemVisible (string s)
    {
        return I.aSystems[I.index[s]].IsVisible;
    }

    public static bool IsSystemVisible (int index)
    {
        return I.aSystems[index].IsVisible;
    }

    public static bool SystemHasColliders (string s)
    {
        return I.aSystems[I.index[s]].HasColliders;
    }

    public static bool SystemHasColliders (int index)
    {
        return I.aSystems[index].HasColliders;
    }

    public static bool IsSystemLoading (string s)
    {
        Debug.Log ("IsLoadingStarted: " + s);
        return I.aSystems[I.index[s]].IsLoadingStarted;
    }

    public static bool IsSystemLoading (int index)
    {
        return I.aSystems[index].IsLoadingStarted;
    }
    
    public static bool IsSystemProcessed (string s)
    {
        return I.aSystems[I.index[s]].IsProcessed;
    }

    public static bool IsSystemProcessed (int index)
    {
        return I.aSystems[index].IsProcessed;
    }

    public static bool IsSystemLoaded (string s)
    {
        return I.aSystems[I.index[s]].IsLoaded;
    }

    public static bool IsSystemLoaded (int index)
    {
        return I.aSystems[index].IsLoaded;
    }

    /// <summary>
    /// The tag shared by all objects of a system is the part after the first underscore of its
    /// name, e.g. "Skeletal System" for "M_Skeletal System".
    /// </summary>
    public static string GetSystemTag (int index)
    {
        string objectName = I.aSystems[index].name;
        string[] splitName = objectName.Split("_"[0]);
        Debug.Log ("tag: " + splitName[1]);
        return splitName[1];
    }


    #endregion

    #region ProcessDictionary
    private void OnDatabaseRefresh( string s)
    {
    }
    /// <summary>
    /// Only ever sets available to true, for exact name matches; a null list leaves every flag as
    /// serialized.
    /// </summary>
    private void AvailableSystems(params string[] s)
    {
        if (s == null)
        {
            return;
        }

        for (int i=0; i<aSystems.Length; i++)
        {
            foreach (string sysName in s)
            {
                if (aSystems[i].name == sysName)
                {
                    aSystems[i].available = true;
                }
            }
        }

    }

    public void OnApplicationQuit()
    {
        _i = null;
    }
    #endregion
}
