using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hills of the gas levels. A hill takes a board cell of its own, which holds no tile and which
/// nothing falls through. After each cleared line one hill, picked at random, blows gas onto a
/// random Normal tile (Hill.CreateGas); once the gassed tiles reach the level's limit EffectManage
/// turns them to stone, and HillManage shows those stones and breaks them again.
/// </summary>
public class HillManage : MonoBehaviour
{
	/// <summary>
	/// Level-data value of a hill cell. Like every value above 100 it is no tile, and
	/// SpriteManage's fall stops at it.
	/// </summary>
	public const int hillCell = 105;

	public GameObject hillPb;
	public GameObject stonePb;

	private List<Hill> hillList = new List<Hill>();
	private List<GameObject> stoneList = new List<GameObject>();

	private static HillManage inst;

	private HillManage()
	{
		inst = this;
	}

	public static HillManage Instance
	{
		get { return inst; }
	}

	/// <summary>
	/// Runs before the tiles are made, so no tile is made on a hill.
	/// </summary>
	public void SetLevelMapDataByHillMapData(int levelIndex, int[,] levelData)
	{
		Vector2[] arr = LevelMapGas.CreateHillPos(levelIndex);
		for (int i = 0; i < arr.Length; i++)
		{
			levelData[(int)arr[i].x, (int)arr[i].y] = hillCell;
		}
	}

	public void CreateHill(int levelIndex, int[,] levelData)
	{
		for (int row = 0; row < levelData.GetLength(0); row++)
		{
			for (int col = 0; col < levelData.GetLength(1); col++)
			{
				if (levelData[row, col] == hillCell)
				{
					GameObject obj = Instantiate(hillPb) as GameObject;
					obj.transform.parent = transform;
					obj.transform.position = GridsManage.Instance.GetMapPos(row, col);
					obj.name = "hill_" + row.ToString() + "_" + col.ToString();
					hillList.Add(obj.GetComponent<Hill>());
				}
			}
		}
		if (hillList.Count > 0)
		{
			EffectManage.Instance.CreateGasEffect();
			EffectManage.Instance.CreateStoneBrokenEffect();
		}
	}

	/// <summary>
	/// Does nothing on a level without hills, or when no tile can take gas.
	/// </summary>
	public void CreateGas()
	{
		if (hillList.Count == 0)
		{
			return;
		}
		List<GameObject> normalList = new List<GameObject>();
		for (int row = 0; row < SpriteManage.Instance.rowNum; row++)
		{
			for (int col = 0; col < SpriteManage.Instance.colNum; col++)
			{
				GameObject obj = SpriteManage.Instance.appearBuffer.GetObj(row, col);
				if (obj != null && obj.GetComponent<VTSprite>().CurrentState == VTSprite.VTState.Normal)
				{
					normalList.Add(obj);
				}
			}
		}
		if (normalList.Count == 0)
		{
			return;
		}
		hillList[Random.Range(0, hillList.Count)].CreateGas(normalList[Random.Range(0, normalList.Count)]);
	}

	/// <summary>
	/// Covers the gassed tile at pos with a stone.
	/// </summary>
	public void PlayStone(Vector3 pos)
	{
		GameObject stone = null;
		for (int i = 0; i < stoneList.Count; i++)
		{
			if (!stoneList[i].activeSelf)
			{
				stone = stoneList[i];
				break;
			}
		}
		if (stone == null)
		{
			stone = Instantiate(stonePb) as GameObject;
			stone.transform.parent = transform;
			stoneList.Add(stone);
		}
		stone.SetActive(true);
		stone.transform.position = new Vector3(pos.x, pos.y, pos.z - 1f);
		TeachManage.Instance.DisplayTeach87();
	}

	/// <summary>
	/// Breaks the stone on the tile at pos; a stone tile cannot move, so it is where PlayStone put
	/// it.
	/// </summary>
	public void StopStone(Vector3 pos)
	{
		for (int i = 0; i < stoneList.Count; i++)
		{
			Vector3 stonePos = stoneList[i].transform.position;
			if (stoneList[i].activeSelf && Mathf.Approximately(stonePos.x, pos.x) && Mathf.Approximately(stonePos.y, pos.y))
			{
				stoneList[i].SetActive(false);
				EffectManage.Instance.PlayStoneBrokenFastEffect(pos);
				break;
			}
		}
	}
}
