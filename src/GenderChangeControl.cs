/*
 * A click broadcasts "GenderChange", which makes GenderSelectorControl unload all systems and show
 * the selector.
 */
using UnityEngine;

public class GenderChangeControl : MonoBehaviour {

	private void OnClick(){
		Messenger.Broadcast("GenderChange");
	}
}
