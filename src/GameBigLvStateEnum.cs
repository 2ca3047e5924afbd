/// <summary>
/// The medal saved for a big level. Later values are better; a level keeps its best one.
/// </summary>
public enum GameBigLvStateEnum
{
	LOCK,
	NONE,
	COPPER,
	SILVER,
	GOLD,
}
