/*
 * Runs the radish skill, which clears cells along the chain end's row, spreading outward on both
 * sides. Five to seven links clear two cells per side, and eight or more clear eight per side. The
 * previews mark those horizontal cells, and RemoveLast adds a large wind effect at the end cell.
 * LinksSkill picks the tier and clears cells at once through Remove, which plays a small wind
 * effect on each cell. ReadyLinksSkill runs RemoveLast and LinksSkill at 0.5 s and StartDown at
 * 1.0 s. A chain of ten or more sets SpriteManage.isTenSkill, and PlaySkillSecondAttack later
 * clears the end cell and repeats the eight-per-side sweep.
 */
using UnityEngine;

public class LuoboSkill : VSkillBase
{
    public LuoboSkill()
    {
    }

    public override void InitType()
    {
        type = LevelMapType.Luobo;
    }

    /// <summary>
    /// index advances only when a cell is accepted, so the numbering stays contiguous: left cells
    /// first, then right. At col 1 with col -1 rejected, (row,0) gets 0, (row,2) gets 1 and (row,3)
    /// gets 2.
    /// </summary>
    public override void FiveLinksSelectedBoard(int row, int col)
    {
        int newRow = 0;
        int newCol = 0;
        int index = 0;
        SpriteManage.Instance.touchPanRow = row;
        SpriteManage.Instance.touchPanCol = col;
        SpriteManage.Instance.RemoveTouchPan(false);

        for (int i = 0; i < 2; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row;
                    newCol = col - 1;
                    break;
                case 1:
                    newRow = row;
                    newCol = col - 2;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, index++);
            }
        }

        // The right side continues the same index counter from where the left side stopped.
        for (int i = 0; i < 2; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row;
                    newCol = col + 1;
                    break;
                case 1:
                    newRow = row;
                    newCol = col + 2;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, index++);
            }
        }
    }

    /// <summary>
    /// Same two-pass layout with eight cells per side, up to 16 highlights. Cells off the board are
    /// skipped without using up an index.
    /// </summary>
    public override void EightLinksSelectedBoard(int row, int col)
    {
        int newRow = 0;
        int newCol = 0;
        int index = 0;
        SpriteManage.Instance.touchPanRow = row;
        SpriteManage.Instance.touchPanCol = col;
        SpriteManage.Instance.RemoveTouchPan(false);

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row;
                    newCol = col - 1;
                    break;
                case 1:
                    newRow = row;
                    newCol = col - 2;
                    break;
                case 2:
                    newRow = row;
                    newCol = col - 3;
                    break;
                case 3:
                    newRow = row;
                    newCol = col - 4;
                    break;
                case 4:
                    newRow = row;
                    newCol = col - 5;
                    break;
                case 5:
                    newRow = row;
                    newCol = col - 6;
                    break;
                case 6:
                    newRow = row;
                    newCol = col - 7;
                    break;
                case 7:
                    newRow = row;
                    newCol = col - 8;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, index++);
            }
        }

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row;
                    newCol = col + 1;
                    break;
                case 1:
                    newRow = row;
                    newCol = col + 2;
                    break;
                case 2:
                    newRow = row;
                    newCol = col + 3;
                    break;
                case 3:
                    newRow = row;
                    newCol = col + 4;
                    break;
                case 4:
                    newRow = row;
                    newCol = col + 5;
                    break;
                case 5:
                    newRow = row;
                    newCol = col + 6;
                    break;
                case 6:
                    newRow = row;
                    newCol = col + 7;
                    break;
                case 7:
                    newRow = row;
                    newCol = col + 8;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, index++);
            }
        }
    }

    /// <summary>
    /// 罗卜尾巴起飞效果
    /// </summary>
    public override void RemoveLast()
    {
        base.RemoveLast();
        // The large wind effect is drawn at the chain end after the base RemoveLast has run.
        EffectManage.Instance.PlayWindBig(GridsManage.Instance.GetMapPos(endRow, endCol));
    }

    public override void ReadyLinksSkill()
    {
        PlaySkillAnimation();
        // RemoveLast and LinksSkill share the 0.5 s delay. StartDown follows at 1.0 s, after
        // Remove has already cleared its cells.
        Invoke("RemoveLast", 0.5f);
        Invoke("LinksSkill", 0.5f);
        Invoke("StartDown", 1.0f);
    }

    public override void LinksSkill()
    {
        CheckFiveLinksSkill();
        CheckEightLinksSkill();
        CheckTenLinksSkill();
        // Played after the tier checks, even when linkedNum is below 5 and nothing was cleared.
        SoundManage.Instance.PlaySound("V_radishS2");
    }

    /// <summary>
    /// 5连线的效果处理
    /// </summary>
    void CheckFiveLinksSkill()
    {
        // The ranges 5-7, 8-9 and 10+ do not overlap, so at most one tier runs.
        if (linkedNum >= 5 && linkedNum < 8)
        {
            PlayFiveLinksSkill();
        }
    }

    /// <summary>
    /// 8连线的效果处理
    /// </summary>
    void CheckEightLinksSkill()
    {
        if (linkedNum >= 8 && linkedNum < 10)
        {
            PlayEightLinksSkill();
        }
    }

    /// <summary>
    /// 10连线的效果处理
    /// </summary>
    void CheckTenLinksSkill()
    {
        if (linkedNum >= 10)
        {
            PlayTenLinksSkill();

        }
    }

    /// <summary>
    /// 播5连线效果
    /// </summary>
    void PlayFiveLinksSkill()
    {
        Remove(2);
    }

    /// <summary>
    /// 播8连线效果
    /// </summary>
    void PlayEightLinksSkill()
    {
        Remove(8);
    }

    /// <summary>
    /// 播10连线效果
    /// </summary>
    void PlayTenLinksSkill()
    {
        // Ten links clear the same eight-per-side span as eight links. The difference is the flag
        // set next, which PlaySkillSecondAttack resets.
        Remove(8);
        SpriteManage.Instance.isTenSkill = true;
    }

    /// <summary>
    /// 罗卜皮的第二段效果
    /// </summary>
    public override void PlaySkillSecondAttack()
    {
        // The attack runs 0.2 s later and StartDown at 1.5 s. isTenSkill is cleared at once,
        // before the delayed SkillSecondAttack runs.
        Invoke("SkillSecondAttack", 0.2f);
        Invoke("StartDown", 1.5f);
        SpriteManage.Instance.isTenSkill = false;
    }

	/// <summary>
	/// Skills the second attack.
	/// </summary>

	void SkillSecondAttack()
	{

		{
			// Clears the end cell itself, which Remove never touches because its offsets start at
			// 1. The small wind effect here plays only when a sprite was found.
			GameObject obj1 = SpriteManage.Instance.appearBuffer.IsHave(endRow, endCol);
			if (obj1 != null)
			{

				// A Normal sprite goes through SpriteManage.RemoveSprite; a sprite in any other
				// state is left to its own Eliminate.
				if (obj1.GetComponent<VTSprite>().CurrentState == (VTSprite.VTState)VTConstant.eNodeState.Normal)
				{

					SpriteManage.Instance.RemoveSprite(obj1.GetComponent<VTSprite>(), false, VTSprite.KilledType.BySkill);
				}
				else
				{
					obj1.GetComponent<VTSprite>().Eliminate(VTSprite.KilledType.BySkill);
				}

				EffectManage.Instance.PlayWindSmall(GridsManage.Instance.GetMapPos(endRow, endCol));
			}
			else
			{
				//石头 泥
				if (!StoneManage.Instance.RemoveStone(endRow, endCol))
				{
					// Reached only when RemoveStone returned false, meaning no stone was cleared
					// at the end cell.
					MudManage.Instance.RemoveMud(endRow, endCol);
				}
			}
		}
		SoundManage.Instance.PlaySound("V_radishS2");

        // Follows with the full eight-per-side sweep, the same as the ten-link first strike.
        Remove(8);
	}

	/// <summary>
	/// Remove the specified num.
	/// </summary>
	/// <param name="num">Number.</param>
	void Remove(int num)
    {
        // Pass i handles distance i+1 on the left and then on the right, so cells are cleared
        // alternately outward. With endCol 4 and num 2 the columns are 3, 5, 2 and 6. A num of 0
        // clears nothing.
        int newRow = endRow;
        int newCol = endCol;

        for (int i = 0; i < num; i++)
        {

            //负数
            newRow = endRow;
            newCol = endCol - (i + 1);

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                {

                    // On each accepted cell the seal goes first, then whatever sprite, stone or
                    // mud is there.
                    BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(newRow, newCol), newRow, newCol, true);
                    GameObject obj;
                    {
                        obj = SpriteManage.Instance.appearBuffer.IsHave(newRow, newCol);
                    }
                    if (obj != null)
                    {

                        if (obj.GetComponent<VTSprite>().CurrentState == (VTSprite.VTState)VTConstant.eNodeState.Normal)
                        {

                            SpriteManage.Instance.RemoveSprite(obj.GetComponent<VTSprite>(), false, VTSprite.KilledType.BySkill);
                        }
                        else
                        {
                            obj.GetComponent<VTSprite>().Eliminate(VTSprite.KilledType.BySkill);
                        }
                    }
                    else
                    {
                        //石头 泥
                        if (!StoneManage.Instance.RemoveStone(newRow, newCol))
                        {
                            MudManage.Instance.RemoveMud(newRow, newCol);
                        }
                    }

                    // The small wind plays on every accepted cell, whether or not anything was
                    // there to clear.
                    EffectManage.Instance.PlayWindSmall(GridsManage.Instance.GetMapPos(newRow, newCol));


                }
            }

            //正数
            newRow = endRow;
            // The right-hand cell at the same distance, handled exactly like the left one.
            newCol = endCol + (i + 1);

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                {

                    BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(newRow, newCol), newRow, newCol, true);
                    GameObject obj;
                    {
                        obj = SpriteManage.Instance.appearBuffer.IsHave(newRow, newCol);
                    }
                    if (obj != null)
                    {

                        if (obj.GetComponent<VTSprite>().CurrentState == (VTSprite.VTState)VTConstant.eNodeState.Normal)
                        {

                            SpriteManage.Instance.RemoveSprite(obj.GetComponent<VTSprite>(), false, VTSprite.KilledType.BySkill);
                        }
                        else
                        {
                            obj.GetComponent<VTSprite>().Eliminate(VTSprite.KilledType.BySkill);
                        }
                    }
                    else
                    {
                        //石头 泥
                        if (!StoneManage.Instance.RemoveStone(newRow, newCol))
                        {
                            MudManage.Instance.RemoveMud(newRow, newCol);
                        }
                    }

                    EffectManage.Instance.PlayWindSmall(GridsManage.Instance.GetMapPos(newRow, newCol));


                }
            }


        }
    }

    /// <summary>
    /// 显示英雄最后一搏技能时触碰到的格子
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
    {
        SpriteManage.Instance.DisplayTouchPanHorizontal(row, col);
    }

    /// <summary>
    /// 播放罗卜皮的强力一击效果
    /// </summary>
    public override void PlayHeroSkill()
    {

        // The hero effect spans the whole touched row, from column 0 to the last column the appear
        // buffer reports (Col - 1).
        Vector3 posStart = GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, 0);
        Vector3 posEnd = GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.appearBuffer.Col - 1);
        SoundManage.Instance.PlaySound("V_radishS1");
        EffectManage.Instance.PlayLuoboHeroSkill(posStart, posEnd, 1.0f);
    }

}
