/*
 * On build types that need it, flips the sign of this object's draggable panel scroll wheel factor
 * and scales it to 0.02.
 */
using UnityEngine;

public class DragPanelScrollFix : MonoBehaviour {
    
	void Start () 
  {
    if (GAME.GetBuildType().IsMouseScrollCorrectionNeded())
    {
      UIDraggablePanel dragPanel = gameObject.GetComponent<UIDraggablePanel>();
      // Without a draggable panel on this object, nothing changes.
      if(dragPanel!=null)
        dragPanel.scrollWheelFactor = 0.02f * - 1;
    }
	}	
	
}
