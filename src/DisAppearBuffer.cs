using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of cleared tiles waiting to fall in again, and the spawn point of each column.
/// </summary>
public class DisAppearBuffer
{
	/// <summary>
	/// Spawn point of each column: the centre of the column's top cell. New tiles start a whole
	/// number of cells above it and show as they fall past its upper edge.
	/// </summary>
	public Vector3[] initPosArr;

	private List<GameObject> buffer = new List<GameObject>();

	/// <summary>
	/// Cells are square, gribLongth on a side, so the same size places the columns. A column's top
	/// cell is its first row with positive level data; an empty column uses row 0.
	/// </summary>
	public DisAppearBuffer(int[,] levelData, Vector3 initPos, float gribLongth)
	{
		int rowNum = levelData.GetLength(0);
		int colNum = levelData.GetLength(1);
		initPosArr = new Vector3[colNum];
		for (int col = 0; col < colNum; col++)
		{
			int top = 0;
			for (int row = rowNum - 1; row >= 0; row--)
			{
				if (levelData[row, col] > 0)
				{
					top = row;
				}
			}
			initPosArr[col] = new Vector3(initPos.x + col * gribLongth, initPos.y - top * gribLongth, initPos.z);
		}
	}

	/// <summary>
	/// Puts a cleared tile in the pool. A tile already waiting there is not added twice.
	/// </summary>
	public void Put(GameObject obj)
	{
		if (!buffer.Contains(obj))
		{
			buffer.Add(obj);
		}
	}

	/// <summary>
	/// Takes the tile that has waited longest, or null when the pool is empty.
	/// </summary>
	public GameObject Get()
	{
		if (buffer.Count == 0)
		{
			return null;
		}
		GameObject obj = buffer[0];
		buffer.RemoveAt(0);
		return obj;
	}
}
