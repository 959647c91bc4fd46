/*
 * Abstract state for SKStateMachine. A state reaches its machine through _machine, which
 * setMachine assigns.
 */
using UnityEngine;

public abstract class SKState<T>
{
	protected SKStateMachine<T> _machine;
	
	public abstract void begin();
	public abstract void update( float deltaTime );
	public abstract void end();
	
	
	public void setMachine( SKStateMachine<T> machine )
	{
		_machine = machine;
	}
	
	
	public virtual void reason()
	{}
}
