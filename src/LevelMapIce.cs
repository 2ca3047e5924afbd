using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ice of every level with an ice goal: 'I' marks a tile frozen when the level starts, as many as
/// the goal asks for, from the top row down. Some later levels also freeze a share of the tiles
/// that fall in.
/// </summary>
public static class LevelMapIce
{
	/// <summary>
	/// The frozen cells as (row, col), in the row-major order SpriteManage scans the board in.
	/// </summary>
	public static Vector2[] CreateLeveMap_IcePos(int levelNum)
	{
		switch (levelNum)
		{
		case 27:
		case 31:
		case 96:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				"IIIIII.",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 28:
		case 29:
		case 40:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				"II.....",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 30:
			return CreateIcePos(
				"IIIIII.",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 32:
		case 77:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 39:
		case 41:
		case 76:
			return CreateIcePos(
				"IIIIIII",
				"III....",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 45:
		case 95:
			return CreateIcePos(
				".IIIII.",
				"IIIIIII",
				"IIIIIII",
				"IIIIII.",
				".......",
				".......",
				".......",
				".......");
		case 47:
			return CreateIcePos(
				"IIIIIII",
				"IIIII..",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 57:
		case 59:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				"I......",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 58:
		case 97:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				"IIIIIII",
				"IIIIIII",
				"II.....",
				".......",
				".......",
				".......");
		case 63:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				"IIIIIII",
				"IIII...",
				".......",
				".......",
				".......",
				".......");
		case 65:
			return CreateIcePos(
				".IIIII.",
				"IIIIIII",
				"III....",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 75:
			return CreateIcePos(
				".IIIII.",
				"IIIII..",
				".......",
				".......",
				".......",
				".......",
				".......",
				".......");
		case 83:
			return CreateIcePos(
				"IIIIIII",
				"IIIIIII",
				"IIIIIII",
				"III....",
				".......",
				".......",
				".......",
				".......");
		case 85:
			return CreateIcePos(
				".IIIII.",
				"IIIIIII",
				"IIIIIII",
				"IIIIIII",
				"I......",
				".......",
				".......",
				".......");
		default:
			return new Vector2[0];
		}
	}

	/// <summary>
	/// Percent of the new tiles that fall in frozen.
	/// </summary>
	public static int CreateLeveMap_IceProb(int levelNum)
	{
		switch (levelNum)
		{
		case 40:
		case 41:
		case 45:
		case 47:
		case 57:
		case 58:
		case 59:
		case 63:
		case 65:
		case 75:
		case 76:
		case 77:
		case 83:
		case 85:
		case 95:
		case 96:
		case 97:
			return 10;
		default:
			return 0;
		}
	}

	private static Vector2[] CreateIcePos(params string[] rows)
	{
		List<Vector2> list = new List<Vector2>();
		for (int r = 0; r < GridsManage.rowNum; r++)
		{
			for (int c = 0; c < GridsManage.colNum; c++)
			{
				if (rows[r][c] == 'I')
				{
					list.Add(new Vector2(r, c));
				}
			}
		}
		return list.ToArray();
	}
}
