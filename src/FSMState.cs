/// <summary>
/// One state of a FiniteStateMachine: entered, executed each Update, then exited when the machine changes state.
/// </summary>
public abstract class FSMState<T>
{
	public abstract void Enter(T owner);

	public abstract void Execute(T owner);

	public abstract void Exit(T owner);
}
