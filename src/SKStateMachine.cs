using UnityEngine;

/// <summary>
/// Runs one SKState&lt;T&gt; at a time for its context. Each state gets the machine through
/// setMachine before begin, so it reaches the context as _machine.context.
/// </summary>
public sealed class SKStateMachine<T>
{
	public T context;
	
	private SKState<T> _currentState;
	
	
	public SKStateMachine( T context, SKState<T> initialState )
	{
		this.context = context;
		
		_currentState = initialState;
		_currentState.setMachine( this );
		_currentState.begin();
	}
	
	
	/// <summary>
	/// The state reasons first (it may change state), then the current state updates.
	/// </summary>
	public void update( float deltaTime )
	{
		_currentState.reason();
		_currentState.update( deltaTime );
	}
	
	
	/// <summary>
	/// Ends the current state, then begins a new R.
	/// </summary>
	public void changeState<R>() where R : SKState<T>, new()
	{
		_currentState.end();
		
		_currentState = new R();
		_currentState.setMachine( this );
		_currentState.begin();
	}
}
