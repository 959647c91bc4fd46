using UnityEngine;

//T being the entity type that the state holds 
public abstract class FSMState<T> {
	/// <summary>
	/// Called once, with the owner, when the state becomes current.
	/// </summary>
	public abstract void Enter(T entity);

	public abstract void Execute(T entity);

	public abstract void Exit(T entity);
}
