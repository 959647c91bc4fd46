using UnityEngine;

public class FiniteStateMachine<T>{

	// The owner of this State machine
    private T Owner;

    // Current state of the state machine
	private FSMState<T> CurrentState;

    // Previous state of the state machine
	private FSMState<T> PreviousState;

    // Global state of the state machine
	private FSMState<T> GlobalState;
	
	/// <summary>
	/// Not a MonoBehaviour, so nothing invokes this Awake automatically; fields start null anyway.
	/// </summary>
	public void Awake(){
    	CurrentState = null;
    	PreviousState = null;
		GlobalState = null;
	}

    // Initialise the state machin with the owner registered and starting state
	public void Configure(T owner, FSMState<T> InitialState){
		// Owner must be set before ChangeState, because Enter receives it.
		Owner = owner;
		ChangeState(InitialState);
	}
	
	// This needs to be called by the mono updatefunction to excute the statemachine
	public void Update()
	{
	    // If a global state exists, excute it
	    if (GlobalState!=null)
	    {
	        // The global state executes before the current state each tick.
	        GlobalState.Execute(Owner);
	    }
	
	    // Same for the current state
	    if (CurrentState!=null)
	    {
	        CurrentState.Execute(Owner);
	    }
	}
	
	// Ability to change the state machine state
	public void ChangeState(FSMState<T> NewState)
	{
	    // Keep a record of the previous state
	    PreviousState = CurrentState;
	
	    // Call the exit method of the existing state
	    if (CurrentState!=null)
	    {
	        // Exit runs on the old state before Enter runs on the new one; passing null just exits
	        // the old state.
	        CurrentState.Exit(Owner);
	    }
	
	    // Change the state
	    CurrentState = NewState;
	
	    // Call the entry method of the new state
	    if (CurrentState!=null)
	    {
	        CurrentState.Enter(Owner);
	    }
	}
	
	// Set the state that executes before the current one on every update
	public void SetGlobalState(FSMState<T> NewState)
	{
	    GlobalState = NewState;
	}
	
	// Revert into the previous state 
	public void RevertToPreviousState()
	{
	    if (PreviousState!=null)
	    {
	        // PreviousState becomes the state being left, so calling this twice swaps back and
	        // forth.
	        ChangeState(PreviousState);
	    }
	}

}
