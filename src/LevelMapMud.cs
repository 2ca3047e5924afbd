/// <summary>
/// The mud layer of every level: 'M' marks a mud patch under the tile of that cell. Levels with
/// box piece goals bury their treasure boxes in the mud, so they have a few more patches than
/// boxes, in a row the stones leave free. Levels without mud get an empty map.
/// </summary>
public static class LevelMapMud
{
	public static int[,] CreateMudMap(int levelNum)
	{
		switch (levelNum)
		{
		case 6:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				"..MMM..",
				"..MMM..");
		case 8:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				"MMM....",
				".......");
		case 11:
		case 13:
		case 62:
		case 82:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				"MMMM.M.",
				".......");
		case 14:
		case 25:
		case 32:
		case 42:
		case 45:
		case 47:
		case 50:
		case 51:
		case 52:
		case 53:
		case 54:
		case 55:
		case 59:
		case 60:
		case 61:
		case 64:
		case 65:
		case 70:
		case 71:
		case 72:
		case 73:
		case 74:
		case 80:
		case 84:
		case 85:
		case 90:
		case 91:
		case 93:
		case 100:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				"MMMM.M.");
		case 17:
		case 18:
		case 19:
		case 24:
		case 26:
		case 29:
		case 31:
		case 33:
		case 34:
		case 35:
		case 36:
		case 38:
		case 40:
		case 41:
		case 44:
		case 46:
		case 49:
		case 56:
		case 58:
		case 63:
		case 67:
		case 68:
		case 76:
		case 77:
		case 78:
		case 81:
		case 83:
		case 87:
		case 88:
		case 96:
		case 97:
		case 98:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				"MM.M.M.");
		case 20:
		case 69:
		case 79:
		case 89:
		case 92:
		case 94:
		case 99:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				"MMMMMM.");
		case 23:
		case 37:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".M.M.M.");
		case 43:
			return CreateMap(
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".M.M.M.",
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
				if (rows[r][c] == 'M')
				{
					map[r, c] = 1;
				}
			}
		}
		return map;
	}
}
