/*
 * Main menu controller. Start syncs three PlayerPrefs keys with their widgets. If a key exists,
 * the widget takes the stored value; otherwise the widget's scene default is stored. OnEnable
 * wires the buttons. Options, Scores and Help rotate the main panel away and their own panel in,
 * recording it so Back can reverse the move. Popup and checkbox changes are written straight to
 * PlayerPrefs, and submitting the name input stores a new player name and shows a message.
 */
using UnityEngine;

public class GUIControl : MonoBehaviour {

/// <summary>
/// Set by the Options, Scores and Help callbacks and read by BackButtonCallBack. It stays null
/// until one of them has run.
/// </summary>
private GameObject currentActivePanel;

public GameObject MainPanel;
public GameObject StartButton;
public GameObject OptionsButton;
public GameObject ScoresButton;
public GameObject HelpButton;

public GameObject OptionsPanel;
public GameObject DifficultyPopUpList;
public GameObject GraphicsPopUpList;
public GameObject SoundsCheckbox;
public GameObject OptionsBackButton;

public GameObject ScoresPanel;
public GameObject ScoresBackButton;

public GameObject HelpPanel;
public GameObject HelpBackButton;

public GameObject InputControl;

public GameObject InfoMessageButton;
public MessageControl InfoMessageControl;

// Use this for initialization
void Start () {
	
	// Set default Graphics Quality Label
	if (PlayerPrefs.HasKey("Graphics Quality")) {
		// On first launch the else branch writes the popup's scene default, so every later launch
		// takes this branch.
		GraphicsPopUpList.GetComponent<UIPopupList>().selection = PlayerPrefs.GetString("Graphics Quality");
	}else {
		PlayerPrefs.SetString("Graphics Quality", GraphicsPopUpList.GetComponent<UIPopupList>().selection);
	}	

	// Set defailt Difficulty label
	if (PlayerPrefs.HasKey("Difficulty Level")) {
		DifficultyPopUpList.GetComponent<UIPopupList>().selection = PlayerPrefs.GetString("Difficulty Level");
	}else {
		PlayerPrefs.SetString("Difficulty Level", DifficultyPopUpList.GetComponent<UIPopupList>().selection);
	}	
	
	// Set default Sounds checkBox
	if (PlayerPrefs.HasKey("Sounds Enabled")) {
		// The flag is stored as bool.ToString() output, "True" or "False". ToLower makes "True"
		// match "true"; any other stored string unchecks the box.
		if (PlayerPrefs.GetString("Sounds Enabled").ToLower()=="true") {
			SoundsCheckbox.GetComponent<UICheckbox>().isChecked = true;
		}else {
			SoundsCheckbox.GetComponent<UICheckbox>().isChecked = false;
		}
	}else {
		PlayerPrefs.SetString("Sounds Enabled", SoundsCheckbox.GetComponent<UICheckbox>().isChecked.ToString());
	}

}

#region EVENT_HANDLERS

private void OnEnable () {
		UIEventListener.Get(StartButton).onClick += this.StartButtonCallBack;
		UIEventListener.Get(OptionsButton).onClick += this.OptionsButtonCallBack;
		UIEventListener.Get(ScoresButton).onClick += this.ScoresButtonCallBack;
		UIEventListener.Get(HelpButton).onClick += this.HelpButtonCallBack;

		UIEventListener.Get(OptionsBackButton).onClick += this.BackButtonCallBack;
		UIEventListener.Get(ScoresBackButton).onClick += this.BackButtonCallBack;
		UIEventListener.Get(HelpBackButton).onClick += this.BackButtonCallBack;

		UIEventListener.Get(InputControl).onSubmit += this.OnInputControlSubmit;	

		// Both popups share OnSelect, which tells them apart by GameObject name.
		UIEventListener.Get(DifficultyPopUpList).onSelect += this.OnSelect;
		UIEventListener.Get(GraphicsPopUpList).onSelect += this.OnSelect;
		UIEventListener.Get(SoundsCheckbox).onClick += this.SoundCheckBoxHandler;

		UIEventListener.Get(InfoMessageButton).onClick += this.OnInfoMessageButtonClick;
}



/// <summary>
/// Writes the checkbox's current state as "True" or "False", whichever branch runs.
/// </summary>
private void SoundCheckBoxHandler(GameObject go) {
	Debug.Log("activated: "+go.GetComponent<UICheckbox>().isChecked);
	if (PlayerPrefs.HasKey("Sounds Enabled")) {
		PlayerPrefs.SetString("Sounds Enabled", go.GetComponent<UICheckbox>().isChecked.ToString());
	}else {
		PlayerPrefs.SetString("Sounds Enabled", go.GetComponent<UICheckbox>().isChecked.ToString());
	}
}

private void OnSelect (GameObject go, bool selected) {
	
	// Saves only on deselection, when selected is false. Objects named anything other than
	// "Graphics" or "Difficulty" are ignored, so renaming either popup stops its value being
	// saved.
	if (!selected) {
		if (go.name == "Graphics") {
			PlayerPrefs.SetString("Graphics Quality", go.GetComponent<UIPopupList>().selection);
		}else if (go.name == "Difficulty") {
			PlayerPrefs.SetString("Difficulty Level", go.GetComponent<UIPopupList>().selection);
		}
	}

}

private void OnInfoMessageButtonClick (GameObject go) {
	// The button's parent object must carry a MessageControl.
	go.transform.parent.gameObject.GetComponent<MessageControl>().Hide();
}

private void OnInputControlSubmit(GameObject go) {
	// Nothing happens if the submitted text equals the current name. For example, with "Ann"
	// stored, submitting "Ann" does nothing, while "Bo" is saved, read back into
	// PlayerControl.Name and shown as "Name change to: Bo".
	if (PlayerControl.Name != go.GetComponent<UIInput>().text) {
		PlayerPrefs.SetString("Player Name", go.GetComponent<UIInput>().text);
		PlayerControl.Name = PlayerPrefs.GetString("Player Name");
					
		InfoMessageControl.GetComponent<MessageControl>().Message.text = "Name change to: " + PlayerControl.Name;
		InfoMessageControl.GetComponent<MessageControl>().Show();
	}
}


private void StartButtonCallBack (GameObject go){

}

private void OptionsButtonCallBack (GameObject go){
	// Animations play on each panel's parent, so those parents need legacy Animation components
	// with "MenuRotateHide" and "MenuRotateShow" clips.
	MainPanel.transform.parent.animation.Play("MenuRotateHide");
	OptionsPanel.transform.parent.animation.Play("MenuRotateShow");
	currentActivePanel = OptionsPanel;
}

private void ScoresButtonCallBack (GameObject go){
	MainPanel.transform.parent.animation.Play("MenuRotateHide");
	ScoresPanel.transform.parent.animation.Play("MenuRotateShow");
	currentActivePanel = ScoresPanel;
}

private void HelpButtonCallBack (GameObject go){
	MainPanel.transform.parent.animation.Play("MenuRotateHide");
	HelpPanel.transform.parent.animation.Play("MenuRotateShow");
	currentActivePanel = HelpPanel;
}

/// <summary>
/// Reverses whichever panel was opened last. If no panel has been opened yet, currentActivePanel is
/// still null.
/// </summary>
private void BackButtonCallBack (GameObject go) {
	MainPanel.transform.parent.animation.Play("MenuRotateShow");
	currentActivePanel.transform.parent.animation.Play("MenuRotateHide");
}

#endregion

}
