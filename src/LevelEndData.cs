/// <summary>
/// How a level ends: its kind and the moves or seconds it allows.
/// </summary>
public class LevelEndData
{
	public LevelEndType type;

	public int num;
}
