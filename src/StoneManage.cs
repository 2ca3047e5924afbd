/*
 * Builds and tracks the stone cells of a level grid. CreateGrids makes one GridPb copy for each
 * cell whose levelData is Stone and stores it in stonesMap, with null everywhere else. The
 * RemoveStone overloads find a stone by cell or by object and pass it to DeleteStoneFromMap. That
 * method rewrites the cell in SpriteManage's level data, plays a break effect, hides the object
 * and counts one Stone toward TargetManage's barrier goals. The static Instance points at the most
 * recently constructed component.
 */
using UnityEngine;
using System.Collections;

public class StoneManage : gribMap
{
	public GameObject [,] stonesMap;
	public bool isHaveStone;

	static StoneManage inst;

	StoneManage()
	{
		inst = this;
	}

	public static StoneManage Instance { get { return inst; } }

	public override void CreateGrids()
	{
		stonesMap = new GameObject[rowNum, colNum];

		for(int r=0; r<rowNum; r++)
		{
			for(int c=0; c<colNum; c++)
			{
				if(levelData[r, c] == (int)LevelMapType.Stone)
				{
					GameObject newGrid = Instantiate(GridPb) as GameObject;
					newGrid.transform.parent = transform;
					// Columns step right and rows step down from initPos; for r=1, c=2 the stone
					// sits at initPos.x + 2*gribWide, initPos.y - gribLongth.
					newGrid.transform.localPosition = new Vector3(initPos.x + c * gribWide, initPos.y - r * gribLongth, initPos.z + gribZ);
					newGrid.name = "stone_" + r.ToString() + "_" + c.ToString();
					stonesMap[r, c] = newGrid;
					isHaveStone = true;
				}
				else
				{
					stonesMap[r, c] = null;
				}
			}
		}

		if(isHaveStone)
		{
			EffectManage.Instance.CreateStoneBrokenEffect();
		}
	}

	public bool RemoveStone(int row, int col)
	{
		// Length is zero only when rowNum or colNum is zero.
		if(stonesMap.Length == 0)
		{
			return false;
		}

		if(row >= 0 && row < rowNum && col >= 0 && col < colNum)
		{
			if(SpriteManage.Instance.levelData[row, col] == (int)LevelMapType.Stone)
			{
				if(stonesMap[row, col] != null && stonesMap[row, col].activeSelf)
				{
					DeleteStoneFromMap(row, col);
					return true;
				}
			}
		}
		return false;
	}

	public void RemoveStone(GameObject obj, bool isFast = false)
	{
		for(int i=0; i<stonesMap.Length; i++)
		{
			int row = GridsManage.Instance.GetRowAnColByPos(obj.transform.position).row;
			int col = GridsManage.Instance.GetRowAnColByPos(obj.transform.position).col;
			if(stonesMap[row, col].activeSelf && stonesMap[row, col].GetInstanceID() == obj.GetInstanceID())
			{
				DeleteStoneFromMap(row, col, isFast);
				break;
			}
		}
	}

	void DeleteStoneFromMap(int row, int col, bool isFast = false)
	{
		// Overwriting the Stone value first makes a later row/col RemoveStone on this cell return
		// false, even while the 0.2 second hide is still pending.
		SpriteManage.Instance.levelData[row, col] = (int)HeroManage.Instance.HeroType;
		if(!isFast)
		{
			EffectManage.Instance.PlayStoneBrokenEffect(stonesMap[row, col].transform.position);
			StartCoroutine(DeleteStone(stonesMap[row, col]));
		}
		else
		{
			EffectManage.Instance.PlayStoneBrokenFastEffect(stonesMap[row, col].transform.position);
			stonesMap[row, col].SetActive(false);
		}
		TargetManage.Instance.RemoveBarrierTarget(LevelMapType.Stone, 1, GridsManage.Instance.GetMapPos(row, col));
	}

	IEnumerator DeleteStone(GameObject obj)
	{
		yield return new WaitForSeconds(0.2f);
		obj.SetActive(false);
	}
}
