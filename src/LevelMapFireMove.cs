using UnityEngine;

/// <summary>
/// The path, as (row, col) cells, that the torch sweeps on a night level before play starts: back
/// and forth over every other row from the top, so the whole board is shown once.
/// </summary>
public static class LevelMapFireMove
{
	public static Vector2[] CreateFireMovePath(int levelNum)
	{
		return new Vector2[]
		{
			new Vector2(0, 0), new Vector2(0, 6),
			new Vector2(2, 6), new Vector2(2, 0),
			new Vector2(4, 0), new Vector2(4, 6),
			new Vector2(6, 6), new Vector2(6, 0),
			new Vector2(7, 0), new Vector2(7, 6)
		};
	}
}
