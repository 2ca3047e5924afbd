/*
 * Places a background cell on alternating non-empty cells of the grid.
 */
using UnityEngine;
public class GridsBGManage : gribMap
{
	public override void CreateGrids()
	{
		bool flag = false;
		for (int i = 0; i < rowNum; i++)
		{
			for (int j = 0; j < colNum; j++)
			{
				if (levelData[i, j] != 0 && flag)
				{
					GameObject cell = Object.Instantiate(GridPb) as GameObject;
					cell.transform.parent = base.transform;
					cell.transform.localPosition = new Vector3(initPos.x + (float)j * gribWide, initPos.y - (float)i * gribLongth, initPos.z + gribZ);
					cell.name = "gribBG_" + i;
				}
				// The flag is not reset at each row, so with 7 columns the pattern shifts by one
				// per row. Row 0 uses columns 1, 3 and 5, and row 1 uses columns 0, 2, 4 and 6,
				// giving a checkerboard.
				flag = !flag;
			}
		}
	}
}
