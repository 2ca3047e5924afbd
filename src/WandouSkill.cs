using UnityEngine;

/// <summary>
/// Pea skill: peas shoot out along both diagonals of the chain's end cell, the X the hero skill
/// covers (see SpriteManage.DisplayTouchPanForWandou). 5–7 links clear the X two steps out (8
/// cells), 8 or more three steps out (12 cells); the ten-link second attack clears the end cell and
/// the X again.
/// </summary>
public class WandouSkill : VSkillBase
{
	static readonly int[,] directions = { { -1, -1 }, { -1, 1 }, { 1, -1 }, { 1, 1 } };

	public WandouSkill()
	{
	}

	public override void InitType()
	{
		type = LevelMapType.Wandou;
	}

	/// <summary>
	/// index counts only the cells kept, nearest ring first.
	/// </summary>
	public override void FiveLinksSelectedBoard(int row, int col)
	{
		SetXTouchPan(row, col, 2);
	}

	public override void EightLinksSelectedBoard(int row, int col)
	{
		SetXTouchPan(row, col, 3);
	}

	void SetXTouchPan(int row, int col, int num)
	{
		int index = 0;
		SpriteManage.Instance.touchPanRow = row;
		SpriteManage.Instance.touchPanCol = col;
		SpriteManage.Instance.RemoveTouchPan(false);

		for (int step = 1; step <= num; step++)
		{
			for (int i = 0; i < 4; i++)
			{
				int newRow = row + directions[i, 0] * step;
				int newCol = col + directions[i, 1] * step;
				if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
				{
					SpriteManage.Instance.SetOneTouchPan(newRow, newCol, index++);
				}
			}
		}
	}

	public override void ReadyLinksSkill()
	{
		PlaySkillAnimation();
		Invoke("RemoveLast", 0.5f);
		Invoke("LinksSkill", 0.5f);
		Invoke("StartDown", 1.5f);
	}

	public override void LinksSkill()
	{
		if (linkedNum >= 5 && linkedNum < 8)
		{
			Remove(2);
		}
		if (linkedNum >= 8)
		{
			Remove(3);
			if (linkedNum >= 10)
			{
				SpriteManage.Instance.isTenSkill = true;
			}
		}
		SoundManage.Instance.PlaySound("V_peaS2");
	}

	/// <summary>
	/// Clears the X num steps out; the end cell is not included.
	/// </summary>
	void Remove(int num)
	{
		for (int step = 1; step <= num; step++)
		{
			for (int i = 0; i < 4; i++)
			{
				int newRow = endRow + directions[i, 0] * step;
				int newCol = endCol + directions[i, 1] * step;
				if (IsIndexRight(newRow, newCol))
				{
					RemoveCell(newRow, newCol);
					EffectManage.Instance.PlayWandouSkill(GridsManage.Instance.GetMapPos(newRow, newCol));
				}
			}
		}
	}

	public override void PlaySkillSecondAttack()
	{
		RemoveCell(endRow, endCol);
		Remove(3);
		HeroManage.Instance.PlaySkill03(type);
		Invoke("StartDown", 1.0f);

		SpriteManage.Instance.isTenSkill = false;
	}

	public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
	{
		SpriteManage.Instance.DisplayTouchPanForWandou(row, col);
	}

	public override void PlayHeroSkill()
	{
		SoundManage.Instance.PlaySound("V_peaS1");
		EffectManage.Instance.PlayWandouHeroSkill(GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.touchPanCol));
	}
}
