using UnityEngine;

/// <summary>
/// Mud layer: a mud patch lies under the tile of every cell with positive level data. Clearing
/// that tile, or hitting the empty cell, removes the patch and shows any treasure box buried there.
/// </summary>
public class MudManage : gribMap
{
	public GameObject[,] mudMap;

	private static MudManage inst;

	public static MudManage Instance
	{
		get { return inst; }
	}

	private MudManage()
	{
		inst = this;
	}

	/// <summary>
	/// Boxes are buried only in mud, so once the patches exist the box layer places its boxes on
	/// them.
	/// </summary>
	public override void CreateGrids()
	{
		mudMap = new GameObject[rowNum, colNum];
		bool isHaveMud = false;
		for (int r = 0; r < rowNum; r++)
		{
			for (int c = 0; c < colNum; c++)
			{
				if (levelData[r, c] > 0)
				{
					GameObject mud = Object.Instantiate(GridPb) as GameObject;
					mud.transform.parent = transform;
					mud.transform.localPosition = new Vector3(initPos.x + c * gribWide, initPos.y - r * gribLongth, initPos.z + gribZ);
					mud.name = "mud_" + r + "_" + c;
					mudMap[r, c] = mud;
					isHaveMud = true;
				}
			}
		}
		if (isHaveMud)
		{
			EffectManage.Instance.CreateMudEffect();
			GridsManage.Instance.boxManage.CreateBox();
		}
	}

	public void RemoveMud(int row, int col)
	{
		if (row < 0 || row >= rowNum || col < 0 || col >= colNum)
		{
			return;
		}
		GameObject mud = mudMap[row, col];
		if (mud != null && mud.activeSelf)
		{
			mud.SetActive(false);
			EffectManage.Instance.PlayMud02BrokenEffect(mud.transform.position);
			BoxManage.Instance.DisplayBox(row, col);
		}
	}
}
