/*
 * Checks the order in which FiniteStateMachine and SKStateMachine call their states' callbacks.
 * Each test state appends "<state>.<callback>" to the owner's log, and each test compares the
 * whole log with the expected sequence.
 */
using System.Collections.Generic;
using Xunit;

// J32: the two generic state machines, driven through small states of the test's own.
public class StateMachineTests
{
	/// <summary>
	/// Owner is the context shared by all states; log records every callback in the order it ran.
	/// </summary>
	class Owner
	{
		public List<string> log = new List<string>();
	}

	class Walk : FSMState<Owner>
	{
		public override void Enter(Owner o) { o.log.Add("Walk.Enter"); }
		public override void Execute(Owner o) { o.log.Add("Walk.Execute"); }
		public override void Exit(Owner o) { o.log.Add("Walk.Exit"); }
	}

	class Run : FSMState<Owner>
	{
		public override void Enter(Owner o) { o.log.Add("Run.Enter"); }
		public override void Execute(Owner o) { o.log.Add("Run.Execute"); }
		public override void Exit(Owner o) { o.log.Add("Run.Exit"); }
	}

	/// <summary>
	/// Global logs only Execute, so its Enter and Exit leave no trace in the log.
	/// </summary>
	class Global : FSMState<Owner>
	{
		public override void Enter(Owner o) { }
		public override void Execute(Owner o) { o.log.Add("Global.Execute"); }
		public override void Exit(Owner o) { }
	}

	[Fact]
	public void FiniteStateMachineRunsGlobalThenCurrentAndRevertsToPrevious()
	{
		var owner = new Owner();
		var fsm = new FiniteStateMachine<Owner>();
		// Configure enters Walk at once. Each Update runs the global state's Execute before the
		// current state's. ChangeState exits the old state before entering the new one, and
		// RevertToPreviousState returns to Walk through the same exit and enter.
		fsm.Configure(owner, new Walk());
		fsm.SetGlobalState(new Global());
		fsm.Update();
		fsm.ChangeState(new Run());
		fsm.Update();
		fsm.RevertToPreviousState();
		fsm.Update();

		Assert.Equal(new[] {
			"Walk.Enter",
			"Global.Execute", "Walk.Execute",
			"Walk.Exit", "Run.Enter",
			"Global.Execute", "Run.Execute",
			"Run.Exit", "Walk.Enter",
			"Global.Execute", "Walk.Execute" }, owner.log);
	}

	class Idle : SKState<Owner>
	{
		public override void begin() { _machine.context.log.Add("Idle.begin"); }
		public override void reason() { _machine.context.log.Add("Idle.reason"); }
		/// <summary>
		/// deltaTime is logged in hundredths, so 0.5 becomes 50 and 0.25 becomes 25.
		/// </summary>
		public override void update(float deltaTime) { _machine.context.log.Add("Idle.update " + (int)(deltaTime * 100)); }
		public override void end() { _machine.context.log.Add("Idle.end"); }
	}

	class Busy : SKState<Owner>
	{
		public override void begin() { _machine.context.log.Add("Busy.begin"); }
		// Reasoning may move the machine on; the state it moves to then updates.
		public override void reason() { _machine.changeState<Idle>(); }
		public override void update(float deltaTime) { _machine.context.log.Add("Busy.update"); }
		public override void end() { _machine.context.log.Add("Busy.end"); }
	}

	[Fact]
	public void SKStateMachineBeginsReasonsUpdatesAndChangesState()
	{
		var owner = new Owner();
		// Constructing the machine begins Idle, and update calls reason before update on the
		// current state. changeState<Busy> ends Idle and begins Busy; Busy's reason switches back
		// to Idle, so the next update reaches Idle and Busy.update never appears.
		var machine = new SKStateMachine<Owner>(owner, new Idle());
		machine.update(0.5f);
		machine.changeState<Busy>();
		machine.update(0.25f);

		Assert.Same(owner, machine.context);
		Assert.Equal(new[] {
			"Idle.begin",
			"Idle.reason", "Idle.update 50",
			"Idle.end", "Busy.begin",
			"Busy.end", "Idle.begin", "Idle.update 25" }, owner.log);
	}
}
