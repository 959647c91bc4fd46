/*
 * When the popup selection changes, logs it and sets DB.Language for "English" or "Serbian"; any
 * other selection leaves the language unchanged.
 */
using UnityEngine;

public class LanguagePopUpListControl : MonoBehaviour {

	public UIPopupList languageList;

	private void OnSelectionChange() {
		
		Debug.Log(languageList.selection);
		
		if (languageList.selection == "English") {
			DB.Language = DB.gameLanguage.English;
		}
		if (languageList.selection == "Serbian") {
			DB.Language = DB.gameLanguage.Serbian;
		}
	}

}
