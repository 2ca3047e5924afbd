/*
 * Runs the chili skill, which burns a cone of cells toward row 0 from the chain end. For five to
 * seven links the cone is one cell at row - 1, then three-wide rows at row - 2 and row - 3; eight
 * or more links add a three-wide row at row - 4. The previews mark the same shapes. Remove turns
 * the shape into one SkillRemove coroutine per cell. Each coroutine removes the seal and plays
 * fire at once, then finishes the sprite, stone or mud half a second later. ReadyLinksSkill fires
 * RemoveLast and LinksSkill at 0.9 s and StartDown at 3.0 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LajiaoSkill : VSkillBase
{
    public LajiaoSkill()
    {
    }

    public override void InitType()
    {
        type = LevelMapType.Lajiao;
    }

    /// <summary>
    /// Seven cells: (row-1, col), then columns col-1 to col+1 at row-2 and at row-3. Starting from
    /// (5, 4) the cells are (4,4), (3,3), (3,4), (3,5), (2,3), (2,4), (2,5), numbered 0-6. Cells
    /// rejected by IsInLevelData leave their index unused.
    /// </summary>
    public override void FiveLinksSelectedBoard(int row, int col)
    {
        int newRow = 0;
        int newCol = 0;
        SpriteManage.Instance.touchPanRow = row;
        SpriteManage.Instance.touchPanCol = col;
        SpriteManage.Instance.RemoveTouchPan(false);

        for (int i = 0; i < 7; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row - 1;
                    newCol = col;
                    break;
                case 1:
                    newRow = row - 2;
                    newCol = col - 1;
                    break;
                case 2:
                    newRow = row - 2;
                    newCol = col;
                    break;
                case 3:
                    newRow = row - 2;
                    newCol = col + 1;
                    break;
                case 4:
                    newRow = row - 3;
                    newCol = col - 1;
                    break;
                case 5:
                    newRow = row - 3;
                    newCol = col;
                    break;
                case 6:
                    newRow = row - 3;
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
    /// The same cone plus a third three-wide row at row-4, giving ten cells numbered 0-9. These are
    /// the cells Remove(10) burns.
    /// </summary>
    public override void EightLinksSelectedBoard(int row, int col)
    {
        int newRow = 0;
        int newCol = 0;
        SpriteManage.Instance.touchPanRow = row;
        SpriteManage.Instance.touchPanCol = col;
        SpriteManage.Instance.RemoveTouchPan(false);

        for (int i = 0; i < 10; i++)
        {
            switch (i)
            {
                case 0:
                    newRow = row - 1;
                    newCol = col;
                    break;
                case 1:
                    newRow = row - 2;
                    newCol = col - 1;
                    break;
                case 2:
                    newRow = row - 2;
                    newCol = col;
                    break;
                case 3:
                    newRow = row - 2;
                    newCol = col + 1;
                    break;
                case 4:
                    newRow = row - 3;
                    newCol = col - 1;
                    break;
                case 5:
                    newRow = row - 3;
                    newCol = col;
                    break;
                case 6:
                    newRow = row - 3;
                    newCol = col + 1;
                    break;
                case 7:
                    newRow = row - 4;
                    newCol = col - 1;
                    break;
                case 8:
                    newRow = row - 4;
                    newCol = col;
                    break;
                case 9:
                    newRow = row - 4;
                    newCol = col + 1;
                    break;
            }

            if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
            {
                SpriteManage.Instance.SetOneTouchPan(newRow, newCol, i);
            }
        }
    }

    public override void ReadyLinksSkill()
    {
        PlaySkillAnimation();
        // RemoveLast and LinksSkill share the 0.9 s delay. StartDown waits until 3.0 s, well after
        // the 0.5 s pauses inside SkillRemove that begin around 0.9 s.
        Invoke("RemoveLast", 0.9f);
        Invoke("LinksSkill", 0.9f);
        Invoke("StartDown", 3.0f);
    }

    public override void LinksSkill()
    {
        CheckFiveLinksSkill();
        CheckEightLinksSkill();
        CheckTenLinksSkill();
        // Played after the tier checks, including when linkedNum is below 5 and nothing burned.
        SoundManage.Instance.PlaySound("V_pepperS2");
    }

    /// <summary>
    /// 5连线的效果处理
    /// </summary>
    void CheckFiveLinksSkill()
    {
        // The ranges 5-7, 8-9 and 10+ are disjoint, so at most one tier runs per call.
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
            // Raised after the ten-cell burn starts. PlaySkillSecondAttack clears it.
            SpriteManage.Instance.isTenSkill = true;
        }
    }

    /// <summary>
    /// 辣椒皮的5连线效果
    /// </summary>
    void PlayFiveLinksSkill()
    {
        Remove(7);
    }

    /// <summary>
    /// 辣椒皮的8连线效果
    /// </summary>
    void PlayEightLinksSkill()
    {
        Remove(10);
    }

    /// <summary>
    /// 辣椒皮的10连线效果
    /// </summary>
    void PlayTenLinksSkill()
    {
        // Ten links burn the same ten-cell shape as eight links. The only difference is the flag
        // that CheckTenLinksSkill raises.
        Remove(10);
    }

    public override void PlaySkillSecondAttack()
    {
        // Repeats the ten-cell burn and schedules its own StartDown 2.0 s later. That leaves the
        // 0.5 s coroutine pauses time to finish first.
        PlayTenLinksSkill();
        Invoke("StartDown", 2.0f);

        SpriteManage.Instance.isTenSkill = false;

    }

    /// <summary>
    /// Only 7 and 10 are handled, and any other num starts no coroutine. All coroutines start in
    /// the same call, so every cell of the cone begins burning together.
    /// </summary>
    void Remove(int num)
    {

        if (num == 7)
        {
            StartCoroutine(SkillRemove(endRow - 1, endCol));

            StartCoroutine(SkillRemove(endRow - 2, endCol - 1));
            StartCoroutine(SkillRemove(endRow - 2, endCol));
            StartCoroutine(SkillRemove(endRow - 2, endCol + 1));

            StartCoroutine(SkillRemove(endRow - 3, endCol - 1));
            StartCoroutine(SkillRemove(endRow - 3, endCol));
            StartCoroutine(SkillRemove(endRow - 3, endCol + 1));
        }

        if (num == 10)
        {
            StartCoroutine(SkillRemove(endRow - 1, endCol));

            StartCoroutine(SkillRemove(endRow - 2, endCol - 1));
            StartCoroutine(SkillRemove(endRow - 2, endCol));
            StartCoroutine(SkillRemove(endRow - 2, endCol + 1));

            StartCoroutine(SkillRemove(endRow - 3, endCol - 1));
            StartCoroutine(SkillRemove(endRow - 3, endCol));
            StartCoroutine(SkillRemove(endRow - 3, endCol + 1));

            StartCoroutine(SkillRemove(endRow - 4, endCol - 1));
            StartCoroutine(SkillRemove(endRow - 4, endCol));
            StartCoroutine(SkillRemove(endRow - 4, endCol + 1));
        }
    }

    IEnumerator SkillRemove(int newRow, int newCol)
    {
        // A cell rejected by IsInLevelData ends the coroutine with no seal removal, effect or
        // clearing.
        if (SpriteManage.Instance.IsInLevelData(newRow, newCol))
        {
            GameObject obj;
            {
                BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(newRow, newCol), newRow, newCol, true);
                EffectManage.Instance.PlayFire(GridsManage.Instance.GetMapPos(newRow, newCol));

                // The sprite is looked up before the wait, so the object found now is the one that
                // burns after 0.5 s.
                obj = SpriteManage.Instance.appearBuffer.IsHave(newRow, newCol);
            }
            if (obj != null)
            {

                // Only a Normal sprite moves from the appear buffer to the disappear buffer right
                // away. A sprite in another state stays put but still gets PlayDeathByFire after
                // the pause.
                if (obj.GetComponent<VTSprite>().CurrentState == (VTSprite.VTState)VTConstant.eNodeState.Normal)
                {
                    SpriteManage.Instance.disappearBuffer.Put(obj);
                    SpriteManage.Instance.AppearedBufferRemove(obj);

                }

                yield return new WaitForSeconds(0.5f);

                obj.GetComponent<VTSprite>().PlayDeathByFire();
            }
            else
            {
                // Stone and mud are cleared after the same 0.5 s pause, and mud is tried only when
                // RemoveStone returns false.
                yield return new WaitForSeconds(0.5f);
                //石头 泥
                if(!StoneManage.Instance.RemoveStone(newRow, newCol))
                {
                    MudManage.Instance.RemoveMud(newRow, newCol);
                }

            }




        }
    }

    /// <summary>
    /// 显示英雄换消触摸时效果
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    public override void ReadyHeroSkill(int row, int col,bool isScoreToSkill=false)
    {
        SpriteManage.Instance.DisplayTouchPan2Vertical(row, col, isScoreToSkill);
    }

    /// <summary>
    /// 播放辣椒皮的强力一击效果
    /// </summary>
    public override void PlayHeroSkill()
    {
        SoundManage.Instance.PlaySound("V_pepperS1");
        // The effect sits in the last row (rowNum - 1) of the touched column, not at the touched
        // cell.
        EffectManage.Instance.PlayLajiaoHeroSkill(GridsManage.Instance.GetMapPos(SpriteManage.Instance.rowNum - 1, SpriteManage.Instance.touchPanCol));
    }
}
