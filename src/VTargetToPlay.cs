/// <summary>
/// One vegetable goal of the level being played: the kind and how many to clear.
/// </summary>
public class VTargetToPlay
{
	public LevelMapType type;

	public int deletNum;
}
