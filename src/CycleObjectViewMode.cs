/*
 * Each click moves the view mode on from Normal to Region to Isolate and back to Normal, using a
 * state machine that starts in the normal view. The states' begin methods write viewState and the
 * icon sprite.
 */
using UnityEngine;

public class CycleObjectViewMode : MonoBehaviour {
	
	public enum ViewState {
		Normal,
		Region,
		Isolate
	}
	
	SKStateMachine<CycleObjectViewMode> _machine;
	
	public ViewState viewState;
	public UISprite icon; 

	void Start () {
		_machine = new SKStateMachine<CycleObjectViewMode>( this, new StateNormalView() );
	}
	
	void OnClick () {
		
		Debug.Log ( "previous viewState: " + viewState.ToString () );
		
		// The next state is chosen from viewState, which only the three view states' begin methods
		// set.
		if ( viewState == ViewState.Normal ) {
			_machine.changeState<StateRegionView>();
		} else if ( viewState == ViewState.Region ) {
			_machine.changeState<StateIsolateView>();
		} else if ( viewState == ViewState.Isolate ) {
			_machine.changeState<StateNormalView>();
		}
		
		Debug.Log (" current viewState: " + viewState.ToString() );
	}

	void Update () {
		_machine.update( Time.deltaTime );
	}
}
