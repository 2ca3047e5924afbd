/*
 * Runs the mushroom skill, which clears randomly chosen cells instead of a fixed shape. Each
 * tier's preview draws its random targets once, caches them in List0, List1 or List2 and
 * highlights them. Later previews of the same tier reuse the cache until ClearTouchPanList empties
 * all three lists. When the skill fires, LinksSkill copies the matching tier's cache into
 * deletList. Remove plays a black-hole effect on each target, and RemoveSprite clears the targets
 * 0.5 s later and empties deletList.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoguSkill : VSkillBase
{
    /// <summary>
    /// The enum values are the number of random targets drawn per tier: 7, 10 and 20.
    /// </summary>
    public enum LineNum { Five = 7, Eight = 10, Ten = 20 };
    private Vector3 posEnd;

    /// <summary>
    /// Shared working list. CreateRandomPoint and the tier methods fill it, PlayTrailing, Remove
    /// and RemoveSprite read it, and LinksSkill and RemoveSprite clear it.
    /// </summary>
    private List<Vector2> deletList = new List<Vector2>();
    /// <summary>
    /// Candidate cells for one CreateRandomPoint call. Each pick is taken out of this list, so no
    /// cell is drawn twice.
    /// </summary>
    private List<Vector2> saveList = new List<Vector2>();

    /// <summary>
    /// Cached targets per tier, kept across previews so the highlighted cells are the ones later
    /// cleared.
    /// </summary>
    private List<Vector2> List0 = new List<Vector2>();
    private List<Vector2> List1 = new List<Vector2>();
    private List<Vector2> List2 = new List<Vector2>();

    public MoguSkill()
    {
    }

    public override void InitType()
    {
        type = LevelMapType.Mogu;
    }

    public override void DisplayLinkSkillSelectedBoard(int row, int col, int num)
    {

        // The tier is chosen from the value ReSetLinkedNumByGrade returns, not from num itself.
        // The ranges are 5-7, 8-9 and 10+, and below 5 no preview is shown.
        int i = ReSetLinkedNumByGrade(num);
        if (i >= 5 && i < 8)
        {
            FiveLinksSelectedBoard(row, col);
        }
        if (i >= 8 && i < 10)
        {
            EightLinksSelectedBoard(row, col);
        }
        if (i >= 10)
        {
            TenLinksSelectedBoard(row, col);
        }
    }

    public override void FiveLinksSelectedBoard(int row, int col)
    {

        // Targets are drawn only when this tier's cache is empty. Copying them from deletList into
        // List0 keeps them for later calls.
        if (!HaveLineSkillList(LineNum.Five))
        {
            CreateRandomPoint((int)LineNum.Five);
            deletList.ForEach(x => { List0.Add(x); });
        }
        for (var i = 0; i < List0.Count; i++)
        {
            int r = (int)List0[i].x;
            int c = (int)List0[i].y;

            if (SpriteManage.Instance.IsInLevelData(r, c))
            {
                // The highlight index is the entry's position in the cached list, so entries
                // rejected by IsInLevelData leave a gap.
                SpriteManage.Instance.SetOneTouchPan(r, c, i);
            }
        }


    }

    public override void EightLinksSelectedBoard(int row, int col)
    {

        if (!HaveLineSkillList(LineNum.Eight))
        {
            CreateRandomPoint((int)LineNum.Eight);
            deletList.ForEach(x => { List1.Add(x); });
        }

        for (var i = 0; i < List1.Count; i++)
        {
            int r = (int)List1[i].x;
            int c = (int)List1[i].y;

            if (SpriteManage.Instance.IsInLevelData(r, c))
            {
                SpriteManage.Instance.SetOneTouchPan(r, c, i);
            }
        }


    }

    public override void TenLinksSelectedBoard(int row, int col)
    {

        if (!HaveLineSkillList(LineNum.Ten))
        {
            CreateRandomPoint((int)LineNum.Ten);
            deletList.ForEach(x => { List2.Add(x); });
        }

        for (var i = 0; i < List2.Count; i++)
        {
            int r = (int)List2[i].x;
            int c = (int)List2[i].y;

            if (SpriteManage.Instance.IsInLevelData(r, c))
            {
                SpriteManage.Instance.SetOneTouchPan(r, c, i);
            }
        }
    }

    public void ClearTouchPanList()
    {
        List0.Clear();
        List1.Clear();
        List2.Clear();

    }

    public bool HaveLineSkillList(LineNum e)
    {

        switch (e)
        {

            case LineNum.Five:
                {
                    return List0.Count > 0;
                }
            case LineNum.Eight:
                {
                    return List1.Count > 0;
                }
            case LineNum.Ten:
                {
                    return List2.Count > 0;
                }

        }
        return false;
    }


    /// <summary>
    /// Scans every cell for candidates: a nonzero level value with a sprite present, or a Stone,
    /// Mud or Banana cell. It then moves up to num random picks into deletList without replacement.
    /// With 5 candidates and num 7, all five are taken and the last two passes do nothing.
    /// </summary>
    void CreateRandomPoint(int num)
    {
        saveList.Clear();
        deletList.Clear();
        for (var i = 0; i < SpriteManage.Instance.rowNum; i++)
        {
            for (var j = 0; j < SpriteManage.Instance.colNum; j++)
            {
				if ((SpriteManage.Instance.levelData [i, j] != 0 && SpriteManage.Instance.appearBuffer.IsHave (i, j) != null)
					 ||( SpriteManage.Instance.levelData [i, j] == (int)LevelMapType.Stone
						|| SpriteManage.Instance.levelData [i, j] == (int)LevelMapType.Mud
						|| SpriteManage.Instance.levelData [i, j] == (int)LevelMapType.Banana))
				
				{
                    saveList.Add(new Vector2(i, j));
                }
            }
        }

        for (int i = 0; i < num; i++)
        {
           

            if (saveList.Count > 0)
            {
                // Random.Range with int bounds excludes the upper bound, so rom is always a valid
                // index from 0 to Count - 1.
                int rom = Random.Range(0, saveList.Count);
                Vector2 item = saveList[rom];
                saveList.Remove(item);
                deletList.Add(item);
            }
        }
    }

    void PlayTrailing()
    {

        // Trails start at the chain end and go to each cell in deletList as it stands at this
        // moment.
        posEnd = GridsManage.Instance.GetMapPos(endRow, endCol);

        for (int i = 0; i < deletList.Count; i++)
        {

            int row = (int)deletList[i].x;
            //行
            int col = (int)deletList[i].y;
            //列
            EffectManage.Instance.MoguSkillTrailingEffect(posEnd, GridsManage.Instance.GetMapPos(row, col), 0.5f);

        }
    }

    public override void ReadyLinksSkill()
    {
        PlaySkillAnimation();

        // Runs before LinksSkill clears and refills deletList, so the trails use whatever
        // deletList holds now.
        PlayTrailing();

        Invoke("RemoveLast", 0.5f);
        Invoke("LinksSkill", 0.5f);
        // StartDown at 1.5 s comes after RemoveSprite, which Remove schedules 0.5 s after
        // LinksSkill, at about 1.0 s.
        Invoke("StartDown", 1.5f);
    }

    public override void LinksSkill()
    {
        // Emptied first, so only the cached targets of the tier that runs below end up in the
        // list.
        deletList.Clear();
        CheckFiveLinksSkill();
        CheckEightLinksSkill();
        CheckTenLinksSkill();
        SoundManage.Instance.PlaySound("V_mushroomS2");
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

        }
    }

    /// <summary>
    /// 蘑菇皮的5连线效果
    /// </summary>
    void PlayFiveLinksSkill()
    {
        // Copies the cached five-link targets. If List0 is empty, nothing is added and nothing is
        // cleared.
        List0.ForEach(x => {
            deletList.Add(x);
        });

        Remove(7);
    }

    /// <summary>
    /// 蘑菇皮的8连线效果
    /// </summary>
    void PlayEightLinksSkill()
    {
        List1.ForEach(x => {
            deletList.Add(x);
        });

        Remove(10);
    }

    /// <summary>
    /// 蘑菇皮的10连线效果
    /// </summary>
    void PlayTenLinksSkill()
    {
        List2.ForEach(x => {
            deletList.Add(x);
        });

        Remove(20);
    }

    public override void PlaySkillSecondAttack()
    {
    }

    void Remove(int num)
    {

        //特效+移除对象
        for (int i = 0; i < deletList.Count; i++)
        {
            int row = (int)deletList[i].x;
            //行
            int col = (int)deletList[i].y;
            //列
            EffectManage.Instance.PlayBlackHoleEffect(GridsManage.Instance.GetMapPos(row, col));

        }
        // The cells are cleared 0.5 s after their black-hole effects start.
        Invoke("RemoveSprite", 0.5f);
    }

    void RemoveSprite()
    {
        for (int i = 0; i < deletList.Count; i++)
        {
            int row = (int)deletList[i].x;
            //行
            int col = (int)deletList[i].y;
            //列
            BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(row, col), row, col, true);

            // A Normal sprite goes through SpriteManage, other states use Eliminate, and an empty
            // cell tries stone and then mud.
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

        }

        // Emptied after use, so the next PlayTrailing or LinksSkill starts from an empty list
        // unless a preview refills it.
        deletList.Clear();
    }

    public override void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
    {
        SpriteManage.Instance.DisplayTouchPanForMogu(row, col, isScoreToSkill);
    }

    public override void PlayHeroSkill()
    {
        SoundManage.Instance.PlaySound("V_mushroomS1");
        EffectManage.Instance.PlayMoguheroSkill(GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.touchPanCol));
    }

}
