/*
 * Keeps the running score for a level and shows it on a progress bar with three star markers.
 * Start reads the level's maximum score, positions the stars along a 278-unit bar and hides the
 * bar. AddScore, GetScoreByStepAndHero and AddStepScore each add to NowScore and call SetBar.
 * SetBar resizes and shows the bar and lights any star whose mark it passes. StarType reports the
 * last star lit.
 */
using UnityEngine;

public class ScoreManage : MonoBehaviour
{
    public enum StarTypeE
    {
        Copper,
        Silver,
        Glod,
        NULL,
    }
    public tk2dSlicedSprite barBG;
    public tk2dSlicedSprite bar;
    public tk2dSprite star1;
    public tk2dSprite star2;
    public tk2dSprite star3;
    public float star1_Percent;
    public float star2_Percent;
    public float star3_Percent;
    StarTypeE starType = StarTypeE.NULL;
    [HideInInspector]
    public int NowScore = 0;
    private int totalScore = 0;
    private float totalLong = 0;
    private float nowLong = 0;
    static private ScoreManage inst = null;
    private ScoreManage()
    {
        inst = this;
    }

    public int TotalScore
    {
        get
        {
            return totalScore;
        }
    }

    public StarTypeE StarType
    {
        get
        {
            return starType;
        }
    }

    public static ScoreManage Instance
    {
        get
        {
            return inst;
        }
    }

    void Start()
    {
        totalScore = LevelMapScore.CreateLevelMaxScrore(GameDate.bigLevelIndex);
        totalLong = 278;
        nowLong = bar.dimensions.x;
        // Star x runs from -139 to 139 across the bar's centre: a percent of 0.5 gives x 0, and
        // 0.8 gives 83.4.
        star1.transform.localPosition = new Vector3(totalLong * star1_Percent - totalLong * 0.5f, -10, -2);
        star2.transform.localPosition = new Vector3(totalLong * star2_Percent - totalLong * 0.5f, -10, -2);
        star3.transform.localPosition = new Vector3(totalLong * star3_Percent - totalLong * 0.5f, -10, -2);
        // The bar stays hidden until the first SetBar call.
        bar.gameObject.SetActive(false);
    }

    void DspTestNum(int num)
    {
    }

    /// <summary>
    /// Maps the hero type to an index from 0 to 7 for LevelMapScore, adds that score and returns
    /// it; a hero type not listed adds 0 but still refreshes the bar.
    /// </summary>
    public int GetScoreByStepAndHero()
    {
        int lifeScore = 0;
        switch (HeroManage.Instance.HeroType)
        {
            case LevelMapType.Fanqie:
                lifeScore = LevelMapScore.CreateLeftStepScore(0);
                break;
            case LevelMapType.Tudou:
                lifeScore = LevelMapScore.CreateLeftStepScore(1);
                break;
            case LevelMapType.Luobo:
                lifeScore = LevelMapScore.CreateLeftStepScore(2);
                break;
            case LevelMapType.Yangcong:
                lifeScore = LevelMapScore.CreateLeftStepScore(3);
                break;
            case LevelMapType.Mogu:
                lifeScore = LevelMapScore.CreateLeftStepScore(4);
                break;
            case LevelMapType.Wandou:
                lifeScore = LevelMapScore.CreateLeftStepScore(5);
                break;
            case LevelMapType.Qiezi:
                lifeScore = LevelMapScore.CreateLeftStepScore(6);
                break;
            case LevelMapType.Lajiao:
                lifeScore = LevelMapScore.CreateLeftStepScore(7);
                break;
        }
        NowScore += lifeScore;
        SetBar();
        return lifeScore;
    }

    public void AddScore(int num)
    {
        NowScore += num;
        SetBar();
    }
    void SetBar()
    {
        // Bar length is the score fraction of 278 plus 20, capped at 278; for example, 5000 of
        // 20000 gives 0.25 * 278 + 20 = 89.5. If totalScore is 0 the float division gives infinity
        // or NaN, and both fall into the capped branch.
        nowLong = ((float)NowScore / totalScore) * totalLong + 20;
        if (nowLong < totalLong)
        {
            bar.dimensions = new Vector2(nowLong, bar.dimensions.y);
        }
        else
        {
            nowLong = totalLong;
            bar.dimensions = new Vector2(nowLong, bar.dimensions.y);
        }
        // Stars compare the bar length, including the +20 offset, with totalLong times each
        // percent, so a star lights slightly before the score fraction reaches it. The sprite
        // check means each star changes, and sets starType, only once.
        if (nowLong > totalLong * star1_Percent && star1.spriteId != star1.GetSpriteIdByName("battle_uibronze"))
        {
            star1.spriteId = star1.GetSpriteIdByName("battle_uibronze");
            starType = StarTypeE.Copper;
        }
        if (nowLong > totalLong * star2_Percent && star2.spriteId != star2.GetSpriteIdByName("battle_uisilver"))
        {
            star2.spriteId = star2.GetSpriteIdByName("battle_uisilver");
            starType = StarTypeE.Silver;
        }
        // The gold star uses exact equality, so it lights when the bar is capped at 278 and
        // star3_Percent is 1, or when nowLong lands exactly on the mark.
        if (nowLong == totalLong * star3_Percent && star3.spriteId != star3.GetSpriteIdByName("battle_uiglod"))
        {
            star3.spriteId = star3.GetSpriteIdByName("battle_uiglod");
            starType = StarTypeE.Glod;
        }
        if (!bar.gameObject.activeSelf)
        {
            bar.gameObject.SetActive(true);
        }
    }

    public void AddStepScore()
    {
        switch (HeroManage.Instance.HeroType)
        {
            case LevelMapType.Fanqie:
                // The bonus per remaining step depends on the hero; for example, Mogu with 3 steps
                // left adds 2400 * 3 = 7200.
                NowScore += 1050 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Tudou:
                NowScore += 1200 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Luobo:
                NowScore += 1500 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Yangcong:
                NowScore += 1350 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Mogu:
                NowScore += 2400 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Wandou:
                NowScore += 1650 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Qiezi:
                NowScore += 2250 * FailureManage.Instance.RemainNum;
                break;
            case LevelMapType.Lajiao:
                NowScore += 1500 * FailureManage.Instance.RemainNum;
                break;
            default:
                // An unlisted hero type logs a warning and returns without updating the bar.
                Debug.LogWarning("type error!");
                return;
        }

        SetBar();
    }


}
