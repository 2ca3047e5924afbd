using UnityEngine;

/// <summary>
/// The back image of the board: one cell image behind every cell that is part of the level, so
/// holes (level data 0) show the scene behind.
/// </summary>
public class BackImageManage : gribMap
{
	public override void CreateGrids()
	{
		for (int i = 0; i < rowNum; i++)
		{
			for (int j = 0; j < colNum; j++)
			{
				if (levelData[i, j] != 0)
				{
					GameObject cell = Object.Instantiate(GridPb) as GameObject;
					cell.transform.parent = base.transform;
					cell.transform.localPosition = new Vector3(initPos.x + (float)j * gribWide, initPos.y - (float)i * gribLongth, initPos.z + gribZ);
					cell.name = "backImage_" + i + "_" + j;
				}
			}
		}
	}
}
