/*
 * Shows the selected object's name followed by the hovered object's name in one label, rebuilding
 * the text from two cached strings whenever either changes. The selection comes from
 * "ObjectNameChange" and is cleared by "GenderChange". The hover comes from "HighlightObject" and
 * "HighlightChange" and is cleared when the latter passes null. "ResetObjects" blanks the label
 * without touching the cached strings, so the next event brings both back.
 */
using UnityEngine;

public class ObjectNameControl : MonoBehaviour {

	/// <summary>
	/// Both start null; C# string concatenation treats null as empty, so the label shows only what
	/// has been set.
	/// </summary>
	string selection, hover;

	public UILabel objectName;
	public bool visible;

	private void OnEnable() {
		Messenger<GameObject>.AddListener("HighlightObject", OnObjectHighlight);
		Messenger<GameObject, GameObject>.AddListener("HighlightChange", OnHighlightChange);
		Messenger<GameObject>.AddListener("ObjectNameChange", OnObjectNameChange);
		Messenger.AddListener("ResetObjects", OnObjectsReset);
		Messenger.AddListener("GenderChange", OnGenderChange);
	}
	
	private void OnDisable() {
		Messenger<GameObject>.RemoveListener("HighlightObject", OnObjectHighlight);
		Messenger<GameObject, GameObject>.RemoveListener("HighlightChange", OnHighlightChange);
		Messenger<GameObject>.RemoveListener("ObjectNameChange", OnObjectNameChange);
		Messenger.RemoveListener("ResetObjects", OnObjectsReset);	
		Messenger.RemoveListener("GenderChange", OnGenderChange);
	}

	void Start()
	{

		// Desktop builds and three named mobile builds move the label to local x = 70; other
		// mobile builds keep the scene position.
		if (!GAME.GetBuildType().IsMobile()) {
			Vector3 v = gameObject.transform.localPosition;
			v.x = 70f;
			gameObject.transform.localPosition = v;
		}
		else if (GAME.GetBuildType().GetBuildName() == "iOSProSkeletal" ||
		         GAME.GetBuildType().GetBuildName() == "iOSProMuscular" || 
		         GAME.GetBuildType().GetBuildName() == "AndroidOLPCLite") {
			Vector3 v = gameObject.transform.localPosition;
			v.x = 70f;
			gameObject.transform.localPosition = v;
		}
	}

	private void OnObjectsReset() {
		objectName.text = string.Empty;
	}

	// The selected part goes with the old body, so its name does not reappear.
	private void OnGenderChange() {
		// The label is not rewritten here, so the old text stays until the next name or hover
		// event.
		selection = string.Empty;
	}

	private void OnObjectNameChange(GameObject go) {
		selection = go.name;
		objectName.text = selection + hover;
	}

	private void OnObjectHighlight(GameObject go) {
		// The hover name is wrapped in NGUI colour markup closed by "[-]", with a backslash before
		// it. A selection "A" and a hover "B" therefore show as A\B, with B in the markup colour.
		hover = "[fcff00]\\" + go.name + "[-]";
		objectName.text = selection + hover;
	}

	private void OnHighlightChange(GameObject a, GameObject b) {

		if (a != null) {
			hover = "[fcff00]\\" + a.name + "[-]";
			objectName.text = selection + hover;
		}
		else {
			hover = string.Empty;
			objectName.text = selection + hover;
		}

	}

	private void OnShowObjectNameControl() {
	}

	private void OnHideObjectNameControl() {
	}

}
