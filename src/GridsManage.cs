/*
 * Sets up the 8×7 board. Awake reads the level index, precomputes the world centre of every cell
 * from posAnchor, and loads the sprite, mud and rope maps. It then configures each layer manager
 * with its data, origin, cell size and z depth. The class also converts between positions and
 * cells and keeps the top occupied row of each column.
 */
using UnityEngine;
public class GridsManage : MonoBehaviour
{
	public struct RowAnCol
	{
		public int row;

		public int col;
	}

	public const int rowNum = 8;

	public const int colNum = 7;

	public SpriteManage SpriteManage;

	public BackImageManage BackImageManage;

	public GridsBGManage GridsBGManage;

	public BoundLightManage boundLightManage;

	public MudManage mudManage;

	public RopeManage ropeManage;

	public BoxManage boxManage;

	public StoneManage stoneManage;

	public NightManage nightManage;

	public Transform posAnchor;

	public float ScaleOffsetY;

	private static GridsManage inst;

	/// <summary>
	/// Cells are 85 units wide and 85 units tall.
	/// </summary>
	private float gridWide = 85f;

	private float gridLongth = 85f;

	public int levelIndex = 1;

	/// <summary>
	/// Each entry holds the smallest row index with positive data in that column, or -1 if the
	/// column has none.
	/// </summary>
	public int[] leveMapTop = new int[7];

	private Vector3[,] levelMapPos = new Vector3[8, 7];

	public static GridsManage Instance => inst;

	public LevelType CurrentLevelType { get; set; }

	public float GridWide => gridWide;

	public float GridLongth => gridLongth;

	private GridsManage()
	{
		inst = this;
	}

	private void Awake()
	{
		levelIndex = GameDate.bigLevelIndex;
		CurrentLevelType = LevelTypeMap.CreateLevelType(levelIndex);
		CreateLevelMapPos();
		int[,] array = LevelMapData.CreateSpriteLevelMap(levelIndex);
		InitMapData(SpriteManage, array, 0f);
		CreateLevelTopForVerts(array);
		InitMapData(boundLightManage, array, 20f);
		int[,] levelData = LevelMapMud.CreateMudMap(levelIndex);
		InitMapData(mudManage, levelData, 10f);
		InitMapData(BackImageManage, array, 20f);
		InitMapData(GridsBGManage, array, 40f);
		int[,] levelData2 = LevelMapRope.CreateRopeMap(levelIndex);
		InitMapData(ropeManage, levelData2, -1f);
		InitMapData(boxManage, array, 15f);
		InitMapData(stoneManage, array, 0f);
		// The night layer is only set up on Night levels.
		if (CurrentLevelType == LevelType.Night)
		{
			InitMapData(nightManage, array, -10f);
		}
	}

	private void CreateLevelMapPos()
	{
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				// Columns advance along +x and rows advance downward. For example, row 2 lies 170
				// units below row 0.
				levelMapPos[i, j] = new Vector3(posAnchor.position.x + ((float)j * gridWide), posAnchor.position.y + ScaleOffsetY - (float)i * gridLongth, 0f);
			}
		}
	}

	public int GetTopByLevel(int col)
	{
		return leveMapTop[col];
	}

	private void CreateLevelTopForVerts(int[,] levelData)
	{
		for (int i = 0; i < 7; i++)
		{
			leveMapTop[i] = -1;
			// The loop scans from row 7 up to row 0 and overwrites on each hit, so the smallest
			// row wins. Positive rows 2 and 5 give 2.
			for (int num = 7; num > -1; num--)
			{
				if (levelData[num, i] > 0)
				{
					leveMapTop[i] = num;
				}
			}
		}
	}

	public Vector3 GetMapPos(int row, int col)
	{
		if (row >= 0 && row < 8 && col >= 0 && col < 7)
		{
			return levelMapPos[row, col];
		}
		// Out-of-range input returns Vector3.zero rather than an error.
		return Vector3.zero;
	}

	public RowAnCol GetRowAnColByPos(Vector3 pos)
	{
		RowAnCol result = default(RowAnCol);
		result.row = -1;
		result.col = -1;
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				// A position matches a cell when it is within half a cell on both axes. The last
				// match in the scan is kept, and (-1, -1) is returned if nothing matches.
				if (Mathf.Abs(pos.x - levelMapPos[i, j].x) < gridWide * 0.5f && Mathf.Abs(pos.y - levelMapPos[i, j].y) < gridLongth * 0.5f)
				{
					result.row = i;
					result.col = j;
				}
			}
		}
		return result;
	}

	public bool IsPosInLeveDatalGrid(Vector3 pos)
	{
		RowAnCol rowAnColByPos = GetRowAnColByPos(pos);
		if (rowAnColByPos.row == -1 || rowAnColByPos.col == -1)
		{
			return false;
		}
		// This uses SpriteManage's level data, so a cell that is empty in the sprite map counts as
		// outside the grid.
		if (global::SpriteManage.Instance.levelData[rowAnColByPos.row, rowAnColByPos.col] == 0)
		{
			return false;
		}
		return true;
	}

	private void InitMapData(gribMap map, int[,] levelData, float z)
	{
		map.SetLevelData(levelData);
		Vector3 initPos = new Vector3(posAnchor.position.x, posAnchor.position.y + ScaleOffsetY, posAnchor.position.z);
		map.SetInitPos(initPos);
		map.SetGridsNum(8, 7);
		map.SetGribSize(gridWide, gridLongth);
		map.SetGridZ(z);
		map.SetLevelIndex(levelIndex);
	}
}
