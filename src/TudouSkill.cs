using UnityEngine;

/// <summary>
/// Potato skill: the potato slams down on its column. 5–7 links clear 2 cells above and 2 below
/// the chain's end cell, 8 or more the whole column; the ten-link second attack clears the end
/// cell's whole row. The hero skill drops a potato down the touched column, which clears each
/// cell it passes (tudouHeroSkill).
/// </summary>
public class TudouSkill : VSkillBase
{
	public TudouSkill()
	{
	}

	public override void InitType()
	{
		type = LevelMapType.Tudou;
	}

	/// <summary>
	/// index counts only the cells kept, upper cells first.
	/// </summary>
	public override void FiveLinksSelectedBoard(int row, int col)
	{
		SetColumnTouchPan(row, col, 2);
	}

	public override void EightLinksSelectedBoard(int row, int col)
	{
		SetColumnTouchPan(row, col, SpriteManage.Instance.rowNum);
	}

	void SetColumnTouchPan(int row, int col, int num)
	{
		int index = 0;
		SpriteManage.Instance.touchPanRow = row;
		SpriteManage.Instance.touchPanCol = col;
		SpriteManage.Instance.RemoveTouchPan(false);

		for (int i = 1; i <= num; i++)
		{
			if (SpriteManage.Instance.IsInLevelData(row - i, col))
			{
				SpriteManage.Instance.SetOneTouchPan(row - i, col, index++);
			}
		}
		for (int i = 1; i <= num; i++)
		{
			if (SpriteManage.Instance.IsInLevelData(row + i, col))
			{
				SpriteManage.Instance.SetOneTouchPan(row + i, col, index++);
			}
		}
	}

	/// <summary>
	/// The down wave rides on the potato until RemoveLast at 0.5 s, which is also when the column
	/// clears; tiles fall at 1.5 s.
	/// </summary>
	public override void ReadyLinksSkill()
	{
		PlaySkillAnimation();
		PlaySkillAnimationSound();
		GameObject obj = SpriteManage.Instance.appearBuffer.IsHave(endRow, endCol);
		if (obj != null)
		{
			EffectManage.Instance.PlayDownWave(obj.transform);
		}
		Invoke("RemoveLast", 0.5f);
		Invoke("LinksSkill", 0.5f);
		Invoke("StartDown", 1.5f);
	}

	/// <summary>
	/// The wave is handed back before the potato is cleared and parked off the board.
	/// </summary>
	public override void RemoveLast()
	{
		EffectManage.Instance.StopDownWave();
		base.RemoveLast();
		EffectManage.Instance.PlayHitGround(GridsManage.Instance.GetMapPos(endRow, endCol));
	}

	public override void LinksSkill()
	{
		if (linkedNum >= 5 && linkedNum < 8)
		{
			Remove(2);
		}
		if (linkedNum >= 8)
		{
			Remove(SpriteManage.Instance.rowNum);
			if (linkedNum >= 10)
			{
				// Stays set until PlaySkillSecondAttack resets it.
				SpriteManage.Instance.isTenSkill = true;
			}
		}
	}

	/// <summary>
	/// Clears up to num cells above and num below the end cell; the end cell is not included.
	/// </summary>
	void Remove(int num)
	{
		for (int i = 1; i <= num; i++)
		{
			if (IsIndexRight(endRow - i, endCol))
			{
				RemoveCell(endRow - i, endCol);
			}
			if (IsIndexRight(endRow + i, endCol))
			{
				RemoveCell(endRow + i, endCol);
			}
		}
	}

	/// <summary>
	/// Clears the end cell and its whole row, and schedules its own StartDown.
	/// </summary>
	public override void PlaySkillSecondAttack()
	{
		for (int c = 0; c < SpriteManage.Instance.colNum; c++)
		{
			if (IsIndexRight(endRow, c))
			{
				RemoveCell(endRow, c);
			}
		}
		EffectManage.Instance.PlayTudouLineSkillSecond(GridsManage.Instance.GetMapPos(endRow, endCol));
		HeroManage.Instance.PlaySkill03(type);
		Invoke("StartDown", 1.0f);

		SpriteManage.Instance.isTenSkill = false;
	}

	public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
	{
		SpriteManage.Instance.DisplayTouchPanVertical(row, col, isScoreToSkill);
	}

	/// <summary>
	/// The potato falls down column touchPanCol, from row 0 to the last row, whatever row was
	/// touched. EffectManage drops the tiles when it lands.
	/// </summary>
	public override void PlayHeroSkill()
	{
		Vector3 posStart = GridsManage.Instance.GetMapPos(0, SpriteManage.Instance.touchPanCol);
		Vector3 posEnd = GridsManage.Instance.GetMapPos(SpriteManage.Instance.rowNum - 1, SpriteManage.Instance.touchPanCol);
		SoundManage.Instance.PlaySound("V_potatoS1");
		EffectManage.Instance.StartCoroutine(EffectManage.Instance.PlayTuduoHeroSkill(posStart, posEnd, 1.0f));
	}
}
