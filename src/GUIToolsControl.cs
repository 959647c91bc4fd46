using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIToolsControl : MonoBehaviour {

/* INTERFACE OBJECTS */
public GameObject toggleButton;
public UISprite iconSprite;
public UIAtlas atlas;
public UIPanel panel;
public UIDraggablePanel dragPanel;
public GameObject toolsPanel;
public GameObject objectNameLabel;
public GameObject objectHoverNameLabel;

/* local variables */
private bool toggle = false;


#region EVENT_HANDLERS

	private void OnEnable () {
		Messenger.AddListener("ToolsToggle", new Callback(OnToolsToggle));
		Messenger.AddListener("HideTools", new Callback(OnToolsHide));

		UIEventListener.Get(toggleButton).onClick += this.ToggleMenu;
	}
	
	private void OnDisable () {
		Messenger.RemoveListener("ToolsToggle", new Callback(OnToolsToggle));
		Messenger.RemoveListener("HideTools", new Callback(OnToolsHide));

		UIEventListener.Get(toggleButton).onClick -= this.ToggleMenu;
	}


	private IEnumerator WaitForPositionReset (float s) {
		yield return new WaitForSeconds(s);
	}



	// toggle the tools panel
	private void OnToolsToggle()
	{
		if (toggle) {
			toolsPanel.transform.parent.animation.Play("ToolsIn");
			// Deactivation waits in the coroutine until the slide-in animation has finished.
			StartCoroutine(Hide());
			iconSprite.spriteName = "test_slideout";
		}else {
			// The panel must be active before it can be seen animating out, and a hide still
			// waiting for the slide-in must not switch it off.
			StopAllCoroutines();
			NGUITools.SetActive(toolsPanel, true);
			toolsPanel.transform.parent.animation.Play("ToolsOut");
			iconSprite.spriteName = "test_slidein";
		}

		toggle = !toggle;
	}

	// hide the tools panel if it is shown
	private void OnToolsHide()
	{
		// Does nothing when the panel is already in, so it is safe to broadcast at any time.
		if (toggle) {
			toolsPanel.transform.parent.animation.Play("ToolsIn");
			StartCoroutine(Hide());
			iconSprite.spriteName = "test_slideout";
			toggle = false;
		}

	}


	// handle clicking of tools buttons
	private void ToggleMenu(GameObject go)
	{
		if (toggle) {
			toolsPanel.transform.parent.animation.Play("ToolsIn");

			StartCoroutine(Hide());
			// The icon shows the action the next click will perform.
			iconSprite.spriteName = "test_slideout";
		}else {
			StopAllCoroutines();
			NGUITools.SetActive(toolsPanel, true);
			toolsPanel.transform.parent.animation.Play("ToolsOut");
			

			iconSprite.spriteName = "test_slidein";
		}

		toggle = !toggle;

	}

	private IEnumerator Hide () {
		// Polls each frame; isPlaying covers any clip on the parent, not only ToolsIn.
		while (toolsPanel.transform.parent.animation.isPlaying) {
			yield return null;
		}
		NGUITools.SetActive(toolsPanel, false);
	}

#endregion
}
