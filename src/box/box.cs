using UnityEngine;

// In a folder of its own: the compiler takes box.cs and the Box data class's Box.cs, side by side,
// for one file.
/// <summary>
/// One treasure box on the board, made by BoxManage from its Box data and shown once the mud over
/// it is gone. The seals come off one layer at a time (see BoxSealType). An open box gives up the
/// treasure piece it holds, if the level is looking for it, frees its cell for tiles and leaves the
/// board.
/// </summary>
public class box : MonoBehaviour
{
	public Box boxData;

	public GameObject lockObj;
	public GameObject chainObj;

	private int sealNum;
	private bool isGold;

	public void SetData()
	{
		isGold = boxData.boxType == BoxSealType.lock_level1;
		sealNum = isGold ? 2 : 1;
		lockObj.SetActive(true);
		chainObj.SetActive(isGold);
	}

	/// <summary>
	/// The edge light runs while the box is shown. It is not lit while the box is being made,
	/// before SetData.
	/// </summary>
	void OnEnable()
	{
		if (boxData == null)
		{
			return;
		}
		if (isGold)
		{
			EffectManage.Instance.PlayBoxEdgeGoldEffect(transform.position);
		}
		else
		{
			EffectManage.Instance.PlayBoxEdgeSliverEffect(transform.position);
		}
	}

	void OnDisable()
	{
		if (boxData == null || EffectManage.Instance == null)
		{
			return;
		}
		if (isGold)
		{
			EffectManage.Instance.StopBoxEdgeGoldEffect(transform.position);
		}
		else
		{
			EffectManage.Instance.StopBoxEdgeSliverEffect(transform.position);
		}
	}

	/// <summary>
	/// Takes one layer off and returns true, or returns false when nothing came off: the box is
	/// already open, or a line meets a gold box's chain. row and col are the box's cell.
	/// </summary>
	public bool RemoveSeal(int row, int col, bool isSkill)
	{
		if (sealNum <= 0)
		{
			return false;
		}
		if (isGold && sealNum == 2)
		{
			if (!isSkill)
			{
				return false;
			}
			chainObj.SetActive(false);
			EffectManage.Instance.PlayBoxChainGoldEffect(transform.position);
		}
		else
		{
			lockObj.SetActive(false);
			if (isGold)
			{
				EffectManage.Instance.PlayBoxLockGoldEffect(transform.position);
			}
			else
			{
				EffectManage.Instance.PlayBoxLockSliverEffect(transform.position);
			}
		}
		sealNum--;
		if (sealNum == 0)
		{
			Open(row, col);
		}
		return true;
	}

	/// <summary>
	/// The cell takes the hero's type, as a broken stone's does, so tiles fall into it again.
	/// </summary>
	void Open(int row, int col)
	{
		if (isGold)
		{
			EffectManage.Instance.PlayBoxOpenGoldEffect(transform.position);
		}
		else
		{
			EffectManage.Instance.PlayBoxOpenSliverEffect(transform.position);
		}
		if (TargetManage.Instance.CheckBoxPieceTarget(boxData.typeId) != null)
		{
			TargetManage.Instance.RemoveBoxPieceTarget(boxData.typeId);
		}
		SpriteManage.Instance.levelData[row, col] = (int)HeroManage.Instance.HeroType;
		BoxManage.Instance.DeleteBoxFromList(gameObject.GetInstanceID());
		gameObject.SetActive(false);
	}
}
