/*
 * Drives the side panel's tab buttons. Each button's name carries a key after a '$', and a click
 * maps that key to a state of an SKStateMachine. When that tab is already current, the click
 * instead slides the panel in or out by animation. Messages show, hide or reset the panel and show
 * or hide the button strip, and a DB language switch relabels the buttons with translated keys.
 * ActivateTab marks a tab's button in black and DeactivateTab restores the colour from the colour
 * scheme.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SidepanelButtonsControl : MonoBehaviour {
	
	public Color defaultColor;
	
	/// <summary>
	/// The button list is filled in the inspector, and every entry gets OnClick in OnEnable.
	/// </summary>
	[SerializeField]
	public List<GameObject> sidepanelButtonList = new List<GameObject>();
	[SerializeField]
	public List<GameObject> sidepanelTabList = new List<GameObject>();
	
	public GameObject Sidepanel;
    public GameObject SidepanelButtonsContainer;
	/// <summary>
	/// Becomes true only after the show animation finishes, and false after the hide animation
	/// finishes.
	/// </summary>
	public bool SidepanelExpanded = false;
	public TabState tabState;
    public enum TabState { Idle, Hierarchy, Data, Help, Settings, About };

    /// <summary>
    /// Only its first character is used, as the split character in ProcessName.
    /// </summary>
    private string separator = "$";
	private SKStateMachine<SidepanelButtonsControl> _machine;
	
	void OnEnable() {
        //Events
        Messenger<bool>.AddListener("ActivateSidepanelButtons", OnSidepanelButtonsActivate);
        Messenger.AddListener("ResetObjects", OnReset);
        Messenger.AddListener("ShowSidepanel", OnShowSidepanel);
        Messenger.AddListener("HideSidepanel", OnHideSidepanel);
		//Listeners
		foreach(GameObject go in sidepanelButtonList) {
			// These handlers are removed in OnDisable, so each enable cycle attaches OnClick once
			// per button.
			UIEventListener.Get(go).onClick += OnClick;
		}
        DB.LanguageSwitch += OnLanguageChange;
	}
	
	void OnDisable() {
        //Events
        Messenger<bool>.RemoveListener("ActivateSidepanelButtons", OnSidepanelButtonsActivate);
        Messenger.RemoveListener("ResetObjects", OnReset);
        Messenger.RemoveListener("ShowSidepanel", OnShowSidepanel);
        Messenger.RemoveListener("HideSidepanel", OnHideSidepanel);
		//Listeners
		foreach(GameObject go in sidepanelButtonList) {
			// Buttons already destroyed compare equal to null in Unity and are skipped.
			if(go != null)
				UIEventListener.Get(go).onClick -= OnClick;
		}
        DB.LanguageSwitch -= OnLanguageChange;
	}

    private void OnLanguageChange() {
        for (int i = 0; i < sidepanelButtonList.Count; i++) {
            Debug.Log("name: " + sidepanelButtonList[i].name);
            // Each button needs a UILabel child. A button named "02$DATA" is labelled with the
            // translation of "DATA".
            sidepanelButtonList[i].GetComponentInChildren<UILabel>().text = DB.TranslateInterface(ProcessName(sidepanelButtonList[i].name));
        }
    }

	void Start () {
		// Without a gender selector the buttons show at once; otherwise they stay as they are
		// until an "ActivateSidepanelButtons" message arrives.
		if(!GAME.IsGenderSelectorAvailable()) {
			OnSidepanelButtonsActivate(true);
		}
		_machine = new SKStateMachine<SidepanelButtonsControl>(this, new StateIdleSidepanel());
	}
	
	void OnReset() {
		OnHideSidepanel();
	}
	
	private void OnClick(GameObject go) {
		// Every case follows one pattern: the current tab's button toggles the panel, and any
		// other tab's button changes state. Keys with no case are ignored.
		switch (ProcessName(go.name)) {
		case "HIERARCHY":
			if(_machine.context.tabState == TabState.Hierarchy) {
				StartCoroutine(OnSidepanelToggle());
			}
			else {
				_machine.changeState<StateHierarchySidepanel>();
			}
			break;
		case "DATA":
			if(_machine.context.tabState == TabState.Data) {
				StartCoroutine(OnSidepanelToggle());
			}
			else {
				_machine.changeState<StateDataSidepanel>();
			}
			break;
		case "HELP":
			if(_machine.context.tabState == TabState.Help) {
				StartCoroutine(OnSidepanelToggle());
			}
			else {
				_machine.changeState<StateHelpSidepanel>();
			}
			break;
		case "SETTINGS":
			if(_machine.context.tabState == TabState.Settings) {
				StartCoroutine(OnSidepanelToggle());
			}
			else {
				_machine.changeState<StateSettingsSidepanel>();
			}
			break;
		case "ABOUT":
			if(_machine.context.tabState == TabState.About) {
				StartCoroutine(OnSidepanelToggle());
			}
			else {
				_machine.changeState<StateAboutSidepanel>();
			}
			break;
		}
	}
	
	public void ActivateTab(GameObject tab, GameObject tabButton) {
		if(tab != null)
	   		NGUITools.SetActive(tab,true);
		else
			Debug.LogError("Tab does not exist!");
		
		if(tabButton != null)
	   		tabButton.GetComponentInChildren<UISprite>().color = Color.black;
		else
			Debug.LogError("Tab button does not exist");
	}
	
	public void DeactivateTab(GameObject tab, GameObject tabButton) {
		if(tabButton != null) {
			UISprite sprite = tabButton.GetComponentInChildren<UISprite>();
			if(sprite != null)
   				sprite.color = ColorSchemeControl.GetButtonColor();
		}
		else 
			Debug.LogError("Tab button does not exist");
		// The tab is deactivated even when its button is missing.
		NGUITools.SetActive(tab,false);
	}
	
	private string ProcessName(string name) {
		// The name must contain the separator; "02$DATA" splits to {"02", "DATA"} and yields
		// "DATA".
		string[] substring = name.Split(separator[0]);
		return substring[1];
	}
	
	private IEnumerator OnSidepanelToggle() {
		// The flag flips only after the animation stops, polled once per frame. Hiding also
		// returns the machine to the idle state.
		if(SidepanelExpanded) {
			Sidepanel.animation.Play("HideSidepanel");
			while(Sidepanel.animation.isPlaying) {
				yield return null;
			}
			SidepanelExpanded = false;
			_machine.changeState<StateIdleSidepanel>();
		}
		else {
			Sidepanel.animation.Play("ShowSidepanel");
			while(Sidepanel.animation.isPlaying) {
				yield return null;
			}
			SidepanelExpanded = true;
		}
	}
	/// <summary>
	/// This guard and the one in OnHideSidepanel let show and hide toggle only from the opposite
	/// state.
	/// </summary>
	private void OnShowSidepanel() {
		if(!SidepanelExpanded) {
			StartCoroutine(OnSidepanelToggle());
		}
	}
	private void OnHideSidepanel() {
		if(SidepanelExpanded) {
			StartCoroutine(OnSidepanelToggle());
		}
	}
	/// <summary>
	/// True shows the button container and false hides it.
	/// </summary>
	private void OnSidepanelButtonsActivate(bool b) {
		NGUITools.SetActive(SidepanelButtonsContainer,b);
	}
}
