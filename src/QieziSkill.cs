using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Eggplant skill: a streak runs along the chain's end row and then down its column
/// (EffectManage.PlayQieziLineSkill), and qieziLineSkill clears each cell it passes. 5–7 links run
/// two cells each way, 8 or more the whole row and column; the ten-link second attack clears the
/// end cell and runs the whole cross again. The hero skill marks the diamond around the touched
/// cell (see SpriteManage.DisplayTouchPanForQiezi), whose tiles turn into eggplants.
/// </summary>
public class QieziSkill : VSkillBase
{
	/// <summary>
	/// Seconds the streak takes for one line, and the pause before the column starts, so the row
	/// run has ended first.
	/// </summary>
	const float fiveSweepTime = 0.4f;
	const float eightSweepTime = 0.6f;
	const float sweepGap = 0.1f;

	public QieziSkill()
	{
	}

	public override void InitType()
	{
		type = LevelMapType.Qiezi;
	}

	public override void FiveLinksSelectedBoard(int row, int col)
	{
		SetCrossTouchPan(row, col, 2);
	}

	public override void EightLinksSelectedBoard(int row, int col)
	{
		SetCrossTouchPan(row, col, SpriteManage.Instance.rowNum);
	}

	/// <summary>
	/// The row cells left to right, then the column cells top to bottom; index counts only the
	/// cells kept, and the centre is left out.
	/// </summary>
	void SetCrossTouchPan(int row, int col, int num)
	{
		int index = 0;
		SpriteManage.Instance.touchPanRow = row;
		SpriteManage.Instance.touchPanCol = col;
		SpriteManage.Instance.RemoveTouchPan(false);

		for (int c = col - num; c <= col + num; c++)
		{
			if (c != col && SpriteManage.Instance.IsInLevelData(row, c))
			{
				SpriteManage.Instance.SetOneTouchPan(row, c, index++);
			}
		}
		for (int r = row - num; r <= row + num; r++)
		{
			if (r != row && SpriteManage.Instance.IsInLevelData(r, col))
			{
				SpriteManage.Instance.SetOneTouchPan(r, col, index++);
			}
		}
	}

	/// <summary>
	/// The streak starts with LinksSkill at 0.5 s and is done by 1.8 s; tiles fall at 2.0 s.
	/// </summary>
	public override void ReadyLinksSkill()
	{
		PlaySkillAnimation();
		Invoke("RemoveLast", 0.5f);
		Invoke("LinksSkill", 0.5f);
		Invoke("StartDown", 2.0f);
	}

	public override void LinksSkill()
	{
		if (linkedNum >= 5 && linkedNum < 8)
		{
			StartCoroutine(Sweep(2, fiveSweepTime));
		}
		if (linkedNum >= 8)
		{
			StartCoroutine(Sweep(SpriteManage.Instance.rowNum, eightSweepTime));
			if (linkedNum >= 10)
			{
				SpriteManage.Instance.isTenSkill = true;
			}
		}
		SoundManage.Instance.PlaySound("V_eggplantS2");
	}

	/// <summary>
	/// Each run starts on the centre of its first cell and stops on the outer border of its last
	/// one, so the streak is over every cell between them, the end cell included, and over no
	/// other. Runs are clamped to the board.
	/// </summary>
	IEnumerator Sweep(int num, float time)
	{
		int left = Mathf.Max(endCol - num, 0);
		int right = Mathf.Min(endCol + num, SpriteManage.Instance.colNum - 1);
		List<Vector3> rowPath = new List<Vector3>();
		rowPath.Add(GridsManage.Instance.GetMapPos(endRow, left));
		rowPath.Add(GridsManage.Instance.GetMapPos(endRow, right) + new Vector3(GridsManage.Instance.GridWide * 0.5f, 0f, 0f));
		EffectManage.Instance.PlayQieziLineSkill(rowPath, time, false);

		yield return new WaitForSeconds(time + sweepGap);

		int top = Mathf.Max(endRow - num, 0);
		int bottom = Mathf.Min(endRow + num, SpriteManage.Instance.rowNum - 1);
		List<Vector3> colPath = new List<Vector3>();
		colPath.Add(GridsManage.Instance.GetMapPos(top, endCol));
		colPath.Add(GridsManage.Instance.GetMapPos(bottom, endCol) - new Vector3(0f, GridsManage.Instance.GridLongth * 0.5f, 0f));
		EffectManage.Instance.PlayQieziLineSkill(colPath, time, true);
	}

	public override void PlaySkillSecondAttack()
	{
		RemoveCell(endRow, endCol);
		StartCoroutine(Sweep(SpriteManage.Instance.rowNum, eightSweepTime));
		HeroManage.Instance.PlaySkill03(type);
		Invoke("StartDown", 1.5f);

		SpriteManage.Instance.isTenSkill = false;
	}

	public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
	{
		SpriteManage.Instance.DisplayTouchPanForQiezi(row, col);
	}

	public override void PlayHeroSkill()
	{
		SoundManage.Instance.PlaySound("V_eggplantS1");
		EffectManage.Instance.PlayQieziHeroSkill(GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.touchPanCol));
	}
}
