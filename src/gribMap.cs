using UnityEngine;

/// <summary>
/// Base of every board layer. GridsManage hands each layer its map, position, size, depth and
/// level in Awake; Start then builds the layer through CreateGrids.
/// </summary>
public class gribMap : MonoBehaviour
{
	// One copy of this prefab is made for each cell the layer draws.
	public GameObject GridPb;

	public int rowNum;

	public int colNum;

	public int[,] levelData;

	protected Vector3 initPos;

	protected float gribWide;

	protected float gribLongth;

	protected float gribZ;

	protected int levelIndex;

	public void SetLevelData(int[,] levelData)
	{
		this.levelData = levelData;
	}

	public void SetInitPos(Vector3 initPos)
	{
		this.initPos = initPos;
	}

	public void SetGridsNum(int rowNum, int colNum)
	{
		this.rowNum = rowNum;
		this.colNum = colNum;
	}

	public void SetGribSize(float gribWide, float gribLongth)
	{
		this.gribWide = gribWide;
		this.gribLongth = gribLongth;
	}

	public void SetGridZ(float gribZ)
	{
		this.gribZ = gribZ;
	}

	public void SetLevelIndex(int levelIndex)
	{
		this.levelIndex = levelIndex;
	}

	public virtual void Start()
	{
		CreateGrids();
	}

	// A layer with nothing to draw per cell, such as the night layer, keeps this empty body.
	public virtual void CreateGrids()
	{
	}
}
