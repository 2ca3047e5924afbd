using UnityEngine;

/// <summary>
/// Onion skill: onion fumes around the chain's end cell. 5–7 links clear the four diagonal
/// neighbours, 8 or more the ten cells of the heart that the hero skill also covers (see
/// SpriteManage.DisplayTouchPanHeart); the ten-link second attack clears the end cell and the heart
/// again. The hero skill marks the heart around the touched cell, which SpriteManage or HeroManage
/// clears afterwards.
/// </summary>
public class YangcongSkill : VSkillBase
{
	/// <summary>
	/// Row and column offsets from the centre, in the order their pans are numbered.
	/// </summary>
	static readonly int[,] diagonal = { { -1, -1 }, { -1, 1 }, { 1, -1 }, { 1, 1 } };
	static readonly int[,] heart = { { -2, -1 }, { -2, 1 }, { -1, -2 }, { -1, 0 }, { -1, 2 }, { 0, -2 }, { 0, 2 }, { 1, -1 }, { 1, 1 }, { 2, 0 } };

	public YangcongSkill()
	{
	}

	public override void InitType()
	{
		type = LevelMapType.Yangcong;
	}

	/// <summary>
	/// Like the other cell skills, a skipped cell keeps its number as index.
	/// </summary>
	public override void FiveLinksSelectedBoard(int row, int col)
	{
		SpriteManage.Instance.touchPanRow = row;
		SpriteManage.Instance.touchPanCol = col;
		SpriteManage.Instance.RemoveTouchPan(false);

		for (int i = 0; i < diagonal.GetLength(0); i++)
		{
			if (SpriteManage.Instance.IsInLevelData(row + diagonal[i, 0], col + diagonal[i, 1]))
			{
				SpriteManage.Instance.SetOneTouchPan(row + diagonal[i, 0], col + diagonal[i, 1], i);
			}
		}
	}

	public override void EightLinksSelectedBoard(int row, int col)
	{
		SpriteManage.Instance.DisplayTouchPanHeart(row, col);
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
			Remove(diagonal);
		}
		if (linkedNum >= 8)
		{
			Remove(heart);
			if (linkedNum >= 10)
			{
				SpriteManage.Instance.isTenSkill = true;
			}
		}
		SoundManage.Instance.PlaySound("V_onionS2");
	}

	void Remove(int[,] cells)
	{
		for (int i = 0; i < cells.GetLength(0); i++)
		{
			int row = endRow + cells[i, 0];
			int col = endCol + cells[i, 1];
			if (IsIndexRight(row, col))
			{
				RemoveCell(row, col);
				EffectManage.Instance.PlayYangcongSkill(GridsManage.Instance.GetMapPos(row, col));
			}
		}
	}

	/// <summary>
	/// The end cell goes first, then the heart; StartDown follows at 1.0 s.
	/// </summary>
	public override void PlaySkillSecondAttack()
	{
		RemoveCell(endRow, endCol);
		Remove(heart);
		HeroManage.Instance.PlaySkill03(type);
		Invoke("StartDown", 1.0f);

		SpriteManage.Instance.isTenSkill = false;
	}

	public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
	{
		SpriteManage.Instance.DisplayTouchPanHeart(row, col, isScoreToSkill);
	}

	public override void PlayHeroSkill()
	{
		SoundManage.Instance.PlaySound("V_onionS1");
		EffectManage.Instance.PlayYangcongHeroSkill(GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.touchPanCol));
	}
}
