/*
 * Entering this state sets the view to Isolate and the icon to IsolateState. Its update and end do
 * nothing.
 */
using UnityEngine;

public class StateIsolateView : SKState<CycleObjectViewMode> {
	
	public override void begin () {
		_machine.context.viewState = CycleObjectViewMode.ViewState.Isolate;
		_machine.context.icon.spriteName = "IsolateState";
	}
	
	public override void update( float deltaTime ) {
	}
	
	public override void end () {
	}
}
