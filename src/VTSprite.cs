/*
 * One grid tile holds an item type, its row and column, and an obstacle state, and drives a spine
 * animation child plus a clipped sprite used while new tiles fall in. Eliminate backs up the
 * position, chain length and type, clears obstacles or schedules delayed scoring by kill type,
 * notifies the managers, and parks the tile off screen. Movement accumulates waypoints through
 * SetMovePath; StartMove runs a DOTween path whose completion, MoveEnd, clears the path, restores
 * the animation and calls the caller's callback. On night levels a touched tile's z is lifted to
 * nightZ and restored to GribZ afterwards.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

//这个脚本挂在每一个方块GribsPrefab上
public class VTSprite : MonoBehaviour
{
    #region 常量

    /// <summary>
    /// Normal tiles can be lassoed and moved; Freezing and Gasing tiles cannot be lassoed; SolidGas
    /// tiles also cannot move. A skill or tool kill on a non-Normal tile only clears its state.
    /// </summary>
    public enum VTState
    {
        Normal = 0,
        Freezing,
        Gasing,
        SolidGas
    }

    /// <summary>
    /// Local z used on night levels to lift a touched tile in front of the night layer; BackToNight
    /// and PlayStandAnimation put GribZ back.
    /// </summary>
    private const float nightZ = -5f;

    #endregion

    #region 动画和特效

    // spine动画脚本
    private SpriteAnimation spiritAnimation;

    /// <summary>
    /// Static image shown only while a new tile falls in; its ClipRect hides the part still above
    /// the appear line.
    /// </summary>
    public tk2dClippedSprite clippedSprite;

    /// <summary>
    /// Ice overlay, active while Freezing; during a fall its clip rect follows clippedSprite.
    /// </summary>
    public tk2dClippedSprite iceSprite;

    #endregion

    private VTState currentState = VTState.Normal;

    public VTState CurrentState
    {
        get { return currentState; }
        set { currentState = value; }
    }

    private Transform thisTransform;

    private float spriteSizeY; // 物体的高度

    /// <summary>
    /// True only after ChangeType(type, true), as in SwitchSate; it makes StartMove hide the
    /// animation and LateUpdate clip the sprite, and MoveEnd clears it.
    /// </summary>
    private bool isNew;

    private Action<GameObject> MoveEndCallback;

    //物体移动路径
    private List<Vector3> paths;

    #region 使用属性

    /// <summary>
    /// DisAppear sets this to NULL to mark the cell empty, so Eliminate first copies it into the
    /// scoring backup read by the delayed score methods.
    /// </summary>
    private LevelMapType type;

    //保存类型给计分使用
    private LevelMapType typeBackForSore;

    public LevelMapType Type
    {
        get { return type; }
    }

    private int row;

    public int Row
    {
        get { return row; }
        set { row = value; }
    }

    private int col;

    public int Col
    {
        get { return col; }
        set { col = value; }
    }

    private float gribZ;

    public float GribZ
    {
        get { return gribZ; }
        set { gribZ = value; }
    }

    private float downAppearLine;

    public float DownAppearLine
    {
        get { return downAppearLine; }
        // Stores the given value minus 2, so assigning 5 reads back 3; PlayingClipSprite treats
        // the stored value as the line where falling tiles appear.
        set { downAppearLine = value - 2f; }
    }

    #endregion

    // 方块物品的消灭类型
    public enum KilledType
    {
        ByLine = 0, // 3消
        BySkill = 1, // 技能
        ByTool = 2, // 道具
        NULL = 3
    }


    /// <summary>
    /// Stays NULL until the first Eliminate call.
    /// </summary>
    private KilledType killedType = KilledType.NULL; // 默认是空

    private bool isMove;


    /// <summary>
    /// dy03 turns world distance into clip-rect units: a cell length of 2 gives 0.5, so a drop of
    /// one cell length moves the rect by 1.
    /// </summary>
    private void Awake()
    {
        thisTransform = transform;
        spriteSizeY = GridsManage.Instance.GridLongth;
        dy03 = 1/spriteSizeY;
    }

    /// <summary>
    /// The ice overlay sits at local z -1, in front of the tile image. paths is only created here
    /// if SetMovePath has not already done so.
    /// </summary>
    public void Start()
    {
        iceSprite.gameObject.transform.localPosition = new Vector3(0f, 0f, -1f);

        clippedSprite.gameObject.SetActive(false);
        PlayStandAnimation();

        if (paths == null)
        {
            paths = new List<Vector3>();
        }
    }

    public void OnDestroy()
    {
        // DOTween.Clear kills every tween DOTween holds, not only this tile's.
        DOTween.Clear();
    }

    /// <summary>
    /// Must run before any method that touches spiritAnimation, including PlayStandAnimation in
    /// Start.
    /// </summary>
    public void CreateAnimation(List<LevelMapType> allList)
    {
        var obj = Instantiate(Resources.Load("spinePrefabs/VTSptAnim"), Vector3.zero, Quaternion.identity) as GameObject;
        obj.transform.parent = transform;
        obj.AddComponent<SpriteAnimation>();
        obj.GetComponent<SpriteAnimation>().CreateAnimations(allList);
        obj.transform.localPosition = Vector3.zero;
        obj.name = "spineAnimation";

        spiritAnimation = obj.GetComponent<SpriteAnimation>();
    }

    public void SetIndex(int row, int col)
    {
        Row = row;
        Col = col;
    }

    public void SetAnimation(LevelMapType type)
    {
        spiritAnimation.Type = type;
    }

    /// <summary>
    /// Only these eight types have a sprite; any other type, such as NULL or Stone, logs a warning
    /// and keeps the previous sprite.
    /// </summary>
    public void SetClipSprite(LevelMapType type)
    {
        switch (type)
        {
            case LevelMapType.Fanqie: //番茄
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_fanqie");
                break;
            case LevelMapType.Tudou: // 土豆
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_tuduo");
                break;
            case LevelMapType.Luobo: //萝卜
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_luobo");
                break;
            case LevelMapType.Yangcong: //洋葱
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_yangcong");
                break;
            case LevelMapType.Mogu: //蘑菇
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_mogu");
                break;
            case LevelMapType.Wandou: //豌豆
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_wanduo");
                break;
            case LevelMapType.Qiezi: //茄子
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_qiezi");
                break;
            case LevelMapType.Lajiao: //辣椒
                clippedSprite.spriteId = clippedSprite.GetSpriteIdByName("sc_lajiao");
                break;
            default:
                Debug.LogWarning("type error! " + type);
                break;
        }
    }

    private void SetType()
    {
        SetClipSprite(type);
        SetAnimation(type);
    }

    // 直线消除数字提示
    void DspNumForLine()
    {
        // Runs 0.5 s after a line kill and uses the backed-up chain length and type, because the
        // live type is already NULL by then.
        int num = LevelMapScore.CreateScoreByLine(bakNumLine, typeBackForSore); //消除分数  
        JumpNumManage.Instance.DisplayNum(num, bakPos); //文字上飘
        ScoreManage.Instance.AddScore(num); //加分
    }

    // 技能消除提示
    void DspNumForSkill()
    {
        int num = LevelMapScore.CreateScoreBySkill(typeBackForSore); //消除分数  
        JumpNumManage.Instance.DisplayNum(num, bakPos); //文字上飘
        ScoreManage.Instance.AddScore(num); //加分
    }

    // 工具消除提示
    void DspNumForTool()
    {
        int num = LevelMapScore.CreateScoreBySkill(typeBackForSore); //消除分数 技能和工具的计分方式一样
        JumpNumManage.Instance.DisplayNum(num, bakPos); //文字上飘
        ScoreManage.Instance.AddScore(num); //加分
    }

    private Vector3 bakPos; // 被消除时的位置
    private int bakNumLine; // 被消除时的直线长度
    private Vector3 smokePos;

    /// <summary>
    /// Every tile in one chain reads the same touchList count, so all of them score with the same
    /// chain length.
    /// </summary>
    public void Eliminate(KilledType typeByKilled = KilledType.ByLine) //根据被消除类型的不同进行不同的处理
    {
        killedType = typeByKilled;
        //保存位置
        bakPos = transform.position;
        //保存长度
        bakNumLine = SpriteManage.Instance.touchList.Count;
        //保存类型
        typeBackForSore = type;

        // ByLine does not check the obstacle state, since isCanLined only lets Normal tiles into a
        // chain. NULL matches neither case, so the tile is removed without a score.
        switch (killedType)
        {
            case KilledType.ByLine: //直线消除                  
                RemoveObjsAroundByLine();
                Invoke("DspNumForLine", 0.5f);
                break;
            case KilledType.BySkill: //技能消除
            case KilledType.ByTool: //道具消除
                // Each of these early returns only clears the obstacle: the tile stays on the
                // board and no score, target, grow bar or mud step runs.
                if (CurrentState == VTState.Freezing) // 冰冻状态
                {
                    StopFreezing();
                    return;
                }
                if (CurrentState == VTState.Gasing) // 冒烟状态
                {
                    StopSmoking();
                    return;
                }
                if (CurrentState == VTState.SolidGas) // 固态烟雾
                {
                    StopGasStone();
                    return;
                }

                if (killedType == KilledType.BySkill)
                {
                    Invoke("DspNumForSkill", 0.5f);
                }
                else if (killedType == KilledType.ByTool)
                {
                    Invoke("DspNumForTool", 0.5f);
                }
                break;
        }

        // 目标检测
        if (TargetManage.Instance.CheckVegetableTarget(type) != null) //判断此物品为目标
        {
            TargetManage.Instance.RemoveVegetableTarget(type, 1, transform.position);
        }

        // 成长条计数
        HeroManage.Instance.AddGrowBar(type);

        // 消除泥土
        MudManage.Instance.RemoveMud(Row, Col);

        // 消灭蔬菜计数
        AchievementManage.Instance.KillVESprite(type);

        // Completing a running path tween runs MoveEnd before the tile is parked, so the tween
        // cannot carry the parked tile back.
        if (DOTween.IsTweening(thisTransform))
        {
            DOTween.Kill(thisTransform, true);
        }

        DisAppear(); //表现上消失


        // Reached only when the tile is actually removed, not when one of the early returns above
        // fires.
        SpriteManage.Instance.AddTouchCountNum();
    }


    /// <summary>
    /// Turns the tile into an empty cell: type NULL, full colour restored, stand pose, and the tile
    /// moved to local x -1024 with its y kept and z set to GribZ.
    /// </summary>
    void DisAppear() //消失      
    {
        type = LevelMapType.NULL;

        Released();

        SoundManage.Instance.PlaySound("V_popS1");

        // 消失动画
        PlayStandAnimation();

        transform.localPosition = new Vector3(-1024, transform.localPosition.y, GribZ);

        BackToNight();
    }

    //3消范围 消除障碍物
    void RemoveObjsAroundByLine()
    {
        RemoveStonesAround();
        RemoveIcesAround();
        RemoveGasAround();
    }

    // 固态烟雾开始 3消周边石头
    void RemoveStonesAround()
    {
        StoneManage.Instance.RemoveStone(Row + 1, Col);
        StoneManage.Instance.RemoveStone(Row - 1, Col);
        StoneManage.Instance.RemoveStone(Row, Col + 1);
        StoneManage.Instance.RemoveStone(Row, Col - 1);
    }

    // 3消 周边冰冻状态开始
    void RemoveIcesAround()
    {
        SpriteManage.Instance.RemoveFreezing(Row, Col);
    }

    // 3消 周边气体状态开始
    void RemoveGasAround()
    {
        SpriteManage.Instance.RemoveSmoking(Row, Col);
    }


    /// <summary>
    ///     自身可否被套索消除
    /// </summary>
    public bool isCanLined()
    {
        return CurrentState == VTState.Normal;
    }

    /// <summary>
    ///     自身可否移动
    /// </summary>
    public bool isCanMove()
    {
        return CurrentState != VTState.SolidGas;
    }

    /// <summary>
    ///     是否被直线消除影响
    /// </summary>
    public bool IsBarrierByLineRemove()
    {
        // Checks only the item type and ignores the obstacle state.
        return type == LevelMapType.Stone;
    }

    //换图接口 只有在检测不成功后调用的 不能将空图换成图
    public void SwitchSate()
    {
        // The integer Random.Range excludes its upper bound, so the index covers 0 to Count - 1;
        // an empty displayList gives index 0 and the lookup throws.
        var spriteIndex = UnityEngine.Random.Range(0, SpriteManage.Instance.displayList.Count);
        type = SpriteManage.Instance.displayList[spriteIndex];
        // Passing true marks the tile as new, so its next StartMove plays as a fall-in through the
        // clipped sprite.
        ChangeType(type, true);
        // 产生冰冻
        CreateIce();
    }

    // 创建冰冻
    void CreateIce()
    {
        if (SpriteManage.Instance.downIceProb > 0)
        {
            // downIceProb is a percentage: the roll is 0 to 99, so a value of 30 freezes when the
            // roll is below 30, and 100 or more always freezes.
            if (UnityEngine.Random.Range(0, 100) < SpriteManage.Instance.downIceProb) //产生冰冻
            {
                IceReadyDown();
            }
        }
    }

    // 冰冻准备落下
    void IceReadyDown()
    {
        StartIce();
        // Uses the same starting rect as clippedSprite in StartPlayClipSprite, so the ice is
        // revealed along with the tile as it falls.
        iceSprite.ClipRect = new Rect(0, -1, 1, 1);
    }

    public void StartIce() //开始一个冰块显示、表现
    {
        iceSprite.gameObject.SetActive(true);
        CurrentState = VTState.Freezing; //目标变为冰冻状态
    }

    public void StopGasStone()
    {
        // The state guard makes repeat calls do nothing; the same pattern holds in StopSmoking and
        // StopFreezing.
        if (CurrentState == VTState.SolidGas)
        {
            CurrentState = VTState.Normal;

            // 表现效果
            HillManage.Instance.StopStone(transform.position);

            BackToNight();
        }
    }

    public void StopSmoking()
    {
        if (CurrentState == VTState.Gasing) //蔬菜气体状态
        {
            CurrentState = VTState.Normal;

            //表现
            Invoke("StopSmokingEffect", 0.5f);

            BackToNight();
        }
    }

    void StopSmokingEffect()
    {
        EffectManage.Instance.StopGas(thisTransform.position);
    }

    public void StopFreezing()
    {
        if (CurrentState == VTState.Freezing) //取消冰冻状
        {
            // 表现
            iceSprite.gameObject.SetActive(false);

            CurrentState = VTState.Normal;

            // 播放冰块破裂特效
            EffectManage.Instance.PlayIceBrokenEffect(thisTransform.position);

            // 冰冻目标计数
            if (TargetManage.Instance.CheckBarrierTarget(LevelMapType.Ice) != null)
                TargetManage.Instance.RemoveBarrierTarget(LevelMapType.Ice, 1, transform.position);

            BackToNight();
        }
    }


    #region 动画表现

    /// <summary>
    /// isNew defaults to false, so ordinary type changes do not set up a clipped fall.
    /// </summary>
    public void ChangeType(LevelMapType type, bool isNew = false)
    {
        this.type = type;
        this.isNew = isNew;
        SetType();
    }

    public void Selected()
    {
        clippedSprite.color = new Color(1f, 1f, 1f, 1f);
    }

    public void Unselected()
    {
        // Dims the animation to half brightness; Released brings it back to full white and is also
        // called from DisAppear.
        spiritAnimation.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
    }

    public void Released()
    {
        spiritAnimation.SetColor(new Color(1f, 1f, 1f, 1f));
    }


    public void PlayShake()
    {
        // Shakes for 1 s with a strength of 5 on x and y and a vibrato of 30.
        spiritAnimation.transform.DOShakePosition(1.0f, new Vector3(5f, 5f, 0f), 30);
    }

    public void PlayShakeForIdle()
    {
        spiritAnimation.transform.DOShakePosition(DataTween.VSprite_idle_shake_time, DataTween.VSprite_idle_shake_area, 30);
    }

    public void StopShakeForIdle()
    {
        // DOKill stops every tween on the animation transform, including one started by PlayShake.
        spiritAnimation.transform.DOKill();
    }

    public void PlayFirstTouch()
    {
        SoundManage.Instance.PlaySound("V_LineS1");
        spiritAnimation.Line();

        //将蔬菜置于黑夜之上
        LightToNight();
    }

    public void LightToNight() //将蔬菜拎到黑夜之上
    {
        // While the bomb, the radar or the hero is in use, the tile keeps its z.
        if (BombTool.Instance.IsUsing || RadarTool.Instance.IsUsing || HeroManage.Instance.isUsing)
        {
            return;
        }

        if (GridsManage.Instance.CurrentLevelType == LevelType.Night)
        {
            thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, nightZ);
            NightManage.Instance.CancelFireTip();
        }
    }

    public void BackToNight() //将蔬菜拍回
    {
        if (GridsManage.Instance.CurrentLevelType == LevelType.Night)
        {
            thisTransform.localPosition = new Vector3(thisTransform.localPosition.x , thisTransform.localPosition.y, GribZ);
        }
    }

    public void PlayLineAnimation()
    {
        // Chain lengths 1 to 4, 6 and 7 each have their own clip, while 5, 8 and 10 use the skill
        // clip. Lengths 9 and 11 or more use V_LineS8, and 0 plays nothing.
        switch (SpriteManage.Instance.touchList.Count)
        {
            case 1:
                SoundManage.Instance.PlaySound("V_LineS1");
                break;
            case 2:
                SoundManage.Instance.PlaySound("V_LineS2");
                break;
            case 3:
                SoundManage.Instance.PlaySound("V_LineS3");
                break;
            case 4:
                SoundManage.Instance.PlaySound("V_LineS4");
                break;
            case 5:
                SoundManage.Instance.PlaySound("V_skillS1");
                break;
            case 6:
                SoundManage.Instance.PlaySound("V_LineS6");
                break;
            case 7:
                SoundManage.Instance.PlaySound("V_LineS7");
                break;
            case 8:
                SoundManage.Instance.PlaySound("V_skillS1");
                break;
        }
        if (SpriteManage.Instance.touchList.Count > 8)
        {
            //特技技能消除声音
            if (SpriteManage.Instance.touchList.Count == 10)
            {
                SoundManage.Instance.PlaySound("V_skillS1");
            }
            else
            {
                SoundManage.Instance.PlaySound("V_LineS8");
            }
        }

        spiritAnimation.Line();

        //将蔬菜置于黑夜之上
        LightToNight();
    }

    public void PlayStandAnimation()
    {
        // Also restores GribZ on night levels; Start and DisAppear rely on this reset.
        spiritAnimation.Std();

        //消失时拍水泥底
        if (GridsManage.Instance.CurrentLevelType == LevelType.Night)
        {
            thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, GribZ);
        }
    }

    public void PlayHitGroundAnimation()
    {
        spiritAnimation.Down();
    }

    public void PlaySkillAnimation()
    {
        // Moves the tile to local z -10, in front of its neighbours, while the skill animation
        // plays.
        thisTransform.SetLocalPositionZ(-10f);

        spiritAnimation.Skill();
    }


    //向日葵杀死时播放的动画
    public void PlayDeathByFire()
    {
        // A Normal tile plays the fire death and, 1 s later, is eliminated as a skill kill while
        // the smoke plays at its saved local position. Any other state is eliminated at once,
        // which only clears that obstacle.
        if (CurrentState == VTState.Normal)
        {
            spiritAnimation.DeathByFire();

            smokePos = thisTransform.localPosition;

            Invoke("AfterFire", 1f);

            Invoke("PlaySmoke", 1f);
        }
        else
        {
            Eliminate(KilledType.BySkill);
        }
    }

    void AfterFire()
    {
        Eliminate(KilledType.BySkill);
    }

    void PlaySmoke()
    {
        HideAnimation();

        EffectManage.Instance.PlaySmokeEffect(smokePos);
    }

    public void StartPlayClipSprite()
    {
        clippedSprite.gameObject.SetActive(true);
        // The rect starts offset by one full height, so the image stays fully hidden until
        // PlayingClipSprite reveals it.
        clippedSprite.ClipRect = new Rect(0, -1, 1, 1);

        if (CurrentState == VTState.Freezing)
        {
            iceSprite.ClipRect = new Rect(0, -1, 1, 1);
        }

    }

    /// <summary>
    /// dy01 and dy02 bound the band around the appear line; dy03 is set in Awake.
    /// </summary>
    private float dy01, dy02, dy03;

    /// <summary>
    /// Updates the rect only while the tile's centre lies within half a cell of DownAppearLine.
    /// With a cell length of 1 and a line of 3, y 3.4 gives a rect offset of -0.9, mostly hidden,
    /// and y 2.6 gives -0.1; outside the band the last rect is kept.
    /// </summary>
    private void PlayingClipSprite()
    {
        if (clippedSprite.gameObject.activeSelf == false)
        {
            clippedSprite.gameObject.SetActive(true);
        }

        //计算裁剪图
        //距离上边界的距离 + 自己的高度的一半 = clip tk2d面板值
        //玩家的高度的一半 - 距离上边界的距离 = 裁剪开始点位

        position_y = thisTransform.position.y;
        dy01 = DownAppearLine+ spriteSizeY * 0.5f; 
        dy02 = spriteSizeY * 0.5f -DownAppearLine;

        if (dy01 - position_y > 0 && position_y + dy02 > 0)
        {
            y = -(position_y + dy02)*dy03;

            clippedSprite.ClipRect = new Rect(0, y, 1, 1);
            if (CurrentState == VTState.Freezing)
            {
                iceSprite.ClipRect = new Rect(0, y, 1, 1);
            }
        }
    }

    /// <summary>
    /// Scratch values for PlayingClipSprite, kept as fields.
    /// </summary>
    float y;
    float position_y;

    private void StopPlayClipSprite()
    {
        // Resets to the full rect before hiding, so the next StartPlayClipSprite starts from a
        // known rect. The ice rect is reset only while the tile is still Freezing.
        clippedSprite.ClipRect = new Rect(0, 0, 1, 1);
        clippedSprite.gameObject.SetActive(false);

        if (CurrentState == VTState.Freezing)
        {
            iceSprite.ClipRect = new Rect(0, 0, 1, 1);
        }
    }

    public void HideAnimation()
    {
        spiritAnimation.transform.DOKill();

        // Parks the animation at local x -1024 instead of disabling it; AppearAnimation puts it
        // back at zero.
        spiritAnimation.gameObject.transform.localPosition = new Vector3(-1024f, 0f, 0f);
    }

    private void AppearAnimation()
    {
        spiritAnimation.transform.DOKill();

        spiritAnimation.gameObject.transform.localPosition = Vector3.zero;
    }

    #endregion

    #region 路径

    /// <summary>
    /// Waypoints pile up across calls until MoveEnd clears them. This method can run before Start,
    /// which is why paths may be created here.
    /// </summary>
    public void SetMovePath(Vector3 pos)
    {
        if (paths == null)
        {
            paths = new List<Vector3>();
        }
        paths.Add(pos);
    }

    /// <summary>
    /// With no waypoints nothing happens: _flag is left as it is and the callback is neither stored
    /// nor called. Otherwise _flag becomes true, which tells the caller at least one tile started
    /// moving.
    /// </summary>
    public void StartMove(Action<GameObject> callback, ref bool _flag, float moveTime = 0.5f, Ease ease = Ease.InCirc)
    {
        if (paths.Count > 0)
        {
            isMove = true;

            MoveEndCallback = callback;

            if (isNew)
            {
                HideAnimation();
                StartPlayClipSprite();
            }

            _flag = true;

            thisTransform.DOPath(paths.ToArray(), moveTime).SetEase(ease).OnComplete(MoveEnd);
        }
    }

    /// <summary>
    /// Also runs when Eliminate kills a running path tween with completion, so the callback fires
    /// for removed tiles too. isNew is still true while the callback runs.
    /// </summary>
    public void MoveEnd()
    {
        paths.Clear();
        StopPlayClipSprite();
        AppearAnimation();
        //播放落地动画
        if (CurrentState == VTState.Normal)
        {
            // Frozen or gassed tiles land without the hit-ground animation.
            PlayHitGroundAnimation();
        }
        if (MoveEndCallback != null)
        {
            MoveEndCallback(gameObject);
        }
        isNew = false;
        isMove = false;
    }

    #endregion


    private void LateUpdate()
    {
        // Only new tiles that are moving are clipped, each frame after Update has run, so the clip
        // follows this frame's position.
        if (isMove && isNew)
        {
            PlayingClipSprite();
        }
    }
}
