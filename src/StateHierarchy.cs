using UnityEngine;

/// <summary>
/// State with empty begin, update and end hooks for the SystemsControl state machine.
/// </summary>
public class StateHierarchy : SKState<SystemsControl>
{
	// Use this for initialization
	public override void begin()
	{
	}

	// Update is called once per frame
	public override void update(float deltaTime)
	{
	}

	// clean up things (if necessary)
	public override void end()
	{
	}
}
