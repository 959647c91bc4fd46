/*
 * Entering this state sets the view to Normal and the icon to NormalState. Its update and end do
 * nothing.
 */
using UnityEngine;

public class StateNormalView : SKState<CycleObjectViewMode> {
	
	public override void begin () {
		_machine.context.viewState = CycleObjectViewMode.ViewState.Normal;
		_machine.context.icon.spriteName = "NormalState";
	}
	
	public override void update( float deltaTime ) {

	}
	
	public override void end () {
	
	}
}
