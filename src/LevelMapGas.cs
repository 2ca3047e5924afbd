using UnityEngine;

/// <summary>
/// Gas of the hill levels: where the hills stand, and how many gassed tiles set into solid gas.
/// </summary>
public static class LevelMapGas
{
	/// <summary>
	/// Hill cells as (row, col). The hill levels keep their two top corners for hills; new tiles
	/// fall past them into the rows below.
	/// </summary>
	public static Vector2[] CreateHillPos(int levelNum)
	{
		switch (levelNum)
		{
		case 15:
		case 25:
		case 35:
		case 45:
		case 55:
		case 65:
		case 75:
		case 85:
		case 95:
			return new Vector2[] { new Vector2(0, 0), new Vector2(0, 6) };
		default:
			return new Vector2[0];
		}
	}

	/// <summary>
	/// Once this many tiles are gassed at the same time, they all set into solid gas.
	/// </summary>
	public static int MaxNumToStone(int levelNum)
	{
		return 5;
	}
}
