/// <summary>
/// One vegetable goal in the level table: how many to clear. The kind is chosen at play time.
/// </summary>
public class VTarget
{
	public int deletNum;
}
