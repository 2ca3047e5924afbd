/*
 * Runs the tomato skill, which clears the cells around the chain end. The five-link preview marks
 * the four orthogonal neighbours of a cell, and the eight-link preview marks all eight surrounding
 * cells. ReadyLinksSkill starts the animation and uses delayed Invoke calls: RemoveLast runs at
 * 1.0 s and LinksSkill at 1.1 s. LinksSkill picks one tier from linkedNum, clears those cells
 * through Remove, plays the effects and schedules StartDown one second later. A chain of ten or
 * more sets SpriteManage.isTenSkill, and PlaySkillSecondAttack later clears the end cell and its
 * ring, then resets the flag.
 */
using UnityEngine;

public class FanqieSkill : VSkillBase
{
    public FanqieSkill()
    {
    }

    public override void InitType()
    {
        type = LevelMapType.Fanqie;
    }

    /// <summary>
    /// Stores the touched cell in SpriteManage, drops the previous highlight, then highlights the
    /// four orthogonal neighbours. Index i goes to SetOneTouchPan even when a neighbour is skipped,
    /// so at an edge the numbering has gaps. If the cell at row - 1 is rejected by IsInLevelData,
    /// only indices 1, 2 and 3 are set.
    /// </summary>
    public override void FiveLinksSelectedBoard(int row, int col)
    {
        int newRow = 0;
        int newCol = 0;
        SpriteManage.Instance.touchPanRow = row;
        SpriteManage.Instance.touchPanCol = col;
        SpriteManage.Instance.RemoveTouchPan(false);

        for (int i = 0; i < 4; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row - 1;
                    newCol = col;
                    break;
                case 1:
                    newRow = row;
                    newCol = col - 1;
                    break;
                case 2:
                    newRow = row;
                    newCol = col + 1;
                    break;
                case 3:
                    newRow = row + 1;
                    newCol = col;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, i);
            }
        }
    }

    /// <summary>
    /// Same flow over all eight surrounding cells, numbered row by row from the top-left (0) to the
    /// bottom-right (7). Cells that are rejected leave their index unused.
    /// </summary>
    public override void EightLinksSelectedBoard(int row, int col)
    {
        int newRow = 0;
        int newCol = 0;
        SpriteManage.Instance.touchPanRow = row;
        SpriteManage.Instance.touchPanCol = col;
        SpriteManage.Instance.RemoveTouchPan(false);

        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row - 1;
                    newCol = col - 1;
                    break;
                case 1:
                    newRow = row - 1;
                    newCol = col;
                    break;
                case 2:
                    newRow = row - 1;
                    newCol = col + 1;
                    break;
                case 3:
                    newRow = row;
                    newCol = col - 1;
                    break;
                case 4:
                    newRow = row;
                    newCol = col + 1;
                    break;
                case 5:
                    newRow = row + 1;
                    newCol = col - 1;
                    break;
                case 6:
                    newRow = row + 1;
                    newCol = col;
                    break;
                case 7:
                    newRow = row + 1;
                    newCol = col + 1;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, i);
            }
        }
    }

    /// <summary>
    /// 播放每个被消除格子的动画
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    void DisappearEffect(int row, int col)
    {
        EffectManage.Instance.PlayDisappearEffectByFanqieSkill(GridsManage.Instance.GetMapPos(row, col));
    }

    /// <summary>
    /// 播放5连线特效
    /// </summary>
    void FiveLinksEffect()
    {
        // Anchored at the chain end cell (endRow, endCol), not at the neighbours that were
        // cleared.
        EffectManage.Instance.PlayFanqieSkillEffect01(GridsManage.Instance.GetMapPos(endRow, endCol));
    }

    /// <summary>
    /// 播放8连线特效
    /// </summary>
    void EightLinksEffect()
    {
        EffectManage.Instance.PlayFanqieSkillEffect02(GridsManage.Instance.GetMapPos(endRow, endCol));
    }

    public override void ReadyLinksSkill()
    {
        PlaySkillAnimation();
        PlaySkillAnimationSound();
        // The two delays put RemoveLast 0.1 s ahead of LinksSkill, so it runs first.
        Invoke("RemoveLast", 1.0f);
        Invoke("LinksSkill", 1.1f);
    }

    public override void LinksSkill()
    {
        // The ranges 5-7, 8-9 and 10+ do not overlap, so at most one tier runs. Below 5 nothing is
        // cleared and no StartDown is scheduled from here.
        CheckFiveLinksSkill();
        CheckEightLinksSkill();
        CheckTenLinksSkill();
    }

    /// <summary>
    /// 5连线的效果处理
    /// </summary>
    void CheckFiveLinksSkill()
    {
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
            // Set after the ring has been cleared. PlaySkillSecondAttack sets it back to false
            // once the second strike has run.
            SpriteManage.Instance.isTenSkill = true;
        }
    }

    /// <summary>
    /// 播放番茄皮的5连线效果
    /// </summary>
    void PlayFiveLinksSkill()
    {
        int newRow = 0;
        int newCol = 0;

        // Clears the cells left of, above, right of and below the chain end. The order differs
        // from the preview loop, but the four cells are the same.
        for (int i = 0; i < 4; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = endRow;
                    newCol = endCol - 1;
                    break;
                case 1:
                    newRow = endRow - 1;
                    newCol = endCol;
                    break;
                case 2:
                    newRow = endRow;
                    newCol = endCol + 1;
                    break;
                case 3:
                    newRow = endRow + 1;
                    newCol = endCol;
                    break;
            }

            // Cells rejected by IsInLevelData are skipped, so an end next to the board edge clears
            // fewer cells.
            if (IsIndexRight(newRow, newCol))
            {
            
                    Remove(newRow, newCol);
                    DisappearEffect(newRow, newCol);
            }
        }

        FiveLinksEffect();

        // StartDown runs 1.0 s after the removals, about 2.1 s after ReadyLinksSkill.
        Invoke("StartDown", 1.0f);
    }

    /// <summary>
    /// 播放番茄皮的8连线效果
    /// </summary>
    void PlayEightLinksSkill()
    {
        int newRow = 0;
        int newCol = 0;

        // Cases 0-3 are the orthogonal neighbours and cases 4-7 are the diagonals, the same eight
        // cells the eight-link preview marks.
        for (int i = 0; i < 8; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = endRow;
                    newCol = endCol - 1;
                    break;
                case 1:
                    newRow = endRow - 1;
                    newCol = endCol;
                    break;
                case 2:
                    newRow = endRow;
                    newCol = endCol + 1;
                    break;
                case 3:
                    newRow = endRow + 1;
                    newCol = endCol;
                    break;
                case 4:
                    newRow = endRow - 1;
                    newCol = endCol - 1;
                    break;
                case 5:
                    newRow = endRow - 1;
                    newCol = endCol + 1;
                    break;
                case 6:
                    newRow = endRow + 1;
                    newCol = endCol + 1;
                    break;
                case 7:
                    newRow = endRow + 1;
                    newCol = endCol - 1;
                    break;
            }

            

            if (IsIndexRight(newRow, newCol))
            {
              
                    Remove(newRow, newCol);
                    DisappearEffect(newRow, newCol);
               
            }

        }

        EightLinksEffect();

        Invoke("StartDown", 1.0f);
    }

    /// <summary>
    /// 播放番茄皮的10连线效果
    /// </summary>
    void PlayTenLinksSkill()
    {
        // The ten-link tier reuses the eight-cell ring. Its only extra is the isTenSkill flag that
        // CheckTenLinksSkill sets.
        PlayEightLinksSkill();
    }

    /// <summary>
    /// 第二段攻击效果
    /// </summary>
    public override void PlaySkillSecondAttack()
    {
        // Clears the end cell first, which the ring never includes, then clears the ring again.
        // PlayEightLinksSkill schedules another StartDown 1.0 s later.
        Remove(endRow, endCol);

        PlayTenLinksSkill();
        HeroManage.Instance.PlaySkill03(type);

        SpriteManage.Instance.isTenSkill = false;
    }

    /// <summary>
    /// Clears one cell. A sprite in the Normal state goes through SpriteManage.RemoveSprite, and a
    /// sprite in any other state is told to Eliminate itself. An empty cell tries stone first, and
    /// tries mud only when RemoveStone returns false.
    /// </summary>
    void Remove(int row, int col)
    {
        GameObject obj = SpriteManage.Instance.appearBuffer.IsHave(row, col);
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
            if (!StoneManage.Instance.RemoveStone(row, col))
            {
                MudManage.Instance.RemoveMud(row, col);
            }
        }

        {
            // Runs for every cell, whatever was found above, so the seal is removed even when no
            // sprite, stone or mud was present.
            BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(row, col), row, col, true);
        }
    }

    /// <summary>
    /// 显示英雄最后一搏技能时触碰到的格子
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
    {
        SpriteManage.Instance.DisplayTouchPlateToHero(row, col, isScoreToSkill);
    }

    /// <summary>
    /// 播放番茄皮的强力一击效果
    /// </summary>
    public override void PlayHeroSkill()
    {
        // Placed at the touch-pan cell recorded in SpriteManage.touchPanRow and touchPanCol.
        EffectManage.Instance.PlayFanqieHeroSkill(GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.touchPanCol));
    }
}
