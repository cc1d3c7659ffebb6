/// <summary>
/// A state of StateMachine.
/// </summary>
public interface IState
{
	/// <summary>The state is added to the machine.</summary>
	void OnStateAdd();

	/// <summary>The state is removed from the machine.</summary>
	void OnStateRemove();

	/// <summary>The state is pushed and becomes current.</summary>
	void OnStateEnter();

	/// <summary>Every frame while the state is current.</summary>
	void OnStateUpdate();

	/// <summary>The state is popped.</summary>
	void OnStateExit();

	/// <summary>Another state is pushed over this one.</summary>
	void OnStatePause();

	/// <summary>The state is back on top.</summary>
	void OnStateResume();
}
