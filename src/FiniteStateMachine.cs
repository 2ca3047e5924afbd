/// <summary>
/// Holds an owner and one current state. ChageState calls Exit on the old state and then Enter on
/// the new one, skipping nulls. Update runs Execute once per call.
/// </summary>
public class FiniteStateMachine<T>
{
	private T owner;

	private FSMState<T> currentState;

	public FiniteStateMachine()
	{
		currentState = null;
	}

	public void Configure(T owner, FSMState<T> initialState)
	{
		this.owner = owner;
		ChageState(initialState);
	}

	public void Update()
	{
		if (currentState != null)
		{
			currentState.Execute(owner);
		}
	}

	public void ChageState(FSMState<T> newState)
	{
		if (currentState != null)
		{
			currentState.Exit(owner);
		}
		currentState = newState;
		if (currentState != null)
		{
			currentState.Enter(owner);
		}
	}
}
