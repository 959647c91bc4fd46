/*
 * Drives a sliding side panel with one content page per tab. Tab button clicks, and the
 * ExpandTabPanel, RetractTabPanel and ResetObjects broadcasts, start the expand or retract
 * animation coroutines. While a slide runs, allowChange stays false and tab clicks are ignored.
 * Showing a tab moves its page to x 384 and parks the previous page at x -10000. When Hierarchy or
 * Data becomes the current tab, HierarchyTabActive or DataTabActive is broadcast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TabButtonsControl : MonoBehaviour {

	public GameObject helpInfo;
	
	public GameObject []TabButton;
	public GameObject []TabPanels;
	public GameObject Panel;
	public GameObject TabButtons;
	public bool allowChange;
	public bool firstPanelExpandDone;

	/// <summary>
	/// Button names carry the tab after a $, so "Tab$Data" gives Data.
	/// </summary>
	private string separator = "$";

	/// <summary>
	/// The values index TabPanels, so pages must be in this order, from Hierarchy at 0 to About at
	/// 4.
	/// </summary>
	public enum tab
	{
		Hierarchy,
		Data,
		Settings,
		Help,
		About
	};

	public static tab currentTab;
	public static bool PanelExpanded {get;set;}

	void OnEnable () 
	{
		Messenger.AddListener ( "ExpandTabPanel" , OnPanelExpand );
		Messenger.AddListener ( "RetractTabPanel" , OnPanelRetract );
		// ResetObjects retracts the panel in the same way RetractTabPanel does.
		Messenger.AddListener ( "ResetObjects" , OnPanelRetract );
		for ( int i = 0; i < TabButton.Length; i++ ) {
			UIEventListener.Get ( TabButton [i]).onClick += OnClickHandler;
		}
	}
	
	void OnDisable () 
	{
		Messenger.RemoveListener ( "ExpandTabPanel" , OnPanelExpand );	
		Messenger.RemoveListener ( "RetractTabPanel" , OnPanelRetract );
		Messenger.RemoveListener ( "ResetObjects" , OnPanelRetract );
		for ( int i = 0; i < TabButton.Length; i++ ) {
			UIEventListener.Get ( TabButton [i]).onClick -= OnClickHandler;
		}
	}
	
	public string currentTabName;
	
	void Start () 
	{
		PanelExpanded = false;
		allowChange = true;
		firstPanelExpandDone = false;
		
		currentTab = tab.Data;
		currentTabName = TabPanels [(int)currentTab].name;

		// Every page is parked at x -10000 with its y and z kept, then ShowTab brings the Data
		// page in.
		foreach ( GameObject g in TabPanels) {
			Debug.Log (g.name);
			g.transform.localPosition = new Vector3 ( -10000f , g.transform.localPosition.y , g.transform.localPosition.z);
		}
		ShowTab ( currentTab );
	}
	
	void OnPanelExpand () {
		
		// FirstPanelExpandDone is broadcast once, on the first expand from either path.
		if ( firstPanelExpandDone == false ) {
			firstPanelExpandDone = true;
			Messenger.Broadcast ( "FirstPanelExpandDone");
		}
		
		// Nothing happens if the panel is already expanded, so a repeated request starts no second
		// animation.
		if ( PanelExpanded == false ) {
			allowChange = false;
			StartCoroutine (ExpandPanel ());	
		}
	}
	
	void OnPanelRetract () {
		
		if ( PanelExpanded ) {
			allowChange = false;
			StartCoroutine ( RetractPanel ());
		}
	}
	
	/// <summary>
	/// The broadcast waits 0.3 seconds, so it follows the immediate one sent by RefreshCurrentTab.
	/// </summary>
	IEnumerator RefreshHierarchy () {
		yield return new WaitForSeconds ( 0.3f );
		Messenger.Broadcast ( "HierarchyTabActive");
	}

	IEnumerator RefreshData () {
		yield return new WaitForSeconds ( 0.3f );
		Messenger.Broadcast ( "DataTabActive");
	}

	void OnClickHandler (GameObject go) {
		
		// Clicks are dropped while a slide is running.
		if ( allowChange) {
			
			switch (  ProcessName (go.name) ) {
		
			case "Hierarchy" : 
				HandleTab ( tab.Hierarchy );
				StartCoroutine ( RefreshHierarchy () );
				break;
			
			case "Data" : 
				HandleTab ( tab.Data );
				Debug.Log ( "Datas" );
				StartCoroutine ( RefreshData () );
				break; 
		
			case "Settings" : 
				HandleTab ( tab.Settings );
				break;
		
			case "Help" : 
				HandleTab ( tab.Help );
				break;

			case "About" : 
				HandleTab ( tab.About );
				break;

			default: break;
			}
		}
	}	
	
	void HandleTab ( tab t ) {
		// When the panel is open, clicking the current tab closes it and clicking another tab
		// switches to that tab. When the panel is closed, the tab is shown and the panel opens.
		if ( PanelExpanded == true ) {
			if ( currentTab == t )
				TogglePanel ();
			else
				ShowTab ( t );
			
		} else {
			ShowTab ( t );
			TogglePanel ();
		}
	}
	
	void ShowTab (tab t ) {
		
		HideTab ( currentTab );
		
		// The previous page is hidden first. The new page gets y and z of 0.
		TabPanels [(int) t].transform.localPosition = new Vector3 ( 384f, 0, 0); 
		
		currentTab = t;		
		RefreshCurrentTab ( currentTab );
	}
	
	void HideTab ( tab t ) {

		TabPanels [(int) t].transform.localPosition = new Vector3 ( -10000f, 0, 0); 
	}
		
	void TogglePanel () {
		
		allowChange = false;
		
		if ( firstPanelExpandDone == false ) {
			firstPanelExpandDone = true;
			Messenger.Broadcast ( "FirstPanelExpandDone");
		}
		
		if ( PanelExpanded ) {
			StartCoroutine ( RetractPanel());
		} else {
			StartCoroutine ( ExpandPanel ());
		}
	}
	
	IEnumerator ExpandPanel () {
		Messenger.Broadcast ("PanelExpanded");
		Panel.animation.Play (  "TabSlideOut");
		TabButtons.animation.Play ( "TabSlideOut");
		// Only Panel's animation is waited on, and the TabButtons animation is assumed to end with
		// it.
		while (Panel.animation.isPlaying ) {
			yield return null;
		}
		PanelExpanded = true;
		allowChange = true;
		
		// The current tab's broadcast is sent again once the panel is fully open.
		RefreshCurrentTab ( currentTab );
	}
	
	IEnumerator RetractPanel () {
		Messenger.Broadcast ("PanelRetracted");
		Panel.animation.Play (  "TabSlideIn");
		TabButtons.animation.Play ( "TabSlideIn");
		while (Panel.animation.isPlaying ) {
			yield return null;
		}
		PanelExpanded = false;	
		allowChange = true;
	}
	
	string ProcessName ( string name ) {
		string [] n = name.Split ( separator [0] );
		// Returns the segment after the first $. A name with no $ throws IndexOutOfRangeException.
		return n[1];
	}
	
	public UIAtlas atlas;
	
	/// <summary>
	/// Chooses the message by the page's GameObject name, so only pages named Hierarchy or Data
	/// send a broadcast.
	/// </summary>
	void RefreshCurrentTab ( tab t ) {
		
		string tabname = TabPanels [(int) t].name;
		
		switch ( tabname ) {
			
		case "Hierarchy" :
			Messenger.Broadcast ( "HierarchyTabActive");
			break;
		
		case "Data" :
			Messenger.Broadcast ( "DataTabActive");
			break;
		
		case "Settings" :
			break;
		
		case "Help" :
			break;
		
		case "About" :
			break;
		}
		
	}
	private static Dictionary<string , int> ex;
	private static Dictionary<string , int> ey;	
}
