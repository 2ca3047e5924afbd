using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tiles standing on the board, one slot per cell. A slot is empty while its tile is cleared
/// or falling to another cell.
/// </summary>
public class AppearBuffer
{
	private GameObject[,] buffer;

	private int row;

	private int col;

	public int Row
	{
		get { return row; }
	}

	public int Col
	{
		get { return col; }
	}

	public AppearBuffer(int row, int col)
	{
		this.row = row;
		this.col = col;
		buffer = new GameObject[row, col];
	}

	public GameObject GetObj(int row, int col)
	{
		return IsHave(row, col);
	}

	/// <summary>
	/// The tile in the cell, or null when the cell is empty or lies outside the board, so callers
	/// may look at the neighbours of an edge cell.
	/// </summary>
	public GameObject IsHave(int row, int col)
	{
		if (row < 0 || row >= this.row || col < 0 || col >= this.col)
		{
			return null;
		}
		return buffer[row, col];
	}

	public void Add(int row, int col, GameObject obj)
	{
		buffer[row, col] = obj;
	}

	public void Remove(int row, int col)
	{
		buffer[row, col] = null;
	}

	public void RemoteAll()
	{
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < col; j++)
			{
				buffer[i, j] = null;
			}
		}
	}

	/// <summary>
	/// Finds three tiles that one drag could link: the same kind, each free to be lined, each next
	/// to the one before in any of the eight directions, and no rope between them. Only tile cells
	/// of levelData count. Returns null when the board offers no such line.
	/// </summary>
	public List<GameObject> ThreeList(int[,] levelData)
	{
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < col; j++)
			{
				VTSprite first = LineableAt(levelData, i, j);
				if (first == null)
				{
					continue;
				}
				List<GameObject> list = FindLine(levelData, first, first.Type);
				if (list != null)
				{
					return list;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Called when the board offers no line: the kinds of the free tiles are shuffled among them
	/// until a line appears. If shuffling cannot make one (too few tiles of any kind), three linked
	/// free tiles are given the kind of the first.
	/// </summary>
	public void ResetMapForNoThree(int[,] levelData)
	{
		List<VTSprite> freeList = new List<VTSprite>();
		List<LevelMapType> typeList = new List<LevelMapType>();
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < col; j++)
			{
				VTSprite vs = LineableAt(levelData, i, j);
				if (vs != null)
				{
					freeList.Add(vs);
					typeList.Add(vs.Type);
				}
			}
		}
		for (int times = 0; times < 20; times++)
		{
			for (int i = typeList.Count - 1; i > 0; i--)
			{
				int k = Random.Range(0, i + 1);
				LevelMapType temp = typeList[i];
				typeList[i] = typeList[k];
				typeList[k] = temp;
			}
			for (int i = 0; i < freeList.Count; i++)
			{
				freeList[i].ChangeType(typeList[i], false);
			}
			if (ThreeList(levelData) != null)
			{
				return;
			}
		}
		for (int i = 0; i < freeList.Count; i++)
		{
			List<GameObject> list = FindLine(levelData, freeList[i], LevelMapType.NULL);
			if (list != null)
			{
				for (int k = 1; k < list.Count; k++)
				{
					list[k].GetComponent<VTSprite>().ChangeType(freeList[i].Type, false);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Swaps the tiles of two cells, in this buffer, in their own row and column, and on screen.
	/// </summary>
	public void ExchangeObj(int rowFir, int colFir, int rowSec, int colSec)
	{
		GameObject objFir = buffer[rowFir, colFir];
		GameObject objSec = buffer[rowSec, colSec];
		buffer[rowFir, colFir] = objSec;
		buffer[rowSec, colSec] = objFir;
		Vector3 posFir = objFir.transform.position;
		objFir.transform.position = objSec.transform.position;
		objSec.transform.position = posFir;
		objFir.GetComponent<VTSprite>().SetIndex(rowSec, colSec);
		objSec.GetComponent<VTSprite>().SetIndex(rowFir, colFir);
	}

	// The tile in a tile cell that can start or join a line, else null.
	private VTSprite LineableAt(int[,] levelData, int row, int col)
	{
		GameObject obj = IsHave(row, col);
		if (obj == null || levelData[row, col] <= 0 || levelData[row, col] >= 100)
		{
			return null;
		}
		VTSprite vs = obj.GetComponent<VTSprite>();
		if (!vs.isCanLined())
		{
			return null;
		}
		return vs;
	}

	// A line of three starting at first whose other two tiles are of the given kind; with
	// LevelMapType.NULL any free tiles do.
	private List<GameObject> FindLine(int[,] levelData, VTSprite first, LevelMapType type)
	{
		for (int i = 0; i < 8; i++)
		{
			VTSprite second = Neighbour(levelData, first, i, type);
			if (second == null)
			{
				continue;
			}
			for (int k = 0; k < 8; k++)
			{
				VTSprite third = Neighbour(levelData, second, k, type);
				if (third != null && third != first)
				{
					return new List<GameObject> { first.gameObject, second.gameObject, third.gameObject };
				}
			}
		}
		return null;
	}

	private static readonly int[] dRow = new int[8] { -1, -1, -1, 0, 0, 1, 1, 1 };

	private static readonly int[] dCol = new int[8] { -1, 0, 1, -1, 1, -1, 0, 1 };

	private VTSprite Neighbour(int[,] levelData, VTSprite from, int dir, LevelMapType type)
	{
		int nowRow = from.Row + dRow[dir];
		int nowCol = from.Col + dCol[dir];
		VTSprite vs = LineableAt(levelData, nowRow, nowCol);
		if (vs == null || (type != LevelMapType.NULL && vs.Type != type))
		{
			return null;
		}
		if (!RopeManage.Instance.IsConect(nowRow, nowCol, from.Row, from.Col))
		{
			return null;
		}
		return vs;
	}
}
