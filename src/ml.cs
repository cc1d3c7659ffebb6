/// <summary>
/// A state of StateMachine.
/// </summary>
public interface ml
{
	/// <summary>The state is added to the machine.</summary>
	void xz();

	/// <summary>The state is removed from the machine.</summary>
	void ya();

	/// <summary>The state is pushed and becomes current.</summary>
	void OnStateEnter();

	/// <summary>Every frame while the state is current.</summary>
	void yb();

	/// <summary>The state is popped.</summary>
	void yd();

	/// <summary>Another state is pushed over this one.</summary>
	void ye();

	/// <summary>The state is back on top.</summary>
	void yf();
}
