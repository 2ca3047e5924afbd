/*
 * Shows the level-clear board and records the level's results. Start runs once when the board
 * appears. It saves the high score and medal state, marks tutorial and statistics points, draws
 * the level number and award slots, and starts two timers. DymicScore repeats every 0.1 s to count
 * the score up through DspScore, and DspAnimation runs after 0.5 s to play the medal and, a second
 * later, PlayEffect. When the eighth tutorial is done, UpdateAchievement pushes this level's
 * counters into saved achievements and opens a popup held in achiCheckObj. The next, share and
 * close handlers do nothing while that popup shows a menu; next and close then load the loading
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinBoard : MonoBehaviour
{
    /// <summary>
    /// Divisor for the count-up step: the shown score climbs by NowScore / 50 per tick, so larger
    /// scores finish in about 50 ticks of 0.1 s, roughly five seconds.
    /// </summary>
    private const int TIMES = 50;

    //==========================================
    public GameObject medalEffect;
    /// <summary>
    /// Switched on by DspScore once the running count passes the high score read in Start; it is
    /// never switched off here.
    /// </summary>
    public GameObject newWord;
    /// <summary>
    /// Each button field, along with closelButton, has its tk2dButton view camera set to the screen
    /// camera by SetAnchorCamera.
    /// </summary>
    public GameObject NextLevelButton;
    public GameObject sharelButton;
    public GameObject closelButton;
    //========================================
    public GameObject NextLevelButton02;
    public GameObject sharelButton02;

    ////=============================
    public GameObject NextLevelButton03;
    public GameObject sharelButton03;

    public GameObject sharelButton04;

    /// <summary>
    /// shareBoard and noShareBoard are mutually exclusive; ManageShareButton activates exactly one
    /// of them, depending on whether sharing is enabled.
    /// </summary>
    public GameObject shareBoard;
    public GameObject noShareBoard;

    /// <summary>
    /// Spine medal prefab instantiated under the board in Start; DspAnimation picks which animation
    /// it plays.
    /// </summary>
    private GameObject medalAnimation2;

    //关卡数
    public GameObject numBoard;
    /// <summary>
    /// Only moved by ResetNumPosFor999, which makes room for a third level digit.
    /// </summary>
    public GameObject word01;
    public GameObject word02;

    /// <summary>
    /// Level number digits, most significant first; levelNum03 is switched on only for levels of
    /// 100 and above.
    /// </summary>
    public tk2dSprite levelNum01;
    public tk2dSprite levelNum02;
    public tk2dSprite levelNum03;

    /// <summary>
    /// DspAward hides entry 0 and shows entry 1 when the level gave no awards; when there are
    /// awards, both keep their scene state.
    /// </summary>
    public Transform[] _NothingTr;

    /// <summary>
    /// Score digit slots, most significant first; DspScore switches on as many as the count has
    /// digits, up to six.
    /// </summary>
    public tk2dSprite num01;
    public tk2dSprite num02;
    public tk2dSprite num03;
    public tk2dSprite num04;
    public tk2dSprite num05;
    public tk2dSprite num06;

    /// <summary>
    /// Award display slots, filled in list order by DspAward; a fifth or later award has no slot.
    /// </summary>
    public award award01;
    public award award02;
    public award award03;
    public award award04;

    /// <summary>
    /// Popup instance created only by UpdateAchievement; otherwise it stays null and the button
    /// handlers skip their popup check.
    /// </summary>
    private GameObject achiCheckObj;

    /// <summary>
    /// When sharing is enabled, ManageShareButton shows the Android one and hides the iOS one;
    /// otherwise both keep their scene state.
    /// </summary>
    public GameObject downButtonForIos;
    public GameObject downButtonForAndroid;

    //==========================================

    //通关过关按钮回调
    public delegate void CloseButtonPressDelegate();

    /// <summary>
    /// Raised by CloseButtonPress, at most once, before the loading scene is requested.
    /// </summary>
    public event CloseButtonPressDelegate CloseButtonPressEvent;

    #region=======================

    //==============================
    private int levelNum;
    /// <summary>
    /// The score currently drawn by the count-up; it rises by _times each tick until it reaches
    /// NowScore.
    /// </summary>
    private int _num;
    private int _times;
    /// <summary>
    /// The high score as it was before Start may overwrite it, so DspScore compares against the
    /// previous best.
    /// </summary>
    private int _oldHighScore;

    /// <summary>
    /// Screen camera of the main camera's tk2dCamera, fetched in SetAnchorCamera.
    /// </summary>
    private Camera screenCamera;

    private static WinBoard inst = null;
    public static WinBoard Instance { get { return inst; } }
    /// <summary>
    /// Instance is assigned in the constructor, so it refers to the most recently constructed
    /// WinBoard; nothing here clears it.
    /// </summary>
    private WinBoard() { inst = this; }

    private void Awake()
    {
        // Buttons get their view camera in Awake, before Start runs; CloseMenu repeats this after
        // the achievement popup closes.
        SetAnchorCamera();
    }

    // Use this for initialization
    void Start()
    {
        // Flags the current result as a win for achievement checks before anything else in Start.
        GameDate.SetCurrGameResultForAchiCheck(true);

        // levelNum is copied once here; DspLeveNum, the statistics calls and the tutorial checks
        // below all read this copy.
        levelNum = GameDate.bigLevelIndex;
        BuriedPoint.CollectStageWinPoint(levelNum);

        // Runs before DspLeveNum, so the third digit slot is already active and placed when its
        // sprite is set.
        if (levelNum >= 100)
        {
            ResetNumPosFor999();
        }

        _num = 0;
        // Example: NowScore 1234 gives a step of 24. The count reaches 1224 on tick 51 and is
        // clamped to 1234 on tick 52. Scores under 50 give 0 from the division, so Max raises the
        // step to 1.
        _times = Mathf.Max(1, ScoreManage.Instance.NowScore / TIMES);

        // The old best is kept in _oldHighScore before it is replaced, so the new-record word
        // still appears while the count climbs past it.
        _oldHighScore = LevelMapScore.GetHightScore();
        if (ScoreManage.Instance.NowScore > _oldHighScore)
        {
            LevelMapScore.SetHightScore(ScoreManage.Instance.NowScore);
        }
        // The medal is saved here, not when DspAnimation shows it 0.5s later, since next or close
        // may unload the scene before then. StarTypeE.NULL saves LOCK.
        GameDate.SetCurrBigLvStateSign(ScoreManage.Instance.StarType == ScoreManage.StarTypeE.Glod ? GameBigLvStateEnum.GOLD
            : ScoreManage.Instance.StarType == ScoreManage.StarTypeE.Silver ? GameBigLvStateEnum.SILVER
            : ScoreManage.Instance.StarType == ScoreManage.StarTypeE.Copper ? GameBigLvStateEnum.COPPER : GameBigLvStateEnum.LOCK);

        GameDate.SetHasPassedBigLvNums();
        //===============================
        medalEffect = Instantiate(medalEffect) as GameObject;
        medalEffect.transform.parent = transform;
        medalEffect.transform.localPosition = new Vector3(0, 238, -8);
        //===============================
        InvokeRepeating("DymicScore", 0f, 0.1f);
        //=====================================
        DspLeveNum();
        //===================================
        DspAward();
        //==================================
        SoundManage.Instance.PlaySound("U_winS3");
        //=========================
        medalAnimation2 = Instantiate(Resources.Load("spinePrefabs/UI_Medal")) as GameObject;
        medalAnimation2.transform.parent = transform;
        medalAnimation2.transform.localPosition = new Vector3(0, 190, -10);
        // DspAnimation runs half a second later and uses medalAnimation2, created just above.
        Invoke("DspAnimation", 0.5f);
        //===============================
        if (TeachForPlay.IsCompleteTeachEighth())
        {
            UpdateAchievement();
        }
        //完成关卡
        GameDate.PlayOver();
        // Adds one to the stored power value each time a level is won.
        GameDate.SetCurrPower(GameDate.GetCurrPower() + 1);

        TeachManage.Instance.PlayTeach19();
        TeachManage.Instance.PlayTeach52();

        // Each level-specific tutorial flag is set only the first time that level is cleared; for
        // level 5, teach point 33 is also recorded only that first time.
        if (levelNum == 12 && !TeachForPlay.IsLevel12Complete())
        {
            TeachForPlay.Level12Complete();
        }

        if (levelNum == 5 && !TeachForPlay.IsLevel05Complete())
        {
            TeachForPlay.Level05Complete();
            BuriedPoint.CollectTeachPoint(33);
        }

        if (levelNum == 7 && !TeachForPlay.IsLevel07Complete())
        {
            TeachForPlay.Level07Complete();
        }

        // Called after everything else in Start, so the share board choice is the last layout
        // change made here.
        ManageShareButton();
        CreateBuriedPointData();
    }

    //数据统计
    private void CreateBuriedPointData()
    {
        // Records the step count from FailureManage alongside the level for the clear statistics.
        BuriedPoint.CollectStageWinStepsPoint(levelNum, FailureManage.Instance.GetStepNum());

        // A revive-clear point is recorded only when the step dock is active and at least one
        // revive was used.
        if (stepDock.Instance.gameObject.activeSelf && stepDock.Instance.reliveNum > 0)
        {
            BuriedPoint.CollectReviveClearStagePoint(levelNum);
        }
    }

    private void ManageShareButton()
    {
        if (PlatformInterface.getInstance().isShareEnable())
        {
            shareBoard.SetActive(true);
            noShareBoard.SetActive(false);

            downButtonForAndroid.SetActive(true);
            downButtonForIos.SetActive(false);
        }
        else
        {
            shareBoard.SetActive(false);
            noShareBoard.SetActive(true);
        }
    }

    private void ResetNumPosFor999()
    {
        // Widens the number board to 243 by 58 and shifts the two words and three digit slots so
        // that three digits fit between the words.
        numBoard.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(243, 58);

        word01.transform.localPosition = new Vector3(-65, 0, -1);
        word02.transform.localPosition = new Vector3(61, 0, -1);

        levelNum01.transform.localPosition = new Vector3(-32, 0, -1);
        levelNum02.transform.localPosition = new Vector3(-4, 0, -1);
        levelNum03.gameObject.SetActive(true);
        levelNum03.transform.localPosition = new Vector3(27, 0, -1);
    }

    private void SetAnchorCamera()
    {
        GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
        // The main camera must carry a tk2dCamera; its ScreenCamera becomes the view camera for
        // every listed button.
        screenCamera = cameraObj.GetComponent<tk2dCamera>().ScreenCamera;

        NextLevelButton03.GetComponent<tk2dButton>().viewCamera = screenCamera;
        sharelButton03.GetComponent<tk2dButton>().viewCamera = screenCamera;

        sharelButton04.GetComponent<tk2dButton>().viewCamera = screenCamera;

        NextLevelButton02.GetComponent<tk2dButton>().viewCamera = screenCamera;
        sharelButton02.GetComponent<tk2dButton>().viewCamera = screenCamera;

        NextLevelButton.GetComponent<tk2dButton>().viewCamera = screenCamera;
        sharelButton.GetComponent<tk2dButton>().viewCamera = screenCamera;

        closelButton.GetComponent<tk2dButton>().viewCamera = screenCamera;
    }

    /// <summary>
    /// Pairs an award type with its count, so DspAward can list only the nonzero awards in a fixed
    /// order.
    /// </summary>
    private class AwardObj
    {
        public JInnangManage.JNObjectType type;
        public int num;
    }

    private void DspAward()
    {
        // Entries are added in a fixed order: the eight vegetable counts, then bomb, radar,
        // exchange and add-step pieces, each only if its count is above zero.
        List<AwardObj> list = new List<AwardObj>();

        if (JInnangManage.Instance.GetFanqieYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Fanqie;
            obj.num = JInnangManage.Instance.GetFanqieYF();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetTudouYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Tudou;
            obj.num = JInnangManage.Instance.GetTudouYF();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetLouboYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Loubo;
            obj.num = JInnangManage.Instance.GetLouboYF();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetYangcongYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Yangcong;
            obj.num = JInnangManage.Instance.GetYangcongYF();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetMoguYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Mogu;
            obj.num = JInnangManage.Instance.GetMoguYF();
            list.Add(obj);
        }


        if (JInnangManage.Instance.GetWandouYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Wandou;
            obj.num = JInnangManage.Instance.GetWandouYF();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetQieziYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Qiezi;
            obj.num = JInnangManage.Instance.GetQieziYF();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetLajiaoYF() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Lajiao;
            obj.num = JInnangManage.Instance.GetLajiaoYF();
            list.Add(obj);
        }

        //====================
        if (JInnangManage.Instance.GetBombPiece() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Bomb;
            obj.num = JInnangManage.Instance.GetBombPiece();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetRadarPiece() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Radar;
            obj.num = JInnangManage.Instance.GetRadarPiece();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetExchangePiece() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.Exchange;
            obj.num = JInnangManage.Instance.GetExchangePiece();
            list.Add(obj);
        }

        if (JInnangManage.Instance.GetAddStepPiece() > 0)
        {
            AwardObj obj = new AwardObj();
            obj.type = JInnangManage.JNObjectType.AddStep;
            obj.num = JInnangManage.Instance.GetAddStepPiece();
            list.Add(obj);
        }

        // All four slots start hidden, so a slot shows only if the list reaches its index; with
        // two awards, slots 3 and 4 stay hidden.
        award01.gameObject.SetActive(false);
        award02.gameObject.SetActive(false);
        award03.gameObject.SetActive(false);
        award04.gameObject.SetActive(false);

        // With an empty list, the first _NothingTr object is hidden and the second is shown.
        if (list.Count == 0)
        {
            _NothingTr[0].gameObject.SetActive(false);
            _NothingTr[1].gameObject.SetActive(true);
        }

        // Each shown slot's SetAward also adds its count to saved totals, so an award is credited
        // as it is displayed.
        for (int i = 0; i < list.Count; i++)
        {
            switch (i)
            {
                case 0:
                    award01.gameObject.SetActive(true);
                    award01.SetAward(list[i].type, list[i].num);
                    break;

                case 1:
                    award02.gameObject.SetActive(true);
                    award02.SetAward(list[i].type, list[i].num);
                    break;

                case 2:
                    award03.gameObject.SetActive(true);
                    award03.SetAward(list[i].type, list[i].num);
                    break;

                case 3:
                    award04.gameObject.SetActive(true);
                    award04.SetAward(list[i].type, list[i].num);
                    break;

                // A fifth or later entry has no slot and is only logged.
                default:
                    Debug.LogWarning("i error " + i);
                    break;
            }
        }
    }

    //动画
    private void DspAnimation()
    {
        // The medal kind decides the animation, sound and statistics. StarTypeE.NULL plays
        // nothing.
        if (ScoreManage.Instance.StarType == ScoreManage.StarTypeE.Copper)
        {
            SoundManage.Instance.PlaySound("U_winS1");
            medalAnimation2.GetComponent<SpineAnimation>().Play("copper", true);

            //数据统计
            BuriedPoint.CollectTongPaiPoint(levelNum);                         //铜牌
            BuriedPoint.CollectTongGuanJiangPaiPoint(levelNum, 0);             //铜奖牌
        }
        else if (ScoreManage.Instance.StarType == ScoreManage.StarTypeE.Silver)
        {
            SoundManage.Instance.PlaySound("U_winS1");
            medalAnimation2.GetComponent<SpineAnimation>().Play("silver", true);

            //数据统计
            BuriedPoint.CollectYinPaiPoint(levelNum);                          //银牌
            BuriedPoint.CollectTongGuanJiangPaiPoint(levelNum, 1);             //银奖牌
        }
        else if (ScoreManage.Instance.StarType == ScoreManage.StarTypeE.Glod)
        {
            SoundManage.Instance.PlaySound("U_winS2");
            medalAnimation2.GetComponent<SpineAnimation>().Play("golden", true);

            //数据统计
            BuriedPoint.CollectJinPaiPoint(levelNum);                          //金牌
            BuriedPoint.CollectTongGuanJiangPaiPoint(levelNum, 2);             //金奖牌
        }
        // Scheduled whatever the medal kind, so the particle effect plays one second later even
        // for StarTypeE.NULL.
        Invoke("PlayEffect", 1f);
    }

    //特效

    private void PlayEffect()
    {
        // Plays the first ParticleSystem found on the medal effect clone or its children.
        medalEffect.GetComponentInChildren<ParticleSystem>().Play();
    }

    //关卡数
    private void DspLeveNum()
    {
        // A level of 0 or below draws nothing. Example: level 7 uses number12_7 in slot one,
        // placed at x -1, and hides slot two.
        if (levelNum > 0 && levelNum < 10)
        {
            levelNum01.spriteId = levelNum01.GetSpriteIdByName("number12_" + levelNum);
            levelNum01.transform.localPosition = new Vector3(-1, 0, -1);
            levelNum02.gameObject.SetActive(false);
        }
        else if (levelNum >= 10 && levelNum < 100)
        {
            // Level 42 gives 42 / 10 = 4 and 42 % 10 = 2 for the two slots.
            levelNum01.spriteId = levelNum01.GetSpriteIdByName("number12_" + levelNum / 10);
            levelNum02.spriteId = levelNum02.GetSpriteIdByName("number12_" + levelNum % 10);
        }
        else if (levelNum >= 100)
        {
            // Level 123 gives 1, (123 / 10) % 10 = 2 and 3; ResetNumPosFor999 activated and placed
            // the third slot earlier in Start.
            levelNum01.spriteId = levelNum01.GetSpriteIdByName("number12_" + levelNum / 100);
            levelNum02.spriteId = levelNum02.GetSpriteIdByName("number12_" + (levelNum / 10) % 10);
            levelNum03.spriteId = levelNum03.GetSpriteIdByName("number12_" + levelNum % 10);
        }
    }

    //分数
    private void DymicScore()
    {
        // The inner += updates _num before the comparison, so the condition tests the advanced
        // value and the result is clamped to NowScore. With NowScore 0, the first tick sets _num
        // back to 0, draws no digits and cancels.
        _num = (_num += _times) > ScoreManage.Instance.NowScore ? ScoreManage.Instance.NowScore : _num;
        DspScore(_num);
        // Stops the repeat once the final score is drawn.
        if (_num >= ScoreManage.Instance.NowScore)
        {
            CancelInvoke("DymicScore");
        }
    }

    /// <summary>
    /// Runs on every tick, so newWord appears as soon as the running
    /// count passes the old best. Digit slots are only ever switched on; this works because the
    /// count only rises. 0 and values of a million or more leave the sprites unchanged.
    /// </summary>
    private void DspScore(int num)
    {
        if (num > _oldHighScore)
        {
            newWord.SetActive(true);
        }

        if (num > 0 && num < 10)
        {
            num01.gameObject.SetActive(true);
            num01.spriteId = num01.GetSpriteIdByName("number6_" + num);
        }
        else if (num >= 10 && num < 100)
        {
            num01.gameObject.SetActive(true);
            num02.gameObject.SetActive(true);
            num01.spriteId = num01.GetSpriteIdByName("number6_" + num / 10);
            num02.spriteId = num02.GetSpriteIdByName("number6_" + num % 10);
        }
        else if (num >= 100 && num < 1000)
        {
            num01.gameObject.SetActive(true);
            num02.gameObject.SetActive(true);
            num03.gameObject.SetActive(true);

            // Example: 472 splits into 472 / 100 = 4, (472 / 10) % 10 = 7 and 472 % 10 = 2, drawn
            // left to right.
            int x4 = num / 100;
            int x3 = (num / 10) % 10;
            int x2 = num % 10;

            num01.spriteId = num01.GetSpriteIdByName("number6_" + x4);
            num02.spriteId = num02.GetSpriteIdByName("number6_" + x3);
            num03.spriteId = num03.GetSpriteIdByName("number6_" + x2);
        }
        else if (num >= 1000 && num < 10000)
        {
            num01.gameObject.SetActive(true);
            num02.gameObject.SetActive(true);
            num03.gameObject.SetActive(true);
            num04.gameObject.SetActive(true);

            int x5 = num / 1000;
            int x4 = (num / 100) % 10;
            int x3 = (num / 10) % 10;
            int x2 = num % 10;

            num01.spriteId = num01.GetSpriteIdByName("number6_" + x5);
            num02.spriteId = num02.GetSpriteIdByName("number6_" + x4);
            num03.spriteId = num03.GetSpriteIdByName("number6_" + x3);
            num04.spriteId = num04.GetSpriteIdByName("number6_" + x2);
        }
        else if (num >= 10000 && num < 100000)
        {
            num01.gameObject.SetActive(true);
            num02.gameObject.SetActive(true);
            num03.gameObject.SetActive(true);
            num04.gameObject.SetActive(true);
            num05.gameObject.SetActive(true);

            // Each digit is the number divided by its place value, modulo 10; 38105 gives 3, 8, 1,
            // 0, 5.
            int x6 = num / 10000;
            int x5 = (num / 1000) % 10;
            int x4 = (num / 100) % 10;
            int x3 = (num / 10) % 10;
            int x2 = num % 10;

            num01.spriteId = num01.GetSpriteIdByName("number6_" + x6);
            num02.spriteId = num02.GetSpriteIdByName("number6_" + x5);
            num03.spriteId = num03.GetSpriteIdByName("number6_" + x4);
            num04.spriteId = num04.GetSpriteIdByName("number6_" + x3);
            num05.spriteId = num05.GetSpriteIdByName("number6_" + x2);
        }
        else if (num >= 100000 && num < 1000000)
        {
            num01.gameObject.SetActive(true);
            num02.gameObject.SetActive(true);
            num03.gameObject.SetActive(true);
            num04.gameObject.SetActive(true);
            num05.gameObject.SetActive(true);
            num06.gameObject.SetActive(true);
            //===================================================
            int x7 = num / 100000;
            int x6 = (num / 10000) % 10;
            int x5 = (num / 1000) % 10;
            int x4 = (num / 100) % 10;
            int x3 = (num / 10) % 10;
            int x2 = num % 10;

            num01.spriteId = num01.GetSpriteIdByName("number6_" + x7);
            num02.spriteId = num02.GetSpriteIdByName("number6_" + x6);
            num03.spriteId = num03.GetSpriteIdByName("number6_" + x5);
            num04.spriteId = num04.GetSpriteIdByName("number6_" + x4);
            num05.spriteId = num05.GetSpriteIdByName("number6_" + x3);
            num06.spriteId = num06.GetSpriteIdByName("number6_" + x2);
        }
    }

    private void UpdateAchievement()
    {
        // Each kill counter from this level is passed to all three tiers of its achievement.
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.FanQie100, AchievementManage.Instance.killFanqieNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.FanQie500, AchievementManage.Instance.killFanqieNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.FanQie1000, AchievementManage.Instance.killFanqieNum);

        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.TuDou100, AchievementManage.Instance.killTudouNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.TuDou500, AchievementManage.Instance.killTudouNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.TuDou1000, AchievementManage.Instance.killTudouNum);

        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.LuoBo100, AchievementManage.Instance.killLouboNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.LuoBo500, AchievementManage.Instance.killLouboNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.LuoBo1000, AchievementManage.Instance.killLouboNum);

        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.YangCong100, AchievementManage.Instance.killYangcongNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.YangCong500, AchievementManage.Instance.killYangcongNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.YangCong1000, AchievementManage.Instance.killYangcongNum);

        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.UseLeiDaOnce, AchievementManage.Instance.useRadarNum);
        GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.UseBombOnce, AchievementManage.Instance.useBombNum);

        // The three level-completion achievements all receive the current level index.
        GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLv20, GameDate.bigLevelIndex);
        GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLv40, GameDate.bigLevelIndex);
        GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLv60, GameDate.bigLevelIndex);

        // The two step achievements take their values from different sources:
        // AchievementManage.stepNum and FailureManage's step count.
        GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLvWithLessLine3, AchievementManage.Instance.stepNum);
        GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLvLeftLineZero, FailureManage.Instance.GetStepNum());

        // The popup prefab is loaded from Resources and anchored to the tk2d screen camera;
        // achiCheckObj keeps it for the button handlers.
        achiCheckObj = Instantiate(Resources.Load("achiCheckObj")) as GameObject;
        achiCheckObj.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;

        achiCheckObj awardClass = achiCheckObj.GetComponent<achiCheckObj>();
        //添加关闭事件
        awardClass.closePopupAchiCompleteMenuEvent += new achiCheckObj.closePopupAchiCompleteMenuHandleEvent(CloseMenu);
        awardClass.updateTotalGemAndPropsEvent += new achiCheckObj.updateTotalGemAndPropsHandleEvent(NotingTodo);

        // Asks the popup to check and show completed achievements, passing CompleteLv20 as the id.
        awardClass.CheckAndShowCompleteAchiMenu(GameDate.AchievementIdName.CompleteLv20);

        // Moves the popup 200 units along negative z from where it was instantiated.
        achiCheckObj.transform.Translate(new Vector3(0, 0, -200));
    }

    private void CloseMenu()
    {
        SetAnchorCamera();
    }

    /// <summary>
    /// Empty handler, subscribed to updateTotalGemAndPropsEvent.
    /// </summary>
    private void NotingTodo()
    {

    }

    private void NextButtonPress()
    {
        // While any of the popup's three menus is visible, the press is ignored; without a popup,
        // the press always proceeds.
        if (achiCheckObj != null)
        {
            achiCheckObj awardClass = achiCheckObj.GetComponent<achiCheckObj>();
            if (awardClass.achiCompleteMenuObj.activeSelf
                || awardClass.achiRewardMenuObj.activeSelf
                || awardClass.shareRewardMenuObj.activeSelf)
            {
                return;
            }
        }

        // Sets the new-level animation flag before the scene change.
        GameDate.SetIsNeedShowAutoAniForOpenNewLv();

        GameDate.nowLevel = "main";
        // Sets nowLevel to main first, then requests the loading scene asynchronously.
        Application.LoadLevelAsync("loading");
    }

    private void ShareButtonPress()
    {
        if (achiCheckObj != null)
        {
            achiCheckObj awardClass = achiCheckObj.GetComponent<achiCheckObj>();
            if (awardClass.achiCompleteMenuObj.activeSelf
                || awardClass.achiRewardMenuObj.activeSelf
                || awardClass.shareRewardMenuObj.activeSelf)
            {
                return;
            }
        }

        // Shares with two empty strings; the iOS handlers below pass dialog or circle as the first
        // argument and skip the popup check.
        PlatformInterface.getInstance().share(string.Empty, string.Empty);
    }

    private void ShareButtonPressForIosWeixin()
    {
        PlatformInterface.getInstance().share("dialog", string.Empty);
    }

    private void ShareButtonPressForIosFriends()
    {
        PlatformInterface.getInstance().share("circle", string.Empty);
    }


    private void CloseButtonPress()
    {
        if (achiCheckObj != null)
        {
            achiCheckObj awardClass = achiCheckObj.GetComponent<achiCheckObj>();
            if (awardClass.achiCompleteMenuObj.activeSelf
                || awardClass.achiRewardMenuObj.activeSelf
                || awardClass.shareRewardMenuObj.activeSelf)
            {
                return;
            }
        }

        //=========================================
        if (CloseButtonPressEvent != null)
        {
            // Invokes the subscribers, then clears the event so a second press cannot raise it
            // again.
            CloseButtonPressEvent();
            CloseButtonPressEvent = null;
        }

        //====================
        GameDate.nowLevel = "main";
        Application.LoadLevelAsync("loading");
    }
    #endregion
}
