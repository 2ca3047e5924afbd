/*
 * Runs a scripted tutorial overlay for a grid-linking puzzle. Each PlayNN step puts guide text on
 * mainBoard, dims the scene with BlackBG and pulls the grid cells or UI objects the player must
 * use in front of that overlay by lowering their z. It then animates a pointing finger and keeps
 * the caller's callback in its EndPlayNNEvent field. The step then waits either for a trigger
 * event raised by another manager (SpriteManage, RadarTool, AddStepTool, ExchangeTool, LoseBoard,
 * NightManage, JInnangManage) or for ButtonPress, which ends the first step whose field is
 * non-null. The matching EndPlayNN puts positions and colours back, invokes the callback and
 * usually clears the field. Steps 63 to 66 and 72 to 77 chain into each other, so the callback
 * given to Play63 or Play72 runs only when the last step of its chain ends.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Text;

//封装每关的引导步骤
public class TeachBoardSmall : MonoBehaviour
{
    /// <summary>
    /// Single-instance handle filled by the private constructor, so Instance returns whichever
    /// TeachBoardSmall was constructed most recently; nothing in this class resets it.
    /// </summary>
    static private TeachBoardSmall inst = null;
    private TeachBoardSmall() { inst = this; }

    /// <summary>
    /// Returns the stored instance without creating one; it is null until a TeachBoardSmall has
    /// been constructed.
    /// </summary>
    static public TeachBoardSmall Instance
    {
        get { return inst; }
    }

    #region Member

    //主物体
    public GameObject mainBoard;
    //按钮
    public GameObject buttonBoard;
    //手指引导
    public GameObject fingerAnimation;
    //动画背景板
    public GameObject BlackBG;
    /// <summary>
    /// Sprite finger used for swipe hints: FingerMoveing tweens it over grid positions and
    /// FingerStop kills its tween and hides it, while fingerAnimation plays a looping tap animation
    /// at one fixed spot.
    /// </summary>
    public tk2dSprite finger;
    /// <summary>
    /// Receives the guide text from SetText, with line breaks already inserted after the 14th and
    /// 28th buffer characters.
    /// </summary>
    public TextMesh text;
    //UI面板颜色
    private Color backColor;
    //文本内容
    private StringBuilder contentText = new StringBuilder();

    //操作精灵对象集合
    private List<RowCol> selectedList = new List<RowCol>();
    //目标板
    private GameObject Targets;

    //失败的保存
    public EndPlayDelegate save63End;
    //复活按钮原位置
    private Vector3 saveButtonPos;
    #endregion

    #region new Delegate
    /// <summary>
    /// 引导02_横向连线
    /// </summary>
    public event EndPlayDelegate EndPlay02Event = null;
    /// <summary>
    /// 引导03_竖向连线
    /// </summary>
    public event EndPlayDelegate EndPlay03Event = null;
    /// <summary>												 
    /// 引导04_斜向连线												 
    /// </summary>														 
    public event EndPlayDelegate EndPlay04Event = null;
    /// <summary>
    /// 引导06_关卡目标说明
    /// </summary>
    public event EndPlayDelegate EndPlay06Event = null;
    /// <summary>
    /// 引导09_无连消
    /// </summary>
    public event EndPlayDelegate EndPlay09Event = null;
    /// <summary>
    /// 引导11_关卡目标ui引导
    /// </summary>
    public event EndPlayDelegate EndPlay11Event = null;
    /// <summary>
    /// 引导14_英雄引导
    /// </summary>
    public event EndPlayDelegate EndPlay14Event = null;
    /// <summary>
    /// 引导15_消除树材减少能量
    /// </summary>
    public event EndPlayDelegate EndPlay15Event = null;
    /// <summary>
    /// 引导16_英雄技能满
    /// </summary>
    public event EndPlayDelegate EndPlay16Event = null;
    /// <summary>
    /// 引导17_英雄技能释放
    /// </summary>
    public event EndPlayDelegate EndPlay17Event = null;
    /// <summary>
    /// 引导19_随机空点
    /// </summary>
    public event EndPlayDelegate EndPlay19Event = null;
    /// <summary>
    /// 引导30_胜利提示
    /// </summary>
    public event EndPlayDelegate EndPlay30Event = null;
    /// <summary>
    /// 引导36_目标泥土
    /// </summary>
    public event EndPlayDelegate EndPlay36Event = null;
    /// <summary>
    /// 引导37_消除泥土
    /// </summary>
    public event EndPlayDelegate EndPlay37Event = null;
    /// <summary>
    /// 引导39_再次提示消除泥土
    /// </summary>
    public event EndPlayDelegate EndPlay39Event = null;
    /// <summary>
    /// 引导44_宝箱
    /// </summary>
    public event EndPlayDelegate EndPlay44Event = null;
    /// <summary>
    /// 引导45_雷达使用
    /// </summary>
    public event EndPlayDelegate EndPlay45Event = null;
    /// <summary>
    /// 引导46_雷达位置
    /// </summary>
    public event EndPlayDelegate EndPlay46Event = null;
    /// <summary>
    /// 引导47_雷达描述
    /// </summary>
    public event EndPlayDelegate EndPlay47Event = null;
    /// <summary>
    /// 引导48_雷达消除泥土
    /// </summary>
    public event EndPlayDelegate EndPlay48Event = null;
    /// <summary>
    /// 引导50_金币袋
    /// </summary>
    public event EndPlayDelegate EndPlay50Event = null;
    /// <summary>
    /// 引导51_消除泥土寻找
    /// </summary>
    public event EndPlayDelegate EndPlay51Event = null;
    /// <summary>
    /// 引导52_地图样式引导
    /// </summary>
    public event EndPlayDelegate EndPlay52Event = null;
    /// <summary>
    /// 引导63_关卡目标不达成
    /// </summary>
    public event EndPlayDelegate EndPlay63Event = null;
    /// <summary>
    /// 引导65_步数增加成功后提示
    /// </summary>
    public event EndPlayDelegate EndPlay65Event = null;
    /// <summary>
    /// 引导66_图文说明道具作用
    /// </summary>
    public event EndPlayDelegate EndPlay66Event = null;
    /// <summary>
    /// 引导67_高智玩家黑暗模式
    /// </summary>
    public event EndPlayDelegate EndPlay67Event = null;
    /// <summary>
    /// 引导68_手指点击屏幕
    /// </summary>
    public event EndPlayDelegate EndPlay68Event = null;
    /// <summary>
    /// 引导71_强调分数目标
    /// </summary>
    public event EndPlayDelegate EndPlay71Event = null;
    /// <summary>
    /// 引导72_点击交换道具
    /// </summary>
    public event EndPlayDelegate EndPlay72Event = null;
    /// <summary>
    /// 引导75_使用成功
    /// </summary>
    public event EndPlayDelegate EndPlay75Event = null;
    /// <summary>
    /// 引导76_连接交换完毕位置的树材
    /// </summary>
    public event EndPlayDelegate EndPlay76Event = null;
    /// <summary>
    /// 引导77_图文说明道具作用
    /// </summary>
    public event EndPlayDelegate EndPlay77Event = null;
    /// <summary>
    /// 引导78_金宝箱出现
    /// </summary>
    public event EndPlayDelegate EndPlay78Event = null;
    /// <summary>
    /// 引导80_复活引导
    /// </summary>
    public event EndPlayDelegate EndPlay80Event = null;
    /// <summary>
    /// 引导83_可消除障碍物教学
    /// </summary>
    public event EndPlayDelegate EndPlay83Event = null;
    /// <summary>
    /// 引导84_图文说明消除障碍
    /// </summary>
    public event EndPlayDelegate EndPlay84Event = null;
    /// <summary>
    /// 引导88_障碍物教学
    /// </summary>
    public event EndPlayDelegate EndPlay88Event = null;
    /// <summary>
    /// 引导92_战斗界面提示
    /// </summary>
    public event EndPlayDelegate EndPlay92Event = null;
    /// <summary>
    /// 引导93_在规定时间内完成关卡目标
    /// </summary>
    public event EndPlayDelegate EndPlay93Event = null;
    #endregion

    private void Awake()
    {
        // Must run before any step: it replaces the fingerAnimation prefab reference with a scene
        // instance that every later tap-hint step moves and activates.
        CreateAnimation();
        // The text panel and dark overlay start visible; later steps switch them on and off per
        // step.
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
    }

    public void OnDestroy()
    {
        // DOTween.Clear kills every active tween in the game, not only this board's finger tween,
        // and the false argument keeps DOTween itself alive.
        DG.Tweening.DOTween.Clear(false);
    }
    //动画初始化
    public void CreateAnimation()
    {
        // Swaps the prefab reference for a fresh instance at the origin; calling this a second
        // time would clone the existing instance and leave the first copy in the scene.
        fingerAnimation = Instantiate(fingerAnimation, Vector3.zero, Quaternion.identity) as GameObject;
        // Parenting to this board makes the local positions used by later steps, such as (258,412)
        // in Play19, relative to the board.
        fingerAnimation.transform.parent = transform;
        fingerAnimation.transform.localPosition = Vector3.zero;
        // Kept hidden until a step that shows a tap hint activates it.
        fingerAnimation.SetActive(false);
    }
    //引导02横向连线
    public void Play02(EndPlayDelegate endEvent)
    {
        // Horizontal-link hint: three cells in row 7, columns 2 to 4, are raised above the overlay
        // and the finger swipes across them.
        SetText(teachWord.hengXiangLianXian_02);

        // selectedList is shared by every highlight step and read again by the end handler, so one
        // highlight step should end before the next begins; clearing it here does not lower cells
        // an unfinished step left raised.
        selectedList.Clear();
        selectedList.Add(new RowCol(7, 2));
        selectedList.Add(new RowCol(7, 3));
        selectedList.Add(new RowCol(7, 4));

        SelectSpriteUp(selectedList);
        // Uses the two-point overload, so the finger slides straight from (7,2) to (7,4) rather
        // than stopping at each cell.
        FingerMoveing(GridsManage.Instance.GetMapPos(7, 2), GridsManage.Instance.GetMapPos(7, 4));
        // += keeps any callback already attached, so calling Play02 twice makes the callback run
        // twice when the step ends.
        EndPlay02Event += endEvent;

        // Steps 02, 03 and 04 all listen on the same Teach020304Event; EndPlay02 and EndPlay03
        // remove themselves from it so the next step's handler is not joined by a stale one.
        SpriteManage.Instance.Teach020304Event += EndPlay02;
    }
    //引导02横向连线结束
    private void EndPlay02()
    {
        // Runs when SpriteManage raises Teach020304Event. It stops the swipe and lowers the cells
        // to z 0, then unsubscribes. This happens before the callback, so a Play03 started from
        // the callback finds the event free of this handler.
        FingerStop();
        SelectSpriteDown(selectedList);
        SpriteManage.Instance.Teach020304Event -= EndPlay02;

        if (EndPlay02Event != null)
        {
            EndPlay02Event();
            // The tracking point is recorded only when a callback was attached; steps 02, 03 and
            // 04 use indexes 1, 2 and 3.
            BuriedPoint.CollectTeachPoint(1);
        }
    }

    //引导03竖向连线
    public void Play03(EndPlayDelegate endEvent)
    {
        // Turns the panel and overlay on explicitly so the step displays correctly even after an
        // end handler that hid them.
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.shuXiangLianXian_03);

        selectedList.Clear();
        // Vertical hint: column 2, rows 5 to 7, with the finger swiping from (5,2) down to (7,2).
        selectedList.Add(new RowCol(5, 2));
        selectedList.Add(new RowCol(6, 2));
        selectedList.Add(new RowCol(7, 2));

        SelectSpriteUp(selectedList);
        FingerMoveing(GridsManage.Instance.GetMapPos(5, 2), GridsManage.Instance.GetMapPos(7, 2));
        EndPlay03Event += endEvent;

        SpriteManage.Instance.Teach020304Event += EndPlay03;
    }
    //引导03竖向连线
    private void EndPlay03()
    {
        // Hides the panel, sprite finger and overlay entirely, leaving the board clear once the
        // vertical step is done.
        mainBoard.SetActive(false);
        finger.gameObject.SetActive(false);
        BlackBG.SetActive(false);
        FingerStop();
        SelectSpriteDown(selectedList);
        SpriteManage.Instance.Teach020304Event -= EndPlay03;

        if (EndPlay03Event != null)
        {
            EndPlay03Event();
            BuriedPoint.CollectTeachPoint(2);
        }
    }

    //引导04斜向连线
    public void Play04(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.xieXiangLianXian_04);

        selectedList.Clear();
        // Diagonal hint: cells (5,4), (6,3) and (7,2), swiped from (5,4) to (7,2).
        selectedList.Add(new RowCol(5, 4));
        selectedList.Add(new RowCol(6, 3));
        selectedList.Add(new RowCol(7, 2));

        SelectSpriteUp(selectedList);
        FingerMoveing(GridsManage.Instance.GetMapPos(5, 4), GridsManage.Instance.GetMapPos(7, 2));
        EndPlay04Event += endEvent;

        SpriteManage.Instance.Teach020304Event += EndPlay04;
    }
    //引导04斜向连线
    private void EndPlay04()
    {
        // Same cleanup as EndPlay03, then records point 3 if a callback is attached.
        mainBoard.SetActive(false);
        finger.gameObject.SetActive(false);
        BlackBG.SetActive(false);
        FingerStop();
        SelectSpriteDown(selectedList);
        if (EndPlay04Event != null)
        {
            EndPlay04Event();
            BuriedPoint.CollectTeachPoint(3);
        }
    }

    //引导06关卡目标板
    public void Play06(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        // A text-only step: the sprite finger is hidden and no grid cells are raised.
        finger.gameObject.SetActive(false);
        SetText(teachWord.guanKaYinDao_lv1_06);

        EndPlay06Event += endEvent;
        // The target board is looked up by tag each time and cached in Targets for EndPlay06;
        // without a TargetsBoard-tagged object the next line throws.
        Targets = GameObject.FindWithTag("TargetsBoard");
        // Puts the target board 10 units lower in z than the overlay so it shows through the
        // dimming; EndPlay06 returns it to local z -12.
        Targets.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        // Lifts the text panel to local y 121 so it clears the target board; the end handler
        // brings it back to 6.
        mainBoard.transform.SetLocalPositionY(121);
    }
    //引导06关卡目标板结束
    private void EndPlay06()
    {
        // Reached only from ButtonPress, which checks EndPlay06Event first of all, so a single
        // press ends this step ahead of any other pending one.
        mainBoard.SetActive(false);
        BlackBG.SetActive(false);
        mainBoard.transform.SetLocalPositionY(6);
        Targets.transform.SetLocalPositionZ(-12);

        if (EndPlay06Event != null)
        {
            EndPlay06Event();
            // Clearing the field is what tells ButtonPress this step is over; without it every
            // press would end step 06 again.
            EndPlay06Event = null;
            BuriedPoint.CollectTeachPoint(5);
        }
    }
    //引导显示的文字
    private void SetText(string str)
    {
        // Reuses one StringBuilder: setting Length to 0 empties it without allocating a new one.
        contentText.Length = 0;
        contentText.Append(str);
        // Breaks lines by character count, not by word. Lengths 15 to 28 get one break after the
        // 14th character, and longer strings get two but never a third. For a 30-character string
        // the first insert shifts the buffer, so the lines hold 14, 13 and 3 characters.
        if (str.Length > 28)
        {
            contentText.Insert(14, "\n");
            contentText.Insert(28, "\n");
        }
        else if (str.Length > 14)
        {
            contentText.Insert(14, "\n");
        }
        // Re-enables the TextMesh object every time text is set.
        text.gameObject.SetActive(true);
        text.text = contentText.ToString();
    }

    //引导九无连消
    public void Play09(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.wuLianYinDaoA_09);

        selectedList.Clear();
        // Five cells across row 5, columns 1 to 5, swiped end to end; the step ends on
        // SpriteManage.Teach09Event.
        selectedList.Add(new RowCol(5, 1));
        selectedList.Add(new RowCol(5, 2));
        selectedList.Add(new RowCol(5, 3));
        selectedList.Add(new RowCol(5, 4));
        selectedList.Add(new RowCol(5, 5));
        SelectSpriteUp(selectedList);
        FingerMoveing(GridsManage.Instance.GetMapPos(5, 1), GridsManage.Instance.GetMapPos(5, 5));
        EndPlay09Event += endEvent;

        SpriteManage.Instance.Teach09Event += EndPlay09;
    }
    //引导09结束
    private void EndPlay09()
    {
        // Clearing EndPlay09Event after the call means a repeated Teach09Event only lowers the
        // cells again and records no second point.
        FingerStop();
        SelectSpriteDown(selectedList);

        if (EndPlay09Event != null)
        {
            EndPlay09Event();
            EndPlay09Event = null;
            BuriedPoint.CollectTeachPoint(8);
        }
    }

    //引导11关卡目标板
    public void Play11(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        // Same layout as step 06 with level-two text: panel lifted to y 121 and target board
        // pulled in front of the overlay.
        finger.gameObject.SetActive(false);
        SetText(teachWord.guanKaYinDao_lv2_11);
        EndPlay11Event += endEvent;

        Targets = GameObject.FindWithTag("TargetsBoard");
        Targets.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        mainBoard.transform.SetLocalPositionY(121);
    }
    //引导11关卡目标板结束
    private void EndPlay11()
    {
        // Unlike EndPlay06 it restores positions but leaves the panel and overlay visible for
        // whatever the callback shows next.
        mainBoard.transform.SetLocalPositionY(6);
        Targets.transform.SetLocalPositionZ(-12);

        if (EndPlay11Event != null)
        {
            EndPlay11Event();
            EndPlay11Event = null;
            BuriedPoint.CollectTeachPoint(10);
        }
    }

    //引导14结英雄引导
    public void Play14(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        finger.gameObject.SetActive(false);
        SetText(teachWord.yingXiongYinDao_14);

        // Sets the hero root's local z to 10 below the overlay's world z so it shows through the
        // dimming; EndPlay14 puts it back to 0.
        HeroManage.Instance.gameObject.transform.SetLocalPositionZ(BlackBG.transform.GetPositionZ() - 10);

        EndPlay14Event += endEvent;
        mainBoard.transform.SetLocalPositionY(121);
    }
    //引导14结英雄引导结束
    private void EndPlay14()
    {
        // ButtonPress calls this only while EndPlay14Event is set, so on that path the restore
        // inside the check always runs.
        if (EndPlay14Event != null)
        {
            mainBoard.transform.SetLocalPositionY(6);
            HeroManage.Instance.gameObject.transform.SetLocalPositionZ(0);
            EndPlay14Event();
            EndPlay14Event = null;
            BuriedPoint.CollectTeachPoint(13);
        }
    }

    //引导15消除树材减少能量
    public void Play15(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        finger.gameObject.SetActive(false);
        SetText(teachWord.xiaoChuShuCaiJiZanNengLiangYinDao_15);
        EndPlay15Event += endEvent;

        // Seven cells forming a V: down from (4,0) to (7,3) and back up to (4,6). The finger
        // follows them in order, 4 seconds per loop.
        selectedList.Clear();
        selectedList.Add(new RowCol(4, 0));
        selectedList.Add(new RowCol(5, 1));
        selectedList.Add(new RowCol(6, 2));
        selectedList.Add(new RowCol(7, 3));
        selectedList.Add(new RowCol(6, 4));
        selectedList.Add(new RowCol(5, 5));
        selectedList.Add(new RowCol(4, 6));
        SelectSpriteUp(selectedList);
        FingerMoveing(selectedList, 4);

        // offsetForTeach is a HeroManage value that this step sets to 50 and ResetFor15 returns to
        // 0 two seconds after the step ends.
        HeroManage.Instance.offsetForTeach = 50;
        HeroManage.Instance.gameObject.transform.SetLocalPositionZ(BlackBG.transform.GetPositionZ() - 10);
        // Turns off the hero dock's collider so it stops receiving hits during this step; Play17
        // turns it back on. Throws if no object carries the HeroDock tag.
        GameObject obj = GameObject.FindGameObjectWithTag("HeroDock");
        obj.GetComponent<BoxCollider>().enabled = false;

        SpriteManage.Instance.Teach15Event += EndPlay15;
    }
    //引导15消除树材减少能量结束
    private void EndPlay15()
    {
        FingerStop();
        SelectSpriteDown(selectedList);
        // Invoke finds ResetFor15 by its name string, so renaming that method stops the reset
        // without any compile error.
        Invoke("ResetFor15", 2f);
        HeroManage.Instance.gameObject.transform.SetLocalPositionZ(0);

        if (EndPlay15Event != null)
        {
            EndPlay15Event();
            EndPlay15Event = null;
            BuriedPoint.CollectTeachPoint(14);
        }
    }
    private void ResetFor15()
    {
        // Delayed second half of EndPlay15's cleanup.
        HeroManage.Instance.offsetForTeach = 0;
    }

    //引导16英雄技能满提示
    public void Play16(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        finger.gameObject.SetActive(false);
        SetText(teachWord.yinXiongJiNengManTiShi_16);
        // Text-only step that raises the hero area as Play14 does but leaves the panel height
        // alone; it ends through ButtonPress.
        HeroManage.Instance.gameObject.transform.SetLocalPositionZ(BlackBG.transform.GetPositionZ() - 10);
        EndPlay16Event += endEvent;
    }
    //引导16英雄技能满提示结束
    private void EndPlay16()
    {
        if (EndPlay16Event != null)
        {
            HeroManage.Instance.gameObject.transform.SetLocalPositionZ(0);
            EndPlay16Event();
            EndPlay16Event = null;
            BuriedPoint.CollectTeachPoint(15);
        }
    }

    //引导17英雄技能释放
    public void Play17(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        // Keeps the overlay's colour in backColor, then makes the overlay fully transparent (alpha
        // 0) while the panel stays shown; EndPlay17 restores backColor.
        backColor = BlackBG.GetComponent<tk2dSprite>().color;
        BlackBG.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        // Moves the panel down to local y -289 for this step; the end handler returns it to 6.
        mainBoard.transform.SetLocalPositionY(-289);
        SetText(teachWord.yinXiongJiNengShiFangYinDao_17);
        // Swipe in world coordinates from (142,836) to (360,592) with the sprite rotated 270
        // degrees about z. The two-point overload never resets rotation, so later swipes keep this
        // angle.
        FingerMoveing(new Vector3(142, 836, 0), new Vector3(360, 592, 0), new Vector3(0, 0, 270));
        EndPlay17Event += endEvent;
        HeroManage.Instance.gameObject.transform.SetLocalPositionZ(BlackBG.transform.GetPositionZ() - 10);
        //可以点击
        GameObject obj = GameObject.FindGameObjectWithTag("HeroDock");
        // Re-enables the collider that Play15 turned off, so the hero dock can be touched to fire
        // the skill.
        obj.GetComponent<BoxCollider>().enabled = true;
        SpriteManage.Instance.TouchBoardSavedClear();
        //释放技能结束
        SpriteManage.Instance.HeroPlaySkillEvent += EndPlay17;
    }
    //引导17释放技能结束阐释说明
    private void EndPlay17()
    {
        // Ends when SpriteManage raises HeroPlaySkillEvent. It restores the overlay colour, panel
        // height and hero depth before the callback runs, so the callback sees the normal layout.
        if (EndPlay17Event != null)
        {
            BlackBG.GetComponent<tk2dSprite>().color = backColor;
            mainBoard.transform.SetLocalPositionY(6);
            HeroManage.Instance.gameObject.transform.SetLocalPositionZ(0);
            FingerStop();
            EndPlay17Event();
            EndPlay17Event = null;
            BuriedPoint.CollectTeachPoint(16);
        }
    }

    //引导19随机空点
    public void Play19(EndPlayDelegate endEvent)
    {
        // Moves the whole tutorial board 50 units lower in z than WinBoard so the overlay and text
        // sit in front of the win screen.
        transform.SetLocalPositionZ(WinBoard.Instance.transform.position.z - 50);
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.suiJiKuangDianYinDao_19);
        // Uses the Spine tap animation instead of the sprite finger, placed at local (258,412) and
        // rotated 270 degrees; looping is set on the skeleton and requested from Play as well.
        fingerAnimation.SetActive(true);
        fingerAnimation.transform.SetLocalPositionXY(258, 412);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        EndPlay19Event += endEvent;
        // Only the win board's close button is brought in front of the overlay, leaving it as the
        // one control above the dimming.
        WinBoard.Instance.closelButton.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
    }
    //引导19随机空点结束
    private void EndPlay19()
    {
        if (EndPlay19Event != null)
        {
            EndPlay19Event();
            EndPlay19Event = null;
            BuriedPoint.CollectTeachPoint(18);
        }
    }

    //引导30晋级提示
    public void Play30(EndPlayDelegate endEvent)
    {
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.tiShiWanJiaChaKanShengJiBianHua_30);
        selectedList.Clear();

        // The same seven-cell V as step 15 plus (4,5), so after reaching (4,6) the finger steps
        // back one column before the loop restarts.
        selectedList.Add(new RowCol(4, 0));
        selectedList.Add(new RowCol(5, 1));
        selectedList.Add(new RowCol(6, 2));
        selectedList.Add(new RowCol(7, 3));
        selectedList.Add(new RowCol(6, 4));
        selectedList.Add(new RowCol(5, 5));
        selectedList.Add(new RowCol(4, 6));
        selectedList.Add(new RowCol(4, 5));

        SelectSpriteUp(selectedList);
        FingerMoveing(selectedList, 4);
        EndPlay30Event += endEvent;

        SpriteManage.Instance.Teach30Event += EndPlay30;
    }
    //引导30晋级提示结束
    private void EndPlay30()
    {
        // Ends on SpriteManage.Teach30Event and records point 29 if a callback is attached.
        FingerStop();
        SelectSpriteDown(selectedList);

        if (EndPlay30Event != null)
        {
            EndPlay30Event();
            EndPlay30Event = null;
            BuriedPoint.CollectTeachPoint(29);
        }
    }

    //引导36目标泥土
    public void Play36(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.muBiaoNiTuTiShi_36);
        EndPlay36Event += endEvent;

        Targets = GameObject.FindWithTag("TargetsBoard");
        Targets.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        // From this step on, the tracking point is recorded when the step starts rather than when
        // it ends, so it is logged even if the step never finishes.
        BuriedPoint.CollectTeachPoint(35);
    }
    //引导36目标泥土结束
    private void EndPlay36()
    {
        // Returns the target board, pulled forward by Play36, to local z -12; the panel height is
        // untouched because Play36 never moved it.
        Targets.transform.SetLocalPositionZ(-12);

        if (EndPlay36Event != null)
        {
            EndPlay36Event();
            EndPlay36Event = null;
        }
    }
    //引导37消除泥土
    public void Play37(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.yinDaoXiaoChuNiTu_37);
        selectedList.Clear();
        selectedList.Add(new RowCol(7, 2));
        selectedList.Add(new RowCol(7, 3));
        selectedList.Add(new RowCol(7, 4));
        SelectSpriteUp(selectedList);
        // Uses the path overload: the finger starts on (7,2) and walks through (7,3) to (7,4) in 2
        // seconds.
        FingerMoveing(selectedList, 2);
        EndPlay37Event += endEvent;

        SpriteManage.Instance.Teach37Event += EndPlay37;

        BuriedPoint.CollectTeachPoint(36);
    }
    //引导37消除泥土结束
    private void EndPlay37()
    {
        FingerStop();
        SelectSpriteDown(selectedList);

        if (EndPlay37Event != null)
        {
            EndPlay37Event();
            EndPlay37Event = null;
        }
    }

    //引导39在次提示泥土
    public void Play39(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.zaiCiTiShiXiaoChuNiTu_39);
        // Text-only reminder that ends on the next ButtonPress.
        EndPlay39Event += endEvent;

        BuriedPoint.CollectTeachPoint(38);
    }
    //引导39在次提示泥土结束
    private void EndPlay39()
    {
        if (EndPlay39Event != null)
        {
            EndPlay39Event();
            EndPlay39Event = null;
        }
    }


    //引导44宝箱
    public void Play44(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.guanKaMuBiaoYinDao_BaoXiangNeiWuPin_44);
        EndPlay44Event += endEvent;

        // Same target-board layout as steps 06 and 11.
        Targets = GameObject.FindWithTag("TargetsBoard");
        Targets.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        mainBoard.transform.SetLocalPositionY(121);
        BuriedPoint.CollectTeachPoint(49);
    }
    //引导44宝箱结束
    private void EndPlay44()
    {
        mainBoard.transform.SetLocalPositionY(6);
        Targets.transform.SetLocalPositionZ(-12);

        if (EndPlay44Event != null)
        {
            EndPlay44Event();
            EndPlay44Event = null;
        }
    }

    //引导45_雷达使用
    public void Play45(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.leiDaShiYong_45);
        EndPlay45Event += endEvent;

        fingerAnimation.SetActive(true);
        // If the radar button is missing or inactive, the finger falls back to world (0,0) rather
        // than failing.
        GameObject obj = GameObject.FindWithTag("RadarButton");
        Vector3 fingerPos = Vector3.zero;
        if (obj != null && obj.activeSelf)
        {
            fingerPos = obj.transform.position;
        }
        fingerAnimation.transform.SetPositionXY(fingerPos.x, fingerPos.y);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 160));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);

        // Kills any running tween on the radar tool first, so it cannot overwrite the z set on the
        // next line.
        RadarTool.Instance.transform.DOKill();
        RadarTool.Instance.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        // The finger sits 10 units in front of the radar tool, which sits 10 in front of the
        // overlay, giving the stacking overlay, radar, finger.
        fingerAnimation.transform.SetPositionZ(RadarTool.Instance.transform.position.z - 10);
        RadarTool.Instance.Teach45Event += EndPlay45;
        BuriedPoint.CollectTeachPoint(50);
    }

    private void EndPlay45()
    {
        // Ends on RadarTool.Teach45Event; the tap animation is stopped and hidden only when a
        // callback is pending.
        if (EndPlay45Event != null)
        {
            fingerAnimation.GetComponent<SpineAnimation>().Stop();
            fingerAnimation.SetActive(false);
            EndPlay45Event();
            EndPlay45Event = null;
        }
    }
    //引导46_雷达位置
    public void Play46(EndPlayDelegate endEvent)
    {
        // Shows no new text and leaves mainBoard as it is, so the panel keeps whatever Play45 put
        // on it.
        BlackBG.SetActive(true);

        EndPlay46Event += endEvent;

        fingerAnimation.SetActive(true);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.transform.SetLocalPositionXY(-178, -268);
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);

        selectedList.Clear();
        // Highlights the 3 by 3 block of rows 5 to 7 and columns 0 to 2 with no swipe; the tap
        // animation sits at local (-178,-268) instead.
        selectedList.Add(new RowCol(5, 0));
        selectedList.Add(new RowCol(5, 1));
        selectedList.Add(new RowCol(5, 2));
        selectedList.Add(new RowCol(6, 0));
        selectedList.Add(new RowCol(6, 1));
        selectedList.Add(new RowCol(6, 2));
        selectedList.Add(new RowCol(7, 0));
        selectedList.Add(new RowCol(7, 1));
        selectedList.Add(new RowCol(7, 2));

        SelectSpriteUp(selectedList);
        RadarTool.Instance.Teach46Event += EndPlay46;
    }

    private void EndPlay46()
    {
        SelectSpriteDown(selectedList);

        fingerAnimation.GetComponent<SpineAnimation>().Stop();
        fingerAnimation.SetActive(false);
        // After Teach46Event, sends the radar tool back to local z -1, undoing the raise from
        // Play45.
        RadarTool.Instance.transform.SetLocalPositionZ(-1);
        if (EndPlay46Event != null)
        {
            EndPlay46Event();
            EndPlay46Event = null;
        }
    }
    //引导47提示雷达位置
    public void Play47(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.leiDaShiYong_46);
        selectedList.Clear();
        // Row 6, columns 0 to 2, walked by the path overload; ends on SpriteManage.Teach47Event.
        selectedList.Add(new RowCol(6, 0));
        selectedList.Add(new RowCol(6, 1));
        selectedList.Add(new RowCol(6, 2));
        SelectSpriteUp(selectedList);
        FingerMoveing(selectedList, 2);
        EndPlay47Event += endEvent;

        SpriteManage.Instance.Teach47Event += EndPlay47;

        BuriedPoint.CollectTeachPoint(51);
    }
    //引导47左右提示结束
    private void EndPlay47()
    {
        FingerStop();
        SelectSpriteDown(selectedList);

        if (EndPlay47Event != null)
        {
            EndPlay47Event();
            EndPlay47Event = null;
        }

    }
    //引导48提示消除泥土
    public void Play48(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.xiaoChuNiTuYinDao_47);
        selectedList.Clear();
        // First of two swipes, on row 5, columns 0 to 2. Teach48_1Event ends this half, and
        // EndPlay48_1 schedules the second.
        selectedList.Add(new RowCol(5, 0));
        selectedList.Add(new RowCol(5, 1));
        selectedList.Add(new RowCol(5, 2));
        SelectSpriteUp(selectedList);
        FingerMoveing(selectedList, 2);
        EndPlay48Event += endEvent;

        SpriteManage.Instance.Teach48_1Event += EndPlay48_1;
        // The box manager stays in front of the overlay through both halves and returns to local z
        // 0 only in EndPlay48.
        BoxManage.Instance.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        BuriedPoint.CollectTeachPoint(52);
    }
    //引导48_第一次消除泥土
    private void EndPlay48_1()
    {
        FingerStop();
        SelectSpriteDown(selectedList);
        // Invoke finds Play48_2 by name after a 1 second pause; renaming that method breaks the
        // chain without a compile error.
        Invoke("Play48_2", 1);
    }
    /// <summary>
    /// Second swipe on row 7, columns 0 to 2, ended by Teach48_2Event. selectedList is refilled
    /// here, so EndPlay48 lowers these cells; EndPlay48_1 already lowered the row 5 ones.
    /// </summary>
    private void Play48_2()
    {
        selectedList.Clear();
        selectedList.Add(new RowCol(7, 0));
        selectedList.Add(new RowCol(7, 1));
        selectedList.Add(new RowCol(7, 2));
        SelectSpriteUp(selectedList);
        FingerMoveing(selectedList, 2);

        SpriteManage.Instance.Teach48_2Event += EndPlay48;
    }

    //引导48_第二次消除泥土
    private void EndPlay48()
    {
        BoxManage.Instance.transform.SetLocalPositionZ(0);
        FingerStop();
        SelectSpriteDown(selectedList);

        if (EndPlay48Event != null)
        {
            EndPlay48Event();
            EndPlay48Event = null;
        }
    }

    //引导50金币袋
    public void Play50(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.tanKuangChaKanYinDao_50);
        fingerAnimation.SetActive(true);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
        // Looks the target up by the object name jinnang; if no active object has that name, the
        // .transform access throws.
        Vector3 fingerPos = GameObject.Find("jinnang").transform.position;
        fingerAnimation.transform.SetPositionXY(fingerPos.x, fingerPos.y);
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);

        EndPlay50Event += endEvent;

        // JInnangManage is raised in world z here and set back to world z 0 in EndPlay50.
        JInnangManage.Instance.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        JInnangManage.Instance.Teach50Event += EndPlay50;

        BuriedPoint.CollectTeachPoint(55);
    }

    private void EndPlay50()
    {
        if (EndPlay50Event != null)
        {
            JInnangManage.Instance.transform.SetPositionZ(0);
            fingerAnimation.GetComponent<SpineAnimation>().Stop();
            fingerAnimation.SetActive(false);
            EndPlay50Event();
            EndPlay50Event = null;
        }
    }

    //引导51提示消除之前未消除泥土
    public void Play51(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.yinDaoJiXuXunZhaoSuoYouWuPin_51);
        EndPlay51Event += endEvent;
        BuriedPoint.CollectTeachPoint(56);
    }
    //引导51提示消除之前未消除泥土结束
    private void EndPlay51()
    {
        if (EndPlay51Event != null)
        {
            EndPlay51Event();
            EndPlay51Event = null;
        }
    }

    //引导52 地图样式引导
    public void Play52(EndPlayDelegate endEvent)
    {
        transform.SetLocalPositionZ(WinBoard.Instance.transform.position.z - 50);
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.daDiTuYinDao_52);
        fingerAnimation.SetActive(true);
        fingerAnimation.transform.SetLocalPositionXY(258, 412);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        EndPlay52Event += endEvent;
        WinBoard.Instance.closelButton.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        BuriedPoint.CollectTeachPoint(57);
    }

    //引导52 地图样式引导结束
    private void EndPlay52()
    {
        if (EndPlay52Event != null)
        {
            fingerAnimation.GetComponent<SpineAnimation>().Stop();
            fingerAnimation.SetActive(false);
            EndPlay52Event();
            EndPlay52Event = null;
        }
    }

    //引导63_关卡目标不达成
    public bool IsEndPlay63Event()
    {
        // True while step 63 waits for a press, because Play63 subscribes EndPlay63 itself to this
        // event.
        if (EndPlay63Event != null)
            return true;
        else
            return false;
    }
    public void Play63(EndPlayDelegate endEvent)
    {
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.yinDaoTiShiBuShu_63);

        // Subscribes its own end handler, not the caller's callback: the field only marks the step
        // as pending for ButtonPress, and the callback waits in save63End until Play66 attaches
        // it.
        EndPlay63Event += EndPlay63;
        save63End = endEvent;
        // Brings the failure screen in front of the overlay; EndPlay63 returns it to local z 0.
        FailureManage.Instance.gameObject.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);

    }
    //引导63_关卡目标不达成结束
    private void EndPlay63()
    {
        FailureManage.Instance.gameObject.transform.SetLocalPositionZ(0);
        // The chain runs 63 (press), then 64 (AddStepTool.Teach64Event), then 65 (press), then 66
        // (press), and only the last runs the callback saved in save63End.
        Play64();

        if (EndPlay63Event != null)
        {
            EndPlay63Event = null;
        }
    }

    public void Play64()
    {
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.yinDaoTiShiBuShuJia1DaoJu_64);
        fingerAnimation.SetActive(true);
        // Points the tap animation at the add-step tool and waits for AddStepTool.Teach64Event
        // rather than a press.
        Vector3 fingerPos = AddStepTool.Instance.transform.position;
        AddStepTool.Instance.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        fingerAnimation.transform.SetPositionXY(fingerPos.x, fingerPos.y);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        // Finger 10 units in front of the add-step tool, which is itself 10 in front of the
        // overlay.
        fingerAnimation.transform.SetPositionZ(AddStepTool.Instance.transform.position.z - 10);
        AddStepTool.Instance.Teach64Event += EndPlay64;
    }

    private void EndPlay64()
    {
        // Runs on Teach64Event with no pending check: returns the tool to local z -1, stops the
        // tap animation and moves on to step 65.
        AddStepTool.Instance.transform.SetLocalPositionZ(-1);
        fingerAnimation.GetComponent<SpineAnimation>().Stop();
        fingerAnimation.SetActive(false);
        Play65();
    }

    //引导65 步数增加成功后提示玩家
    public void Play65()
    {
        // Only swaps the text; the panel and overlay stay as step 64 left them.
        SetText(teachWord.buShiZengJiaChengGonegTiShi_65);
        // As in Play63, the field holds the end handler itself, serving as a pending flag for
        // ButtonPress.
        EndPlay65Event += EndPlay65;
    }
    //引导65 步数增加成功后提示玩家结束
    private void EndPlay65()
    {
        // Play66 runs before this flag is cleared; because ButtonPress checks 65 before 66, the
        // next press reaches EndPlay66 only once this field is null.
        Play66();

        if (EndPlay65Event != null)
        {
            EndPlay65Event = null;
        }
    }

    //引导66 游戏界面图文说明该道具作用
    public void Play66()
    {
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.tuWenShuMingDaoJuZuoYong_66);
        // Attaches the callback saved by Play63; if save63End is null the field stays null,
        // ButtonPress never reaches EndPlay66 and the chain stops here.
        EndPlay66Event += save63End;
    }
    //引导66 游戏界面图文说明该道具作用结束
    private void EndPlay66()
    {
        if (EndPlay66Event != null)
        {
            // End of the 63 to 66 chain: invokes the callback that was given to Play63.
            EndPlay66Event();
            EndPlay66Event = null;
        }
    }

    //引导67_高智玩家黑暗模式
    public void Play67(EndPlayDelegate endEvent)
    {

        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        // Text-only step ended by ButtonPress.
        SetText(teachWord.gaoZhiWanJiaHeiAnMoShi_67);
        EndPlay67Event += endEvent;
    }

    private void EndPlay67()
    {
        if (EndPlay67Event != null)
        {
            EndPlay67Event();
            EndPlay67Event = null;
        }
    }
    //引导68_手指点击屏幕
    public void Play68(EndPlayDelegate endEvent)
    {

        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.tiShiShouZhiDianJiPingMu_68);
        fingerAnimation.SetActive(true);
        // Tap animation at local (13,-78); the step ends on NightManage.Teach68Event instead of a
        // press.
        fingerAnimation.transform.SetLocalPositionXY(13, -78);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        EndPlay68Event += endEvent;
        NightManage.Instance.Teach68Event += EndPlay68;
    }

    private void EndPlay68()
    {
        if (EndPlay68Event != null)
        {
            fingerAnimation.GetComponent<SpineAnimation>().Stop();
            fingerAnimation.SetActive(false);
            EndPlay68Event();
            EndPlay68Event = null;
        }
    }

    //引导71_强调分数目标
    public void Play71(EndPlayDelegate endEvent)
    {
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        // Text-only step ended by ButtonPress.
        SetText(teachWord.qiangDiaoFenShuMuBiao_71);
        EndPlay71Event += endEvent;
    }
    //引导71_强调分数目标结束
    private void EndPlay71()
    {
        if (EndPlay71Event != null)
        {
            EndPlay71Event();
            EndPlay71Event = null;
        }
    }

    //引导72_游戏中该道具优先交换格子后道具引导教学_点击道具图片上面的交换道具
    public void Play72(EndPlayDelegate endEvent)
    {
        FingerStop();
        mainBoard.SetActive(true);
        BlackBG.SetActive(true);
        SetText(teachWord.yinDaoDianJiJiaoHuanWeiZhiDaoJu_72);
        fingerAnimation.SetActive(true);
        // If no ExchangeButton-tagged object exists, the finger goes to world (0,0), nothing is
        // subscribed and the chain cannot move on to step 73.
        GameObject obj = GameObject.FindGameObjectWithTag("ExchangeButton");
        Vector3 fingerPos = Vector3.zero;
        if (obj != null)
        {
            fingerPos = obj.transform.position;
            obj.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
            // Starts the 72 to 77 chain. The button's ExchangeTool raises Teach72Event to reach
            // Play73, Teach73Event to reach Play74 and Teach74Event to reach Play75. Steps 75, 76
            // and 77 each end on a press.
            obj.GetComponent<ExchangeTool>().Teach72Event += Play73;
        }
        fingerAnimation.transform.SetPositionXY(fingerPos.x, fingerPos.y);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        if (obj != null)
            fingerAnimation.transform.SetPositionZ(obj.transform.position.z - 10);
        // The caller's callback is held in EndPlay72Event, which ButtonPress never checks; it is
        // copied into the fields for 75, 76 and 77 and invoked only by EndPlay77.
        EndPlay72Event += endEvent;

        BuriedPoint.CollectTeachPoint(41);
    }

    //引导73_游戏中该道具优先交换格子后道具引导教学_提示玩家点击第一颗树材
    private void Play73()
    {
        // Returns the exchange button to local z -1, looking it up again by tag; Play72 subscribed
        // this handler only after finding that object.
        GameObject.FindGameObjectWithTag("ExchangeButton").transform.SetLocalPositionZ(-1);
        SetText(teachWord.yinDaoWanJiaDianJiDiYiGeShuCai_73);
        fingerAnimation.SetActive(true);
        // Fixed cell (6,3) is the first piece to tap; if that cell holds no object, the finger
        // falls back to world (0,0).
        GameObject obj = SpriteManage.Instance.appearBuffer.GetObj(6, 3);
        Vector3 fingerPos = Vector3.zero;
        if (obj != null)
        {
            fingerPos = obj.transform.position;
            obj.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        }
        fingerAnimation.transform.SetPositionXY(fingerPos.x, fingerPos.y);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        GameObject.FindGameObjectWithTag("ExchangeButton").GetComponent<ExchangeTool>().Teach73Event += Play74;
        BuriedPoint.CollectTeachPoint(42);
    }

    //引导74_游戏中该道具优先交换格子后道具引导教学_提示玩家点击第二颗树材
    public void Play74()
    {
        SetText(teachWord.yinDaoWanJiaDianJiDiErGeShuCai_74);
        // Second fixed cell (6,6); the tap animation is already active from Play73, so it is only
        // moved.
        GameObject obj = SpriteManage.Instance.appearBuffer.GetObj(6, 6);
        Vector3 fingerPos = Vector3.zero;
        if (obj != null)
        {
            fingerPos = obj.transform.position;
            obj.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        }
        fingerAnimation.transform.SetPositionXY(fingerPos.x, fingerPos.y);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        GameObject.FindGameObjectWithTag("ExchangeButton").GetComponent<ExchangeTool>().Teach74Event += Play75;
        BuriedPoint.CollectTeachPoint(43);
    }

    //引导75_游戏中该道具优先交换格子后道具引导教学_提示玩家使用该道具成功
    public void Play75()
    {
        // Lowers both exchanged cells to local z 0; unlike Play73 and Play74 there is no null
        // check, so an empty cell at (6,3) or (6,6) throws here.
        SpriteManage.Instance.appearBuffer.GetObj(6, 3).transform.SetLocalPositionZ(0);
        SpriteManage.Instance.appearBuffer.GetObj(6, 6).transform.SetLocalPositionZ(0);
        SetText(teachWord.tiShiShiYongChengGong_75);
        fingerAnimation.GetComponent<SpineAnimation>().Stop();
        fingerAnimation.SetActive(false);
        // Assigning EndPlay72Event (not adding to it) makes step 75 pending only if Play72
        // received a callback; with a null callback ButtonPress finds nothing to end and the chain
        // stops.
        EndPlay75Event = EndPlay72Event;
        BuriedPoint.CollectTeachPoint(44);
    }
    //引导75_游戏中该道具优先交换格子后道具引导教学_提示玩家使用该道具成功结束
    private void EndPlay75()
    {
        if (EndPlay75Event != null)
        {
            // EndPlay75 and EndPlay76 never invoke their delegate: the field is only a pending
            // flag, and each handler just moves on to the next step.
            Play76();
            EndPlay75Event = null;
        }
    }

    //引导76_游戏中该道具优先交换格子后道具引导教学_连接交换完毕位置的树材
    public void Play76()
    {
        SetText(teachWord.lianJieJiaoHuanWanBiWeiZhiDeShuCai_76);
        // Copies the same callback reference so the next press is routed to EndPlay76.
        EndPlay76Event = EndPlay72Event;
        BuriedPoint.CollectTeachPoint(45);
    }
    //引导76_游戏中该道具优先交换格子后道具引导教学_连接交换完毕位置的树材结束
    private void EndPlay76()
    {
        if (EndPlay76Event != null)
        {
            Play77();
            EndPlay76Event = null;
        }
    }

    //引导77_游戏中该道具优先交换格子后道具引导教学_图文说明道具作用
    public void Play77()
    {
        SetText(teachWord.tuWenShuoMingDaoJuZuoYong_77);
        EndPlay77Event = EndPlay72Event;
        BuriedPoint.CollectTeachPoint(46);
    }
    //引导77_游戏中该道具优先交换格子后道具引导教学_图文说明道具作用结束
    private void EndPlay77()
    {
        if (EndPlay77Event != null)
        {
            // Last of the 72 to 77 chain: runs the callback that was passed to Play72.
            EndPlay77Event();
            EndPlay77Event = null;
        }
    }

    //引导78_强调金宝箱
    public void Play78(EndPlayDelegate endEvent)
    {
        // Text-only; it does not turn on the panel or overlay, so their visibility is whatever the
        // previous step left.
        SetText(teachWord.jinBaoXiangChuXian_78);
        EndPlay78Event += endEvent;
    }

    /// <summary>
    /// Like the other text-only end handlers, reached from ButtonPress; it invokes the callback
    /// once and clears it.
    /// </summary>
    private void EndPlay78()
    {
        if (EndPlay78Event != null)
        {
            EndPlay78Event();
            EndPlay78Event = null;
        }
    }

    //引导80_道具复活
    public void Play80(EndPlayDelegate endEvent)
    {
        mainBoard.SetActive(true);
        // Moves this board 50 units lower in z than LoseBoard so the hint covers the lose screen.
        transform.SetLocalPositionZ(LoseBoard.Instance.transform.position.z - 50);
        // Saves the step-add button's full local position, so EndPlay80 can undo the z change on
        // the next line with one assignment.
        saveButtonPos = LoseBoard.Instance.stepAddButton.transform.localPosition;
        LoseBoard.Instance.stepAddButton.transform.SetPositionZ(BlackBG.transform.GetPositionZ() - 10);
        SetText(teachWord.fuHuoYinDao_80);
        fingerAnimation.SetActive(true);
        // Tap animation placed 30 units above the button's centre in world y.
        fingerAnimation.transform.SetPositionXY(LoseBoard.Instance.stepAddButton.transform.position.x, LoseBoard.Instance.stepAddButton.transform.position.y + 30);
        fingerAnimation.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        fingerAnimation.GetComponent<SkeletonAnimation>().loop = true;
        fingerAnimation.GetComponent<SpineAnimation>().Play("finger01", true);
        fingerAnimation.transform.SetPositionZ(LoseBoard.Instance.stepAddButton.transform.position.z - 10);
        EndPlay80Event += endEvent;
        // Ends on LoseBoard.Teach80Event or on ButtonPress, whichever comes first; a second call
        // finds the field cleared and only repeats the restore.
        LoseBoard.Instance.Teach80Event += EndPlay80;
    }
    //引导80_提示玩家点击+5步并增加步数继续游戏结束
    private void EndPlay80()
    {
        fingerAnimation.GetComponent<SpineAnimation>().Stop();
        fingerAnimation.SetActive(false);
        mainBoard.SetActive(false);
        LoseBoard.Instance.stepAddButton.transform.localPosition = saveButtonPos;
        if (EndPlay80Event != null)
        {
            EndPlay80Event();
            EndPlay80Event = null;
        }
    }

    //引导83_提示可消除障碍物教学
    public void Play83(EndPlayDelegate endEvent)
    {
        // Steps 83, 84, 88, 92 and 93 share one shape: swap the text, attach the callback and wait
        // for ButtonPress, which checks them in that order.
        SetText(teachWord.keXiaoChuZhangAiWuJiaoXue_83);
        EndPlay83Event += endEvent;
    }

    private void EndPlay83()
    {
        if (EndPlay83Event != null)
        {
            EndPlay83Event();
            EndPlay83Event = null;
        }
    }
    //引导84_图文说明消除障碍
    public void Play84(EndPlayDelegate endEvent)
    {
        SetText(teachWord.keXiaoChuZhangAiWuJiaoXue_84);
        EndPlay84Event += endEvent;
    }

    private void EndPlay84()
    {
        if (EndPlay84Event != null)
        {
            EndPlay84Event();
            EndPlay84Event = null;
        }
    }
    //引导88_障碍煤教学
    public void Play88(EndPlayDelegate endEvent)
    {
        SetText(teachWord.zhangAiWuJiaoXue_88);
        EndPlay88Event += endEvent;
    }

    private void EndPlay88()
    {
        if (EndPlay88Event != null)
        {
            EndPlay88Event();
            EndPlay88Event = null;
        }
    }

    //引导92_提示关卡倒计时
    public void Play92(EndPlayDelegate endEvent)
    {
        SetText(teachWord.zhanDouJieMianTiShiShiJianWeiGuanKaTiaoJian_92);
        EndPlay92Event += endEvent;
    }

    private void EndPlay92()
    {
        if (EndPlay92Event != null)
        {
            EndPlay92Event();
            EndPlay92Event = null;
        }
    }

    //引导93_提示关卡时间
    public void Play93(EndPlayDelegate endEvent)
    {
        SetText(teachWord.zaiGuiDingShiJianNeiWanChengGuanKaMuBiao_93);
        EndPlay93Event += endEvent;
    }
    private void EndPlay93()
    {
        if (EndPlay93Event != null)
        {
            EndPlay93Event();
            EndPlay93Event = null;
        }
    }
    private void ButtonPress()
    {

        // Ends only the first pending step in this fixed order, one per call, so a later step in
        // the list waits for another press. Steps ended by a manager event, such as 02 to 04, 09,
        // 15, 17, 30, 37, 45 to 48, 50, 64 and 68, do not appear here.
        if (EndPlay06Event != null)
        {
            EndPlay06();
        }
        else if (EndPlay11Event != null)
        {
            EndPlay11();
        }
        else if (EndPlay14Event != null)
        {
            EndPlay14();
        }
        else if (EndPlay16Event != null)
        {
            EndPlay16();
        }

        else if (EndPlay36Event != null)
        {
            EndPlay36();
        }
        else if (EndPlay39Event != null)
        {
            EndPlay39();
        }
        else if (EndPlay44Event != null)
        {
            EndPlay44();
        }
        else if (EndPlay51Event != null)
        {
            EndPlay51();
        }
        else if (EndPlay63Event != null)
        {
            EndPlay63();
        }
        else if (EndPlay65Event != null)
        {
            EndPlay65();
        }
        else if (EndPlay66Event != null)
        {
            EndPlay66();
        }
        else if (EndPlay67Event != null)
        {
            EndPlay67();
        }
        else if (EndPlay71Event != null)
        {
            EndPlay71();
        }
        else if (EndPlay75Event != null)
        {
            EndPlay75();
        }
        else if (EndPlay76Event != null)
        {
            EndPlay76();
        }
        else if (EndPlay77Event != null)
        {
            EndPlay77();
        }
        else if (EndPlay78Event != null)
        {
            EndPlay78();
        }
        else if (EndPlay80Event != null)
        {
            EndPlay80();
        }
        else if (EndPlay83Event != null)
        {
            EndPlay83();
        }
        else if (EndPlay84Event != null)
        {
            EndPlay84();
        }
        else if (EndPlay88Event != null)
        {
            EndPlay88();
        }
        else if (EndPlay92Event != null)
        {
            EndPlay92();
        }
        else if (EndPlay93Event != null)
        {
            EndPlay93();
        }
    }

    //需要高亮的精灵
    private void SelectSpriteUp(List<RowCol> objList)
    {
        for (int i = 0; i < objList.Count; i++)
        {
            // Sets each listed cell's local z to 10 below the overlay's world z. GetObj must
            // return an object for every cell, or the loop throws partway and leaves the earlier
            // cells raised.
            SpriteManage.Instance.appearBuffer.GetObj(objList[i].row, objList[i].col).transform.SetLocalPositionZ(BlackBG.transform.GetPositionZ() - 10);
        }

    }
    //降低到背景上
    private void SelectSpriteDown(List<RowCol> objList)
    {
        for (int i = 0; i < objList.Count; i++)
        {
            // Returns cells to local z 0, the resting depth that the raise is measured from.
            SpriteManage.Instance.appearBuffer.GetObj(objList[i].row, objList[i].col).transform.SetLocalPositionZ(0);
        }
    }

    //光标移动
    private void FingerMoveing(Vector3 fromPos, Vector3 toPos, Vector3 toRotation)
    {
        // Only this overload sets the finger's rotation; the other two keep whatever rotation was
        // set last.
        finger.transform.localRotation = Quaternion.Euler(toRotation);
        FingerMoveing(fromPos, toPos);
    }

    private void FingerMoveing(Vector3 fromPos, Vector3 toPos)
    {
        // Only x and y come from the caller; z is forced to 20 below this board's world z, so
        // every swipe uses the same depth.
        fromPos = new Vector3(fromPos.x, fromPos.y, transform.position.z - 20);
        toPos = new Vector3(toPos.x, toPos.y, transform.position.z - 20);
        finger.gameObject.SetActive(true);
        // DOKill first, so a swipe left running by an earlier step cannot keep moving the finger.
        finger.transform.DOKill();
        finger.transform.position = fromPos;
        // Each pass takes 2 seconds with linear easing and restarts from fromPos; 100 loops give
        // about 200 seconds of hinting before the tween completes by itself.
        finger.transform.DOMove(toPos, 2).SetEase(Ease.Linear).SetLoops(100);
    }

    private void FingerMoveing(List<RowCol> indexList, float time)
    {
        // The first cell becomes the start position and every later cell a waypoint. For three
        // cells with time 2, the finger is placed on cell 0 and moves through cells 1 and 2 in 2
        // seconds.
        List<Vector3> path = new List<Vector3>();
        for (int i = 0; i < indexList.Count; i++)
        {
            Vector3 v = GridsManage.Instance.GetMapPos(indexList[i].row, indexList[i].col);
            v = new Vector3(v.x, v.y, transform.position.z - 20);
            if (i == 0)
            {
                finger.gameObject.SetActive(true);
                finger.transform.DOKill();
                finger.transform.position = v;
            }
            else
            {
                path.Add(v);
            }
        }
        // PathMode.Ignore leaves the finger's rotation unchanged along the path, and 10 is the
        // path resolution; the path restarts for up to 1000 loops.
        finger.transform.DOPath(path.ToArray(), time, PathType.Linear, PathMode.Ignore, 10).SetLoops(1000);
    }
    private void FingerStop()
    {
        // Kills the sprite finger's tweens and hides it; fingerAnimation is untouched and must be
        // stopped separately.
        finger.transform.DOKill();
        finger.gameObject.SetActive(false);
    }
    //代理集合
    public delegate void EndPlayDelegate();
}
