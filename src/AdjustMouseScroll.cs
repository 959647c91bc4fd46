/*
 * On enable, slows the linked draggable panel's scroll wheel to 0.01 on builds whose type asks for
 * it.
 */
using UnityEngine;

public class AdjustMouseScroll : MonoBehaviour {

	public GameObject draggablePanel;

	void OnEnable()
	{
		
		if(GAME.GetBuildType().IsMouseScrollCorrectionNeded())
		{
			draggablePanel.GetComponent<UIDraggablePanel>().scrollWheelFactor = 0.01f;
		}
	}

}
