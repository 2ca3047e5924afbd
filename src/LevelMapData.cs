/// <summary>
/// The tile layer of every level: 8 rows of 7 cells, row 0 at the top. Cell codes: '#' a random
/// tile (100, filled when the level starts), 'S' a stone, '1' to '8' a fixed tile of that kind
/// (the LevelMapType value). Levels 1 to 8 are fixed boards laid out for their tutorials, used
/// while that level's tutorial is pending; once it is done (LevelMapTarget then gives the normal
/// goals, and SpriteManage picks the kinds) their tiles are random and their stones stay. The
/// later boards carry as many stones as their goals ask for, in the bottom rows. Each call
/// returns a new array, since the board changes it while it is played.
/// </summary>
public static class LevelMapData
{
	public static int[,] CreateSpriteLevelMap(int levelNum)
	{
		int[,] map = CreateLevelMap(levelNum);
		if (levelNum >= 1 && levelNum <= 8 && !CommonMethods.IsFrontEightTeachLevel())
		{
			for (int r = 0; r < GridsManage.rowNum; r++)
				for (int c = 0; c < GridsManage.colNum; c++)
					if (map[r, c] != (int)LevelMapType.Stone) map[r, c] = 100;
		}
		return map;
	}

	private static int[,] CreateLevelMap(int levelNum)
	{
		switch (levelNum)
		{
		case 1:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"1231231",
				"2322312",
				"3123123",
				"1221231",
				"2311112");
		case 2:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"1231231",
				"2312312",
				"3111113",
				"1231231",
				"2312312");
		case 3:
		case 4:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"1231231",
				"1312311",
				"3123113",
				"1211131",
				"2311312");
		case 5:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"1231231",
				"2312312",
				"3123123",
				"S23S23S",
				"SSSSSSS");
		case 6:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"1231231",
				"2312312",
				"3131313",
				"S31313S",
				"SS222SS");
		case 7:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"1231231",
				"2312312",
				"3131131",
				"1313132",
				"SS221SS");
		case 8:
			return CreateMap(
				"1231231",
				"2312312",
				"3123123",
				"3132312",
				"2223123",
				"2221312",
				"3332131",
				"111SSSS");
		case 9:
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"S#S#S#S");
		case 10:
		case 27:
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"SSSSS#S",
				"SSSSSSS");
		case 11:
		case 82:
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"SSSSS#S");
		case 13:
		case 43:
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"SSS#S#S");
		case 28:
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"S#S####",
				"SSSSSSS",
				"SSSSSSS");
		case 62:
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"S#S#S##");
		default:
			// Levels with no stones, and those outside the table such as the activity level, play a
			// full board of random tiles.
			return CreateMap(
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######",
				"#######");
		}
	}

	private static int[,] CreateMap(params string[] rows)
	{
		int[,] map = new int[GridsManage.rowNum, GridsManage.colNum];
		for (int r = 0; r < GridsManage.rowNum; r++)
		{
			for (int c = 0; c < GridsManage.colNum; c++)
			{
				char cell = rows[r][c];
				if (cell == '#')
				{
					map[r, c] = 100;
				}
				else if (cell == 'S')
				{
					map[r, c] = (int)LevelMapType.Stone;
				}
				else
				{
					map[r, c] = cell - '0';
				}
			}
		}
		return map;
	}
}
