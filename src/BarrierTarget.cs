/// <summary>
/// One barrier goal: how many of an obstacle (LevelMapType.Ice or LevelMapType.Stone) to break.
/// </summary>
public class BarrierTarget
{
	public LevelMapType type;

	public int deletNum;
}
