/// <summary>
/// Gas on the hill levels: once this many tiles are gassed at the same time, they all set into
/// solid gas.
/// </summary>
public static class LevelMapGas
{
	public static int MaxNumToStone(int levelNum)
	{
		return 5;
	}
}
