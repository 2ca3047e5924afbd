/// <summary>
/// The rope layer of the levels that have ropes, in RopeManage's codes: 1 left, 2 top, 3 right and
/// 4 bottom edge of the cell. Other levels get an empty map.
/// </summary>
public static class LevelMapRope
{
	public static int[,] CreateRopeMap(int levelNum)
	{
		switch (levelNum)
		{
		case 33:
		case 38:
		case 43:
		case 48:
		case 53:
		case 58:
		case 63:
		case 68:
		case 73:
		case 78:
		case 83:
		case 88:
		case 93:
		case 98:
			return CreateMap(
				".......",
				"..3....",
				"..3....",
				"..3.44.",
				"..3....",
				".......",
				".......",
				".......");
		default:
			return new int[GridsManage.rowNum, GridsManage.colNum];
		}
	}

	private static int[,] CreateMap(params string[] rows)
	{
		int[,] map = new int[GridsManage.rowNum, GridsManage.colNum];
		for (int r = 0; r < GridsManage.rowNum; r++)
		{
			for (int c = 0; c < GridsManage.colNum; c++)
			{
				if (rows[r][c] != '.')
				{
					map[r, c] = rows[r][c] - '0';
				}
			}
		}
		return map;
	}
}
