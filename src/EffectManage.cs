/*
 * Creates, places, plays and hides the particle effects of a match-style board game from one
 * scene-wide component reached through the static Instance. Start builds only the map-reset,
 * hero-flash and fly-to-target effects; outside code must call each other Create method before its
 * Play counterpart, because Create turns an inspector prefab into a hidden child of this object
 * and usually seeds a list used as a pool. Play methods take an inactive pool entry or a single
 * instance, move it, start all its child particle systems and hide it again after a delay, when a
 * DOTween move completes, or on an explicit Stop call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Across the pools, an entry's activeSelf flag is the only record of whether it is busy: inactive
/// means free. Any path that leaves an effect active (StopToolTouch, the score trail and red point,
/// PlayExchangeBox) keeps that entry out of reuse until something deactivates it.
/// </summary>
public class EffectManage : MonoBehaviour
{
    /// <summary>
    /// Each public GameObject field starts as an inspector prefab. Its Create method instantiates
    /// it and stores the instance back into the same field, so afterwards the field points at a
    /// hidden child of this object, and a second Create call clones that instance rather than the
    /// prefab.
    /// </summary>
    [Header("消失效果")]
    public GameObject disappearFanqie;
    public GameObject disappearTudou;
    public GameObject disappearLuobo;
    public GameObject disappearYangcong;
    public GameObject disappearMogu;
    public GameObject disappearWandou;
    public GameObject disappearQiezi;
    public GameObject disappearLajiao;

    [Header("使用技能效果")]
    public GameObject destroyBySkillEffect;     //普通消除使用技能效果

    [Header("番茄技能")]
    public GameObject fanqieSkillEffect01;      //番茄技能特效01 半蒙
    public GameObject fanqieSkillEffect02;      //番茄技能特效02 全屏消除

    [Header("土豆技能")]
    private GameObject[] destroyBySkillMap;     //使用技能消除粒子数组

    [Header("洋葱技能")]
    public GameObject yangcongSkillEffect;          //洋葱技能使用

    [Header("豌豆技能")]
    public GameObject wandouSkillEffect;            //豌豆技能效果

    [Header("角色技能特效")]
    //主角技能特效
    public GameObject fanqieHeroSkillEffect;       //主角使用番茄技能特效
    public GameObject tudouHeroSkillEffect;        //主角使用土豆技能特效
    public GameObject luoboHeroSkillEffect;        //主角使用萝卜技能特效
    public GameObject yangcongHeroSkillEffect;     //主角使用洋葱技能特效
    public GameObject moguHeroSkillEffect;         //主角使用蘑菇技能特效
    public GameObject wandouHeroSkillEffect;       //主角使用豌豆技能特效
    public GameObject qieziHeroSkillEffect;        //主角使用茄子技能特效
    public GameObject lajiaoHeroSkillEffect;       //主角使用辣椒技能特效
    public GameObject blackHoleEffect01;           //黑洞效果
    public GameObject windEffect01;                //风的小效果
    public GameObject windEffect02;                //风的大效果
    public GameObject fireEffect;                  //火焰效果
    public GameObject tudouEffect01;               //土豆下震波
    public GameObject tudouEffect02;               //土豆砸地震波
    public GameObject tudouEffect03;               //土豆技能2效果
    public GameObject qieziLineSkillEffect;        //茄子横竖消除技能特效
    public GameObject moguLineSkillEffect;         //蘑菇划线技能效果
    public GameObject smokeEffect;                 //烟雾效果
    public GameObject bombEffect;                  //炸弹效果
    public GameObject iceBrokenEffect;              //冰破
    public GameObject stoneBrokenEffect;            //石头破开效果
    public GameObject stoneBrokenFastEffect;        //石头破开、建筑物修好效果
    public GameObject gasEffect;                    //气体移动效果
    public GameObject radarEffect;                  //点数转技能，雷达效果
    public GameObject radarScanEffect;              //点数转技能，雷达扫描效果
    public GameObject mud01Effect;             //砖块炸开 
    public GameObject mud02Effect;             //土块破裂
    public GameObject exchange01Effect;                       //道具交换技能特效
    public GameObject exchange02Effect;                     //道具交换技能特效
    public GameObject exchange03Effect;                     //消除特效
    public GameObject addStepEffect;                 //步数增多
    public GameObject toolTouchEffect;                 //点击道具后，显示特效
    public GameObject firebrandEffect;           //火把
    public GameObject boxEdgeGoldEffect;          //宝箱灯特效  金
    public GameObject boxEdgeSliverEffect;        //宝箱灯特效  银
    public GameObject boxOpenGoldEffect;          //宝箱打开特效  金
    public GameObject boxOpenSliverEffect;        //宝箱打开特效  银
    public GameObject boxLockGoldEffect;          //宝箱开锁特效 金
    public GameObject boxLockSliverEffect;        //宝箱开锁特效 银
    public GameObject boxChainGoldEffect;         //宝箱解开锁链 金
    public GameObject boxChainSliverEffect;         //宝箱解开锁链 银
    public GameObject mapResetEffect;                  //地图重置
    public GameObject heroFlashEffect;               //英雄发光
    public GameObject radarFindTargetEffect;         //雷达找到最大连接数
    public GameObject radarNoTargetEffect;           //雷达没有找到最大连接数
    public GameObject flyToTargetEffect;               // 从vb飞到目标位置的效果（原理同步效果）
    public GameObject BG01Effect;                    //火焰关卡背景特效
    public GameObject BG02Effect;                    //ice关卡背景特效
    public GameObject BG03Effect;                    //cave关卡背景特效
    public GameObject BG04Effect;                    //野外关卡背景特效

    //使用对象池管理的效果扩大
    private List<GameObject> blackHoleMap = new List<GameObject>();        //黑洞，左侧
    /// <summary>
    /// For each pool list, element 0 is the instance made by the matching Create method, and
    /// GetObjFromParticlePool clones it whenever every entry is active. Entries are only ever added
    /// in this class, so a pool's size is the largest number of its effects that were busy at one
    /// time.
    /// </summary>
    private List<GameObject> windsMap = new List<GameObject>();            //风
    private List<GameObject> firesPool = new List<GameObject>();            //火焰
    private List<GameObject> yangcongPool = new List<GameObject>();        //洋葱技能特效对象池
    private List<GameObject> wandouPool = new List<GameObject>();          //豌豆技能特效
    private List<GameObject> smokePool = new List<GameObject>();            //烟雾
    private List<GameObject> moguLineMap = new List<GameObject>();          //蘑菇划线
    private List<GameObject> iceBrokenMap = new List<GameObject>();         //冰破碎
    private List<GameObject> stoneBrokenMap = new List<GameObject>();               //石头破碎
    private List<GameObject> stoneBrokenFastMap = new List<GameObject>();           //石头破碎、建筑修好
    private List<GameObject> gasList = new List<GameObject>();                      //气体移动
    private List<GameObject> scoreToSkillTrailPool = new List<GameObject>();             //数值转技能 -》 轨迹
    private List<GameObject> scoreToSkillRedPointPool = new List<GameObject>();           //数值转技能 -》 小红点
    private List<GameObject> tudouLineSkill01Pool = new List<GameObject>();               //土豆技能1
    private List<GameObject> tudouLineSkill02Pool = new List<GameObject>();               //土豆技能2
    private List<GameObject> tudouLineSkill03Pool = new List<GameObject>();               //土豆技能3
    private List<GameObject> fanqieDisappearPool = new List<GameObject>();                 //番茄消失
    private List<GameObject> tudouDisappearPool = new List<GameObject>();                  //土豆消失
    private List<GameObject> luoboDisappearPool = new List<GameObject>();                  //萝卜消失
    private List<GameObject> yangcongDisappearPool = new List<GameObject>();               //洋葱消失
    private List<GameObject> moguDisappearPool = new List<GameObject>();                  //蘑菇消失
    private List<GameObject> qieziDisappearPool = new List<GameObject>();                  //茄子消失
    private List<GameObject> wandouDisappearPool = new List<GameObject>();                 //豌豆消失
    private List<GameObject> lajiaoDisappearPool = new List<GameObject>();                 //辣椒消失
    private List<GameObject> fanqieHeroSkillPool = new List<GameObject>();                 //番茄英雄技能
    private List<GameObject> tudouHeroSkillPool = new List<GameObject>();                  //土豆英雄技能
    private List<GameObject> luoboHeroSkillPool = new List<GameObject>();                  //萝卜英雄技能
    private List<GameObject> yangcongHeroSkillPool = new List<GameObject>();               //洋葱英雄技能
    private List<GameObject> moguHeroSkillPool = new List<GameObject>();                  //蘑菇英雄技能
    private List<GameObject> qieziHeroSkillPool = new List<GameObject>();                  //茄子英雄技能
    private List<GameObject> wandouHeroSkillPool = new List<GameObject>();                 //豌豆英雄技能
    private List<GameObject> lajiaoHeroSkillPool = new List<GameObject>();                 //辣椒英雄技能
    private List<GameObject> mud01Pool = new List<GameObject>();                  //砖块炸开
    private List<GameObject> mud02Pool = new List<GameObject>();                   // 土块破碎
    private List<GameObject> exchange01Pool = new List<GameObject>();                  //技能交换移动特效
    private List<GameObject> exchange02Pool = new List<GameObject>();                   //技能交换移动特效
    private List<GameObject> exchange03Pool = new List<GameObject>();                   //技能交换消除特效
    private List<GameObject> boxEdgeGoldPool = new List<GameObject>();                //宝箱灯特效  金
    private List<GameObject> boxEdgeSliverPool = new List<GameObject>();               //宝箱灯特效  银
    private List<GameObject> boxOpenGoldPool = new List<GameObject>();                //宝箱打开特效  金
    private List<GameObject> boxOpenSliverPool = new List<GameObject>();              //宝箱打开特效  银
    private List<GameObject> boxLockGoldPool = new List<GameObject>();                //宝箱开锁特效 金
    private List<GameObject> boxLockSliverPool = new List<GameObject>();               //宝箱开锁特效 银
    private List<GameObject> boxChainGoldPool = new List<GameObject>();                //宝箱解开锁链 金
    private List<GameObject> boxChainSliverPool = new List<GameObject>();               //宝箱解开锁链 银
    private List<GameObject> radarTargetPool = new List<GameObject>();                //雷达找到目标
    private List<GameObject> addStepEffectPool = new List<GameObject>();                   //步数特效
    private List<GameObject> flyToTargetPool = new List<GameObject>();                  // 飞行的效果

    /// <summary>
    /// Backing field for Instance; it is assigned in the constructor, so Instance refers to the
    /// last EffectManage the engine constructed.
    /// </summary>
    private static EffectManage inst;
    public static EffectManage Instance { get { return inst; } }
    /// <summary>
    /// Size of destroyBySkillMap. With nine fixed copies, a tenth overlapping fanqie burst finds no
    /// idle copy and plays nothing.
    /// </summary>
    int MaxNum = 9;
    /// <summary>
    /// Shared depth used by PlayDownWave, PlayBomb and PlayFanqieHeroSkill. Other Play methods use
    /// their own literals: -10, -15, -20 and -50.
    /// </summary>
    float z = -12f;
    /// <summary>
    /// Stores the component in inst as soon as the engine constructs it, so other classes can reach
    /// it through Instance without a scene lookup.
    /// </summary>
    EffectManage()
    {
        inst = this;
    }
    /// <summary>
    /// Only these two effects are built automatically; every other Create method depends on outside
    /// calls, and a Play method whose field still holds the prefab, or whose pool is empty, has
    /// nothing prepared to show.
    /// </summary>
    void Start()
    {
        CreateDefaultEffect();
        CreateFlyToTargetEffect();
    }
    /// <summary>
    /// Both effects stay single instances rather than pools, because their Play methods drive the
    /// field directly.
    /// </summary>
    void CreateDefaultEffect()
    {
        mapResetEffect = Instantiate(mapResetEffect) as GameObject;
        mapResetEffect.transform.parent = this.transform;
        // Needs a tk2dCameraAnchor on the prefab; it binds the reset effect to the tk2d screen
        // camera so that it is laid out relative to the screen instead of the board.
        mapResetEffect.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
        mapResetEffect.SetActive(false);
        heroFlashEffect = Instantiate(heroFlashEffect) as GameObject;
        heroFlashEffect.transform.parent = this.transform;
        heroFlashEffect.name = "heroFlashEffect";
        heroFlashEffect.SetActive(false);
    }
    /// <summary>
    /// Instantiates one of four background effects for level 1 to 4. Any other value leaves
    /// BGEffect null and does nothing. Each call adds a new instance that is never pooled or hidden
    /// here.
    /// </summary>
    public void CreateBGEffect(int level)
    {
        GameObject BGEffect = null;
        switch (level)
        {
            case 1:
                BGEffect = Instantiate(BG01Effect) as GameObject;
                break;
            case 2:
                BGEffect = Instantiate(BG02Effect) as GameObject;
                break;
            case 3:
                BGEffect = Instantiate(BG03Effect) as GameObject;
                break;
            case 4:
                BGEffect = Instantiate(BG04Effect) as GameObject;
                break;
        }
        if (BGEffect != null)
        {
            BGEffect.transform.parent = this.transform;
            // Only the depth is overridden and the prefab's own x and y are kept. For example, a
            // level 4 prefab at local (5, 3, 0) ends at (5, 3, 105), while levels 1 to 3 end at
            // depth 90.
            if (level == 4)//野外第一关
                BGEffect.transform.localPosition = new Vector3(BGEffect.transform.localPosition.x, BGEffect.transform.localPosition.y,105f);
            else
                BGEffect.transform.localPosition = new Vector3(BGEffect.transform.localPosition.x, BGEffect.transform.localPosition.y, 90f);
            // Like the map-reset effect, the background prefab needs a tk2dCameraAnchor, which is
            // anchored to the tk2d screen camera before its particles start.
            BGEffect.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
            PlayParticle(BGEffect);
        }
    }

    #region 产生关卡对应特效
    //产生英雄效果
    public void CreateEffetByHero(LevelMapType type)
    {
        // Dispatches to one per-vegetable creator. An unhandled LevelMapType value only logs a
        // warning, so the matching PlayXHeroSkill pool stays empty.
        switch (type)
        {
            case LevelMapType.Fanqie:
                CreateEffectByFanqieHero();
                break;
            case LevelMapType.Tudou:
                CreateEffectByTudouHero();
                break;
            case LevelMapType.Luobo:
                CreateEffectByLuoboHero();
                break;
            case LevelMapType.Yangcong:
                CreateEffectByYangcongHero();
                break;
            case LevelMapType.Mogu:
                CreateEffectByMoguHero();
                break;
            case LevelMapType.Wandou:
                CreateEffectByWandouHero();
                break;
            case LevelMapType.Qiezi:
                CreateEffectByQieziHero();
                break;
            case LevelMapType.Lajiao:
                CreateEffectByLajiaoHero();
                break;
            default:
                Debug.LogWarning("type error! " + type);
                break;
        }
    }
    //产生技能效果
    public void CreateEffetBySkill(LevelMapType type)
    {
        // Same dispatch as CreateEffetByHero, but for the board skill effects. Each case prepares
        // the fields and pools that the corresponding PlayX methods use.
        switch (type)
        {
            case LevelMapType.Fanqie:
                CreateEffectByFanqieSkill();
                break;
            case LevelMapType.Tudou:
                CreateEffectByTudouSkill();
                break;
            case LevelMapType.Luobo:
                CreateEffectByLuoboSkill();
                break;
            case LevelMapType.Yangcong:
                CreateEffectByYangcongSkill();
                break;
            case LevelMapType.Mogu:
                CreateEffectByMoguSkill();
                break;
            case LevelMapType.Wandou:
                CreateEffectByWandouSkill();
                break;
            case LevelMapType.Qiezi:
                CreateEffectByQieziSkill();
                break;
            case LevelMapType.Lajiao:
                CreateEffectByLajiaoSkill();
                break;
            default:
                Debug.LogWarning("type error! " + type);
                break;
        }
    }
    /// <summary>
    /// 主角->番茄开始动画
    /// </summary>
    private void CreateEffectByFanqieHero()
    {
        // All hero creators follow one pattern: instantiate, parent to this object, rename, hide
        // and add as element 0 of the pool. The fixed name also becomes the name of every later
        // clone, because GetObjFromParticlePool copies element 0's name.
        fanqieHeroSkillEffect = Instantiate(fanqieHeroSkillEffect) as GameObject;
        fanqieHeroSkillEffect.transform.parent = this.transform;
        fanqieHeroSkillEffect.name = "fanqieHeroSkillEffect";
        fanqieHeroSkillEffect.SetActive(false);
        fanqieHeroSkillPool.Add(fanqieHeroSkillEffect);
    }
    /// <summary>
    /// 主角->土豆开始动画
    /// </summary>
    private void CreateEffectByTudouHero()
    {
        tudouHeroSkillEffect = Instantiate(tudouHeroSkillEffect) as GameObject;
        tudouHeroSkillEffect.transform.parent = this.transform;
        // PlayTuduoHeroSkill toggles tudouHeroSkill.isPlaying through GetComponent, so the
        // component must be added here. Pool clones copy it from element 0.
        tudouHeroSkillEffect.AddComponent<tudouHeroSkill>();
        tudouHeroSkillEffect.name = "tudouHeroSkillEffect";
        tudouHeroSkillEffect.SetActive(false);
        tudouHeroSkillPool.Add(tudouHeroSkillEffect);
    }
    /// <summary>
    /// 主角->萝卜开始动画
    /// </summary>
    private void CreateEffectByLuoboHero()
    {
        luoboHeroSkillEffect = Instantiate(luoboHeroSkillEffect) as GameObject;
        luoboHeroSkillEffect.transform.parent = this.transform;
        // PlayLuoboHeroSkill sets luoboHeroSkill.isPlaying around its move. Without this component
        // the GetComponent call there returns null.
        luoboHeroSkillEffect.AddComponent<luoboHeroSkill>();
        luoboHeroSkillEffect.name = "luoboHeroSkillEffect";
        luoboHeroSkillEffect.SetActive(false);
        luoboHeroSkillPool.Add(luoboHeroSkillEffect);
    }
    /// <summary>
    /// 主角->洋葱开始动画
    /// </summary>
    private void CreateEffectByYangcongHero()
    {
        yangcongHeroSkillEffect = Instantiate(yangcongHeroSkillEffect) as GameObject;
        yangcongHeroSkillEffect.transform.parent = this.transform;
        yangcongHeroSkillEffect.name = "yangcongHeroSkillEffect";
        yangcongHeroSkillEffect.SetActive(false);
        yangcongHeroSkillPool.Add(yangcongHeroSkillEffect);
    }
    /// <summary>
    /// 主角->蘑菇开始动画
    /// </summary>
    private void CreateEffectByMoguHero()
    {
        moguHeroSkillEffect = Instantiate(moguHeroSkillEffect) as GameObject;
        moguHeroSkillEffect.transform.parent = this.transform;
        moguHeroSkillEffect.name = "moguHeroSkillEffect";
        moguHeroSkillEffect.SetActive(false);
        moguHeroSkillPool.Add(moguHeroSkillEffect);
    }
    /// <summary>
    /// 主角->豌豆开始动画
    /// </summary>
    private void CreateEffectByWandouHero()
    {
        wandouHeroSkillEffect = Instantiate(wandouHeroSkillEffect) as GameObject;
        wandouHeroSkillEffect.transform.parent = this.transform;
        wandouHeroSkillEffect.name = "wandouHeroSkillEffect";
        wandouHeroSkillEffect.SetActive(false);
        wandouHeroSkillPool.Add(wandouHeroSkillEffect);
    }
    private void CreateEffectByQieziHero()
    {
        qieziHeroSkillEffect = Instantiate(qieziHeroSkillEffect) as GameObject;
        qieziHeroSkillEffect.transform.parent = this.transform;
        qieziHeroSkillEffect.name = "qieziHeroSkillEffect";
        qieziHeroSkillEffect.SetActive(false);
        qieziHeroSkillPool.Add(qieziHeroSkillEffect);
    }
    /// <summary>
    /// 主角->辣椒开始动画
    /// </summary>
    private void CreateEffectByLajiaoHero()
    {
        lajiaoHeroSkillEffect = Instantiate(lajiaoHeroSkillEffect) as GameObject;
        lajiaoHeroSkillEffect.transform.parent = this.transform;
        lajiaoHeroSkillEffect.name = "lajiaoHeroSkillEffect";
        lajiaoHeroSkillEffect.SetActive(false);
        lajiaoHeroSkillPool.Add(lajiaoHeroSkillEffect);
    }

    /// <summary>
    /// 番茄技能
    /// </summary>
    public void CreateEffectByFanqieSkill()
    {
        // Both fanqie skill effects are single instances, not pooled, reset to the manager's
        // origin and driven directly by PlayFanqieSkillEffect01 and 02.
        fanqieSkillEffect01 = Instantiate(fanqieSkillEffect01) as GameObject;
        fanqieSkillEffect01.transform.parent = this.transform;
        fanqieSkillEffect01.name = "fanqieSkillEffect01";
        fanqieSkillEffect01.transform.localPosition = Vector3.zero;
        fanqieSkillEffect01.SetActive(false);

        fanqieSkillEffect02 = Instantiate(fanqieSkillEffect02) as GameObject;
        fanqieSkillEffect02.transform.parent = this.transform;
        fanqieSkillEffect02.name = "fanqieSkillEffect02";
        fanqieSkillEffect02.transform.localPosition = Vector3.zero;
        fanqieSkillEffect02.SetActive(false);
    }
    /// <summary>
    /// 土豆技能
    /// </summary>
    public void CreateEffectByTudouSkill()
    {
        // tudouEffect01 gets a tudouLineSkill component and is seeded into a pool, but
        // PlayDownWave and StopDownWave use the field itself, so that one instance is the only one
        // they move.
        tudouEffect01 = Instantiate(tudouEffect01) as GameObject;
        tudouEffect01.transform.parent = this.transform;
        tudouEffect01.AddComponent<tudouLineSkill>();
        tudouEffect01.SetActive(false);
        tudouLineSkill01Pool.Add(tudouEffect01);

        tudouEffect02 = Instantiate(tudouEffect02) as GameObject;
        tudouEffect02.transform.parent = this.transform;
        tudouEffect02.SetActive(false);
        tudouLineSkill02Pool.Add(tudouEffect02);

        tudouEffect03 = Instantiate(tudouEffect03) as GameObject;
        tudouEffect03.transform.parent = this.transform;
        tudouEffect03.SetActive(false);
        tudouLineSkill03Pool.Add(tudouEffect03);
    }
    /// <summary>
    /// 萝卜技能
    /// </summary>
    public void CreateEffectByLuoboSkill()
    {
        // The small wind is pooled for PlayWindSmall. The large wind stays a single instance for
        // PlayWindBig, so overlapping big-wind calls all reuse one object.
        windEffect01 = Instantiate(windEffect01) as GameObject;
        windEffect01.transform.parent = this.transform;
        windEffect01.SetActive(false);
        windsMap.Add(windEffect01);

        windEffect02 = Instantiate(windEffect02) as GameObject;
        windEffect02.transform.parent = this.transform;
        windEffect02.SetActive(false);
    }
    /// <summary>
    /// 洋葱技能
    /// </summary>
    public void CreateEffectByYangcongSkill()
    {
        // Seeds yangcongPool. PlayYangcongSkill does not check for null, so this must run before
        // it.
        yangcongSkillEffect = Instantiate(yangcongSkillEffect) as GameObject;
        yangcongSkillEffect.transform.parent = this.transform;
        yangcongSkillEffect.SetActive(false);
        yangcongPool.Add(yangcongSkillEffect);
    }
    /// <summary>
    /// 蘑菇技能
    /// </summary>
    public void CreateEffectByMoguSkill()
    {
        // Seeds moguLineMap for MoguSkillTrailingEffect and blackHoleMap for PlayBlackHoleEffect.
        // CreateScoreToSkillEffect also reads moguLineSkillEffect, so when both run, the second
        // one clones the instance the first made.
        moguLineSkillEffect = Instantiate(moguLineSkillEffect) as GameObject;
        moguLineSkillEffect.transform.parent = this.transform;
        moguLineSkillEffect.transform.localPosition = Vector3.zero;
        moguLineSkillEffect.SetActive(false);
        moguLineMap.Add(moguLineSkillEffect);

        blackHoleEffect01 = Instantiate(blackHoleEffect01) as GameObject;
        blackHoleEffect01.transform.parent = this.transform;
        blackHoleEffect01.transform.localPosition = Vector3.zero;
        blackHoleEffect01.SetActive(false);
        blackHoleMap.Add(blackHoleEffect01);
    }
    /// <summary>
    /// 豌豆技能
    /// </summary>
    public void CreateEffectByWandouSkill()
    {
        wandouSkillEffect = Instantiate(wandouSkillEffect) as GameObject;
        wandouSkillEffect.transform.parent = this.transform;
        wandouSkillEffect.SetActive(false);
        wandouPool.Add(wandouSkillEffect);
    }
    /// <summary>
    /// 茄子技能
    /// </summary>
    public void CreateEffectByQieziSkill()
    {
        // The qieziLineSkill component is added before the first play, because PlayQieziLineSkill
        // and QieziLineSkillMoveEnd reach its isPlaying flag through GetComponent.
        qieziLineSkillEffect = Instantiate(qieziLineSkillEffect) as GameObject;
        qieziLineSkillEffect.AddComponent<qieziLineSkill>();
        qieziLineSkillEffect.transform.parent = this.transform;
        qieziLineSkillEffect.name = "qieziLineSkillEffect";
        qieziLineSkillEffect.SetActive(false);
    }
    /// <summary>
    /// 辣椒技能
    /// </summary>
    public void CreateEffectByLajiaoSkill()
    {
        // Seeds firesPool for PlayFire and smokePool for PlaySmokeEffect. PlayFire does not
        // null-check, so this call is required before it.
        fireEffect = Instantiate(fireEffect) as GameObject;
        fireEffect.transform.parent = this.transform;
        fireEffect.SetActive(false);
        firesPool.Add(fireEffect);

        smokeEffect = Instantiate(smokeEffect) as GameObject;
        smokeEffect.transform.parent = this.transform;
        smokeEffect.SetActive(false);
        smokePool.Add(smokeEffect);
    }
    /// <summary>
    /// 炸弹和泥块
    /// </summary>
    public void CreateMudEffect()
    {
        // Unlike most creators, these instances are not hidden at once; DelaySetActive hides them
        // after one second. A PlayMud call during that second finds no inactive entry and gets a
        // fresh clone.
        mud01Effect = Instantiate(mud01Effect) as GameObject;
        mud01Effect.transform.parent = this.transform;
        StartCoroutine(DelaySetActive(mud01Effect, 1f));
        mud01Pool.Add(mud01Effect);
        mud02Effect = Instantiate(mud02Effect) as GameObject;
        mud02Effect.transform.parent = this.transform;
        StartCoroutine(DelaySetActive(mud02Effect, 1f));
        mud02Pool.Add(mud02Effect);
    }
    /// <summary>
    /// Deactivates only; it does not stop particle systems, unlike DelayCloseEffect.
    /// </summary>
    IEnumerator DelaySetActive(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }
    /// <summary>
    /// 产生消失效果
    /// </summary>
    /// <param name="type"></param>
    public void CreateDisappearEffetBySkill(LevelMapType type)
    {
        // Only Fanqie builds anything; the other known types are deliberate no-ops. Unknown values
        // log a warning.
        switch (type)
        {
            case LevelMapType.Fanqie:
                CreateDisappearEffectByFanqieSkill();       //番茄
                break;
            case LevelMapType.Tudou:
                break;
            case LevelMapType.Luobo:
                break;
            case LevelMapType.Yangcong:
                break;
            case LevelMapType.Mogu:
                break;
            case LevelMapType.Wandou:
                break;
            case LevelMapType.Qiezi:
                break;
            case LevelMapType.Lajiao:
                break;
            default:
                Debug.LogWarning("type error! " + type);
                break;
        }
    }

    /// <summary>
    /// 番茄技能产生消失效果
    /// </summary>
    public void CreateDisappearEffectByFanqieSkill()
    {
        // Replaces any earlier array, so calling this again builds nine more instances and leaves
        // the previous nine parented here but no longer referenced.
        destroyBySkillMap = new GameObject[MaxNum];
        for (int i = 0; i < destroyBySkillMap.Length; i++)
        {
            GameObject go = Instantiate(destroyBySkillEffect) as GameObject;
            go.transform.parent = this.transform;
            go.name = "destroyByFanqieSkill_" + i;
            go.SetActive(false);
            destroyBySkillMap[i] = go;
        }
    }
    /// <summary>
    /// 产生技能交换效果
    /// </summary>
    public void CreateExchangeEffect()
    {
        //移动效果
        exchange01Effect = Instantiate(exchange01Effect, Vector3.zero, Quaternion.identity) as GameObject;
        // The three exchange effects each seed their own pool: 01 for PlayExchangeFlash, 02 for
        // PlayExchangeBox and 03 for PlayExchangeAfter.
        exchange01Effect.transform.parent = this.transform;
        exchange01Effect.SetActive(false);
        exchange01Pool.Add(exchange01Effect);
        exchange02Effect = Instantiate(exchange02Effect, Vector3.zero, Quaternion.identity) as GameObject;
        exchange02Effect.transform.parent = this.transform;
        exchange02Effect.SetActive(false);
        exchange02Pool.Add(exchange02Effect);
        exchange03Effect = Instantiate(exchange03Effect, Vector3.zero, Quaternion.identity) as GameObject;
        exchange03Effect.transform.parent = this.transform;
        exchange03Effect.SetActive(false);
        exchange03Pool.Add(exchange03Effect);
    }
    /// <summary>
    /// 步数效果
    /// </summary>
    public void CreateAddStep()
    {
        // The add-step and target-complete effects share one prefab and one pool, so each of these
        // calls adds another instance of the same splash to addStepEffectPool.
        CreateSplash();
    }
    /// <summary>
    /// 当目标消除完成，产生溅效果
    /// </summary>
    public void CreateTargetComplete()
    {
        CreateSplash();
    }
    private void CreateSplash()
    {
        // Because the field is overwritten, the second and later calls clone the previous instance
        // instead of the prefab, and each result is appended to the shared pool.
        addStepEffect = Instantiate(addStepEffect, Vector3.zero, Quaternion.identity) as GameObject;
        addStepEffect.transform.parent = this.transform;
        addStepEffect.SetActive(false);
        addStepEffectPool.Add(addStepEffect);
    }
    /// <summary>
    /// 道具点击特效
    /// </summary>
    public void CreateToolTouchEffect()
    {
        // A single instance; PlayToolTouch shows it and StopToolTouch only stops its particles.
        toolTouchEffect = Instantiate(toolTouchEffect, Vector3.zero, Quaternion.identity) as GameObject;
        toolTouchEffect.transform.parent = this.transform;
        toolTouchEffect.SetActive(false);
    }

    /// <summary>
    /// 火把特效 
    /// </summary>
    public void CreateFirebrandEffect()
    {
        // A single instance controlled by PlayFirebrandEffect and StopFirebrandEffect. The name
        // "firebrand" identifies it among the manager's children.
        firebrandEffect = Instantiate(firebrandEffect) as GameObject;
        firebrandEffect.transform.parent = this.transform;
        firebrandEffect.name = "firebrand";
        firebrandEffect.SetActive(false);
    }
    /// <summary>
    /// 雷达找到目标、没有找到目标特效
    /// </summary>
    public void CreateRadarEffect()
    {
        // The found-target effect is pooled, so several can play at once. The no-target effect is
        // a single instance, so a repeat call within its one-second window restarts the same
        // object.
        radarFindTargetEffect = Instantiate(radarFindTargetEffect) as GameObject;
        radarFindTargetEffect.transform.parent = this.transform;
        radarFindTargetEffect.name = "radarFindTargetEffect";
        radarFindTargetEffect.SetActive(false);
        radarTargetPool.Add(radarFindTargetEffect);

        radarNoTargetEffect = Instantiate(radarNoTargetEffect) as GameObject;
        radarNoTargetEffect.transform.parent = this.transform;
        radarNoTargetEffect.name = "radarNoTargetEffect";
        radarNoTargetEffect.SetActive(false);
    }
    /// <summary>
    /// 宝箱地界面的特效
    /// </summary>
    public void CreateBoxEffect()
    {
        //宝箱边框效果
        boxEdgeGoldEffect = Instantiate(boxEdgeGoldEffect, Vector3.zero, Quaternion.identity) as GameObject;
        // All eight chest effects are pooled and split by gold and silver. Edges stay on until
        // their Stop call, while open, lock and chain effects close themselves after one or two
        // seconds.
        boxEdgeGoldEffect.transform.parent = this.transform;
        boxEdgeGoldEffect.name = "boxEdgeGoldEffect";
        boxEdgeGoldEffect.SetActive(false);
        boxEdgeGoldPool.Add(boxEdgeGoldEffect);

        boxEdgeSliverEffect = Instantiate(boxEdgeSliverEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxEdgeSliverEffect.transform.parent = this.transform;
        boxEdgeSliverEffect.name = "boxEdgeSliverEffect";
        boxEdgeSliverEffect.SetActive(false);
        boxEdgeSliverPool.Add(boxEdgeSliverEffect);
        //宝箱打开效果
        boxOpenGoldEffect = Instantiate(boxOpenGoldEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxOpenGoldEffect.transform.parent = this.transform;
        boxOpenGoldEffect.name = "boxOpenGoldEffect";
        boxOpenGoldEffect.SetActive(false);
        boxOpenGoldPool.Add(boxOpenGoldEffect);

        boxOpenSliverEffect = Instantiate(boxOpenSliverEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxOpenSliverEffect.transform.parent = this.transform;
        boxOpenSliverEffect.name = "boxOpenSliverEffect";
        boxOpenSliverEffect.SetActive(false);
        boxOpenSliverPool.Add(boxOpenSliverEffect);
        //宝箱开锁
        boxLockGoldEffect = Instantiate(boxLockGoldEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxLockGoldEffect.transform.parent = this.transform;
        boxLockGoldEffect.name = "boxLockGoldEffect";
        boxLockGoldEffect.SetActive(false);
        boxLockGoldPool.Add(boxLockGoldEffect);

        boxLockSliverEffect = Instantiate(boxLockSliverEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxLockSliverEffect.transform.parent = this.transform;
        boxLockSliverEffect.name = "boxLockSliverEffect";
        boxLockSliverEffect.SetActive(false);
        boxLockSliverPool.Add(boxLockSliverEffect);
        //宝箱链条解锁
        boxChainGoldEffect = Instantiate(boxChainGoldEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxChainGoldEffect.transform.parent = this.transform;
        boxChainGoldEffect.name = "boxChainGoldEffect";
        boxChainGoldEffect.SetActive(false);
        boxChainGoldPool.Add(boxChainGoldEffect);

        boxChainSliverEffect = Instantiate(boxChainSliverEffect, Vector3.zero, Quaternion.identity) as GameObject;
        boxChainSliverEffect.transform.parent = this.transform;
        boxChainSliverEffect.name = "boxChainSliverEffect";
        boxChainSliverEffect.SetActive(false);
        boxChainSliverPool.Add(boxChainSliverEffect);
    }
    /// <summary>
    /// Called from Start, so the fly-to-target pool is ready without outside setup.
    /// </summary>
    public void CreateFlyToTargetEffect()
    {
        flyToTargetEffect = Instantiate(flyToTargetEffect, Vector3.zero, Quaternion.identity) as GameObject;
        flyToTargetEffect.transform.parent = this.transform;
        flyToTargetEffect.name = "flyToTargetEffect";
        flyToTargetEffect.SetActive(false);
        flyToTargetPool.Add(flyToTargetEffect);
    }

    #endregion

    #region 播放特效
    /// <summary>
    /// 番茄技能->产生炸开效果
    /// </summary>
    public void PlayDisappearEffectByFanqieSkill(Vector3 pos)
    {
        // Scans the nine fixed copies in order and uses the first whose first particle system is
        // not playing. Each copy it visits is activated, because inactive objects return no
        // components from GetComponentsInChildren.
        for (int i = 0; i < destroyBySkillMap.Length; i++)
        {
            destroyBySkillMap[i].SetActive(true);
            ParticleSystem[] ps = destroyBySkillMap[i].GetComponentsInChildren<ParticleSystem>();
            // Only ps[0] decides whether a copy is free, so the template needs at least one
            // ParticleSystem. If all nine are playing, the loop ends without playing anything.
            if (!ps[0].isPlaying)
            {
                // A localPosition at depth -20, relative to this manager rather than world space.
                // The loop breaks after one copy, so each call plays exactly one burst.
                destroyBySkillMap[i].transform.localPosition = new Vector3(pos.x, pos.y, -20);
                for (int j = 0; j < ps.Length; j++)
                    ps[j].Play();
                break;
            }
        }
    }
    /// <summary>
    /// 产生消失效果
    /// </summary>
    /// <param name="type"></param>
    public void CreateDisappearEffet(LevelMapType type)
    {
        // Per-vegetable creators for the normal disappear effect. Each case seeds the pool that
        // PlayDisappearEffect reads for the same type, and a type never created here makes
        // PlayDisappearEffect play nothing.
        switch (type)
        {
            case LevelMapType.Fanqie:
                disappearFanqie = Instantiate(disappearFanqie) as GameObject;
                disappearFanqie.transform.parent = this.transform;
                disappearFanqie.name = "disappearFanqie";
                disappearFanqie.SetActive(false);
                fanqieDisappearPool.Add(disappearFanqie);
                break;
            case LevelMapType.Tudou:
                disappearTudou = Instantiate(disappearTudou) as GameObject;
                disappearTudou.transform.parent = this.transform;
                disappearTudou.name = "disappearTudou";
                disappearTudou.SetActive(false);
                tudouDisappearPool.Add(disappearTudou);
                break;
            case LevelMapType.Luobo:
                disappearLuobo = Instantiate(disappearLuobo) as GameObject;
                disappearLuobo.transform.parent = this.transform;
                disappearLuobo.name = "disappearLuobo";
                disappearLuobo.SetActive(false);
                luoboDisappearPool.Add(disappearLuobo);
                break;
            case LevelMapType.Yangcong:
                disappearYangcong = Instantiate(disappearYangcong) as GameObject;
                disappearYangcong.transform.parent = this.transform;
                disappearYangcong.name = "disappearYangcong";
                disappearYangcong.SetActive(false);
                yangcongDisappearPool.Add(disappearYangcong);
                break;
            case LevelMapType.Mogu:
                disappearMogu = Instantiate(disappearMogu) as GameObject;
                disappearMogu.transform.parent = this.transform;
                disappearMogu.name = "disappearMogu";
                disappearMogu.SetActive(false);
                moguDisappearPool.Add(disappearMogu);
                break;
            case LevelMapType.Wandou:
                disappearWandou = Instantiate(disappearWandou) as GameObject;
                disappearWandou.transform.parent = this.transform;
                disappearWandou.name = "disappearWandou";
                disappearWandou.SetActive(false);
                wandouDisappearPool.Add(disappearWandou);
                break;
            case LevelMapType.Qiezi:
                disappearQiezi = Instantiate(disappearQiezi) as GameObject;
                disappearQiezi.transform.parent = this.transform;
                disappearQiezi.name = "disappearQiezi";
                disappearQiezi.SetActive(false);
                qieziDisappearPool.Add(disappearQiezi);
                break;
            case LevelMapType.Lajiao:
                disappearLajiao = Instantiate(disappearLajiao) as GameObject;
                disappearLajiao.transform.parent = this.transform;
                disappearLajiao.name = "disappearLajiao";
                disappearLajiao.SetActive(false);
                lajiaoDisappearPool.Add(disappearLajiao);
                break;
            default:
                Debug.LogWarning("type error! " + type);
                break;
        }
    }
    /// <summary>
    /// 点数转技能动画效果
    /// </summary>
    public void CreateScoreToSkillEffect()
    {
        // Reuses the mogu line prefab as the trail and the radar prefab as the red point, seeding
        // scoreToSkillTrailPool and scoreToSkillRedPointPool. The scan effect stays a single
        // instance for PlayRadarScan.
        moguLineSkillEffect = Instantiate(moguLineSkillEffect) as GameObject;
        moguLineSkillEffect.transform.parent = this.transform;
        moguLineSkillEffect.transform.localPosition = Vector3.zero;
        moguLineSkillEffect.name = "trail";
        moguLineSkillEffect.SetActive(false);
        scoreToSkillTrailPool.Add(moguLineSkillEffect);
        //小红点
        radarEffect = Instantiate(radarEffect) as GameObject;
        radarEffect.transform.parent = this.transform;
        radarEffect.transform.localPosition = Vector3.zero;
        radarEffect.name = "redPoint";
        radarEffect.SetActive(false);
        scoreToSkillRedPointPool.Add(radarEffect);

        radarScanEffect = Instantiate(radarScanEffect) as GameObject;
        radarScanEffect.transform.parent = this.transform;
        radarScanEffect.transform.localPosition = Vector3.zero;
        radarScanEffect.name = "radarScan";
        radarScanEffect.SetActive(false);
    }
    /// <summary>
    /// 播放火把特效
    /// </summary>
    public void PlayFirebrandEffect(Vector3 pos)
    {
        // Depth is forced to -10, so callers pass only x and y that matter. CreateFirebrandEffect
        // must run first so that the field holds the scene instance.
        pos = new Vector3(pos.x, pos.y, -10);
        firebrandEffect.SetActive(true);
        firebrandEffect.transform.position = pos;
        PlayParticle(firebrandEffect);
    }
    public void StopFirebrandEffect()
    {
        StopParticle(firebrandEffect);
        firebrandEffect.SetActive(false);
    }
    /// <summary>
    /// 播放宝箱边框特效  金
    /// </summary>
    /// <param name="pos"></param>
    public void PlayBoxEdgeGoldEffect(Vector3 pos)
    {
        // Depth is forced to 1, and StopBoxEdgeGoldEffect rebuilds the same depth to find this
        // entry again. The edge glow has no timer and stays on until stopped.
        GameObject go = GetObjFromParticlePool(boxEdgeGoldPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, 1f);
            go.transform.position = pos;
            PlayParticle(go);
        }
    }
    public void StopBoxEdgeGoldEffect(Vector3 pos)
    {
        // Finds the edge to stop by world position. For example, Play at (120, 40, 0) places the
        // glow at (120, 40, 1); Stop((120, 40, 7)) rewrites z to 1 and matches it. Only the first
        // active match is stopped.
        pos = new Vector3(pos.x, pos.y, 1);
        for (int i = 0; i < boxEdgeGoldPool.Count; i++)
        {
            // Unity's Vector3 == compares approximately, so tiny float drift still matches.
            // Particles are stopped before deactivation because inactive objects expose no
            // children to StopParticle.
            if (boxEdgeGoldPool[i].activeSelf && boxEdgeGoldPool[i].transform.position == pos)
            {
                StopParticle(boxEdgeGoldPool[i]);
                boxEdgeGoldPool[i].SetActive(false);
                break;
            }
        }
    }
    /// <summary>
    /// 播放宝箱边框特效  银
    /// </summary>
    /// <param name="pos"></param>
    public void PlayBoxEdgeSliverEffect(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(boxEdgeSliverPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, 1f);
            go.transform.position = pos;
            PlayParticle(go);
        }
    }
    public void StopBoxEdgeSliverEffect(Vector3 pos)
    {
        // Same position rule as the gold edge: z is forced to 1 to match PlayBoxEdgeSliverEffect,
        // and at most one active entry is stopped.
        pos = new Vector3(pos.x, pos.y, 1);
        for (int i = 0; i < boxEdgeSliverPool.Count; i++)
        {
            if (boxEdgeSliverPool[i].activeSelf && boxEdgeSliverPool[i].transform.position == pos)
            {
                StopParticle(boxEdgeSliverPool[i]);
                boxEdgeSliverPool[i].SetActive(false);
                break;
            }
        }
    }
    /// <summary>
    /// 播放宝箱边框特效->打开 箱子
    /// </summary>
    /// <param name="pos"></param>
    public void PlayBoxOpenGoldEffect(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(boxOpenGoldPool);
        if (go != null)
        {
            go.SetActive(true);
            // The opening burst sits 32 units below the given point at depth -10 and closes itself
            // after one second.
            pos = new Vector3(pos.x, pos.y - 32f, -10f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 1f));
        }

    }
    /// <summary>
    /// 播放宝箱边框特效->打开 箱子
    /// </summary>
    /// <param name="pos"></param>
    public void PlayBoxOpenSliverEffect(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(boxOpenSliverPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y - 32f, -10f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 1f));
        }
    }
    /// <summary>
    /// The lock effect plays at the given x and y at depth -10 and is hidden after two seconds. The
    /// silver variant below uses the same values.
    /// </summary>
    public void PlayBoxLockGoldEffect(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(boxLockGoldPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 2f));
        }

    }
    /// <summary>
    /// 播放宝箱开锁特效  银
    /// </summary>
    /// <param name="pos"></param>
    public void PlayBoxLockSliverEffect(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(boxLockSliverPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 2f));
        }
    }
    //解开链条
    public void PlayBoxChainGoldEffect(Vector3 pos)
    {
        // The chain effects use the same placement and two-second close as the lock effects, each
        // from its own colour pool.
        GameObject go = GetObjFromParticlePool(boxChainGoldPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 2f));
        }

    }
    //解开链条
    public void PlayBoxChainSliverEffect(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(boxChainSliverPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 2f));
        }

    }
    /// <summary>
    /// The effect's own particle setup runs through activation alone; PlayParticle is not called.
    /// The string name passed to Invoke must match StopMapResetEffect exactly, otherwise the effect
    /// stays visible.
    /// </summary>
    public void PlayMapResetEffect()
    {
        mapResetEffect.SetActive(true);
        Invoke("StopMapResetEffect", 1.5f);
    }
    void StopMapResetEffect()
    {
        mapResetEffect.SetActive(false);
    }
    /// <summary>
    /// 英雄发光效果
    /// </summary>
    public void PlayHeroFlashEffect(Vector3 pos)
    {
        // A single instance activated before being positioned and played. A second call within two
        // seconds reuses the same object, and the first call's coroutine still hides it at its own
        // deadline.
        heroFlashEffect.SetActive(true);
        pos = new Vector3(pos.x, pos.y, -10f);
        heroFlashEffect.transform.position = pos;
        PlayParticle(heroFlashEffect);
        StartCoroutine(DelayCloseEffect(heroFlashEffect, 2f));
    }
    /// <summary>
    /// 播放雷达寻找到目标效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayRadarFindTargetEffect(Vector3 pos)
    {
        // Pooled, so overlapping finds each get an entry. Each closes after two seconds.
        GameObject go = GetObjFromParticlePool(radarTargetPool);
        if (go != null)
        {
            go.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 2f));
        }

    }
    /// <summary>
    /// 播放雷达没有找到目标效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayRadarNoTargetEffect(Vector3 pos)
    {
        // Unlike the found-target effect, this single instance is used directly and closes after
        // one second.
        radarNoTargetEffect.SetActive(true);
        pos = new Vector3(pos.x, pos.y, -10);
        radarNoTargetEffect.transform.position = pos;
        PlayParticle(radarNoTargetEffect);
        StartCoroutine(DelayCloseEffect(radarNoTargetEffect, 1f));
    }

    #region 粒子播放公共部分
    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="obj"></param>
    void PlayParticle(GameObject obj)
    {
        // Starts every ParticleSystem on the object and its children. GetComponentsInChildren
        // without includeInactive skips inactive objects, which is why the Play methods activate
        // an object before calling this.
        if (obj != null)
        {
            ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; i++)
                ps[i].Play();
        }
    }
    /// <summary>
    /// 停止特效
    /// </summary>
    /// <param name="obj"></param>
    void StopParticle(GameObject obj)
    {
        if (obj != null)
        {
            // Mirror of PlayParticle. It is called while the object is still active, because once
            // it is deactivated GetComponentsInChildren would find no systems to stop.
            ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; i++)
                ps[i].Stop();
        }
    }
    /// <summary>
    /// 播放延迟
    /// </summary>
    /// <param name="skillObj">特效对象</param>
    /// <param name="delayTime">延迟时间</param>
    /// <returns></returns>
    IEnumerator DelayCloseEffect(GameObject skillObj, float delayTime)
    {
        // The standard auto-close: after delayTime seconds it stops the particles and deactivates
        // the object, which returns a pooled entry to the free state.
        yield return new WaitForSeconds(delayTime);
        StopParticle(skillObj);
        skillObj.SetActive(false);
    }
    /// <summary>
    /// Stops and hides every active entry in the list, including ones another caller started. A
    /// null or empty list does nothing.
    /// </summary>
    void StopObjFromParticlePool(List<GameObject> objList)
    {
        if (objList == null || objList.Count == 0)
            return;
        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i].activeSelf)
            {
                StopParticle(objList[i]);
                objList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns the first inactive entry, or else clones element 0 and appends the clone. For
    /// example, with two active fanqie disappear effects, a third request adds a third instance. It
    /// returns null only for a null or empty list, so the null checks in the Play methods catch
    /// only a missing Create call.
    /// </summary>
    public GameObject GetObjFromParticlePool(List<GameObject> objList)
    {
        GameObject obj = null;
        bool isFind = false;
        if (objList == null || objList.Count == 0)
            return null;
        for (int i = 0; i < objList.Count; i++)
        {
            if (!objList[i].activeSelf)
            {
                obj = objList[i];
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            // The clone is parented here and reset to the manager's origin, and it takes element
            // 0's name so that Instantiate's clone suffix is not kept. It also inherits element
            // 0's active state and components.
            GameObject go = Instantiate(objList[0]) as GameObject;
            go.transform.parent = this.transform;
            go.name = objList[0].name;
            go.transform.localPosition = Vector3.zero;
            objList.Add(go);
            obj = go;
        }
        return obj;
    }
    #endregion

    /// <summary>
    /// 播放数值转技能->轨迹效果
    /// </summary>
    public void PlayScoreToSkillTrail(Vector3 fromPos, Vector3 toPos, float moveTime = 2f)
    {
        // Moves a trail from fromPos to toPos at depth -10 over moveTime seconds, using the ease
        // defined in DataTween.
        GameObject skillObj = GetObjFromParticlePool(scoreToSkillTrailPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            fromPos = new Vector3(fromPos.x, fromPos.y, -10f);
            toPos = new Vector3(toPos.x, toPos.y, -10f);
            skillObj.transform.position = fromPos;
            PlayParticle(skillObj);
            // The completion handler is assigned with onComplete =, so it replaces any earlier
            // completion handler on this tween.
            skillObj.transform.DOMove(toPos, moveTime).SetEase(DataTween.scoreToSkill_moveEase).onComplete = () =>
            {
                // Only the particles stop here; the trail object stays active, so its pool entry
                // is not handed out again by later calls.
                StopParticle(skillObj);
                toPos = new Vector3(toPos.x, toPos.y, 10f);
                PlayScoreToSkillRedPoint(toPos);
                // After the red point, JumpNumManage shows the value ScoreManage computes from
                // remaining steps and hero at the trail's end point.
                JumpNumManage.Instance.DisplayNum(ScoreManage.Instance.GetScoreByStepAndHero(), toPos);
            };
        }
    }
    /// <summary>
    /// 播放数值转技能->小红点效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayScoreToSkillRedPoint(Vector3 pos)
    {
        // Places a red point at depth -10 and starts it. No close is scheduled, so the entry stays
        // active until something else deactivates it.
        GameObject skillObj = GetObjFromParticlePool(scoreToSkillRedPointPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10);
            skillObj.transform.position = pos;
            PlayParticle(skillObj);
        }
    }

    /// <summary>
    /// 播放浅消失效果
    /// </summary>
    /// <param name="type"></param>
    public void PlayDisappearEffect(LevelMapType type, Vector3 pos)
    {
        // Picks the disappear pool for the vegetable type. An unknown type, or a type whose
        // CreateDisappearEffet never ran, leaves go null and nothing plays.
        GameObject go = null;
        switch (type)
        {
            case LevelMapType.Fanqie:
                go = GetObjFromParticlePool(fanqieDisappearPool);       //番茄
                break;
            case LevelMapType.Tudou:
                go = GetObjFromParticlePool(tudouDisappearPool);        //土豆
                break;
            case LevelMapType.Luobo:
                go = GetObjFromParticlePool(luoboDisappearPool);        //萝卜
                break;
            case LevelMapType.Yangcong:
                go = GetObjFromParticlePool(yangcongDisappearPool);     //洋葱
                break;
            case LevelMapType.Mogu:
                go = GetObjFromParticlePool(moguDisappearPool);         //蘑菇
                break;
            case LevelMapType.Wandou:
                go = GetObjFromParticlePool(wandouDisappearPool);       //豌豆
                break;
            case LevelMapType.Qiezi:
                go = GetObjFromParticlePool(qieziDisappearPool);        //茄子
                break;
            case LevelMapType.Lajiao:
                go = GetObjFromParticlePool(lajiaoDisappearPool);       //辣椒
                break;
            default:
                Debug.LogWarning("type error! " + type);
                break;
        }
        if (go != null)
        {
            go.SetActive(true);
            // Depth -20, the same as the fanqie skill bursts. Each effect closes after one second.
            pos = new Vector3(pos.x, pos.y, -20f);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 1f));
        }
    }
    /// <summary>
    /// 产生气体
    /// </summary>
    public void CreateGasEffect()
    {
        // Seeds gasList. The "gas" name carries over to every pool clone.
        gasEffect = Instantiate(gasEffect) as GameObject;
        gasEffect.transform.parent = this.transform;
        gasEffect.name = "gas";
        gasEffect.SetActive(false);
        gasList.Add(gasEffect);
    }
    /// <summary>
    /// 播放气体移动效果
    /// </summary>
    /// <param name="beginPos"></param>
    /// <param name="endObj"></param>
    /// <param name="time"></param>
    public void PlayGasEffect(Vector3 beginPos, GameObject endObj, float time)
    {
        // Starts a gas effect 70 units above beginPos, then GasMove moves it onto endObj after a
        // two-second pause.
        GameObject gasObj = GetObjFromParticlePool(gasList);
        if (gasObj != null)
        {
            gasObj.SetActive(true);
            // For example, a call with beginPos (200, 300, 0) starts the gas at (200, 370, -10).
            beginPos = new Vector3(beginPos.x, beginPos.y + 70f, -10f);
            gasObj.transform.position = beginPos;
            PlayParticle(gasObj);
            StartCoroutine(GasMove(gasObj, endObj, time));
        }

    }
    IEnumerator GasMove(GameObject gasObj, GameObject endObj, float time)
    {
        // endObj's position is read only after the wait, so the gas heads for where the target is
        // two seconds later, not where it was at the call.
        yield return new WaitForSeconds(2f);
        Vector3 endPos = endObj.transform.position;
        endPos = new Vector3(endPos.x, endPos.y, -10f);
        gasObj.transform.DOMove(endPos, time).SetEase(Ease.Linear).onComplete = () =>
        {
            // Reparenting keeps the world position and makes the gas follow endObj afterwards;
            // StopGas moves it back under the manager.
            gasObj.transform.parent = endObj.transform;
            // The list is a shared field cleared on every completion, so each finished gas move
            // counts only the current board.
            VBwithGasList.Clear();
            for (int i = 0; i < SpriteManage.Instance.rowNum; i++)
            {
                for (int j = 0; j < SpriteManage.Instance.colNum; j++)
                {
                    // Scans every row and column of SpriteManage's appear buffer. Each non-null
                    // object must carry a VTSprite, because its state is read without a null
                    // check.
                    GameObject vbObj = SpriteManage.Instance.appearBuffer.GetObj(i, j);
                    if (vbObj != null && vbObj.GetComponent<VTSprite>().CurrentState == VTSprite.VTState.Gasing)
                    {
                        VBwithGasList.Add(vbObj);
                    }
                }
            }
            // For example, if MaxNumToStone returns 3 for the current big level, four gassing
            // cells all turn SolidGas and each plays a stone effect; two gassing cells leave
            // everything unchanged.
            if (VBwithGasList.Count >= LevelMapGas.MaxNumToStone(GameDate.bigLevelIndex))
            {
                for (int i = 0; i < VBwithGasList.Count; i++)
                {
                    VBwithGasList[i].GetComponent<VTSprite>().StopSmoking();
                    VBwithGasList[i].GetComponent<VTSprite>().CurrentState = VTSprite.VTState.SolidGas;
                    HillManage.Instance.PlayStone(VBwithGasList[i].transform.position);
                }
            }
            // Runs after every completed gas move, whether or not the threshold was reached.
            SpriteManage.Instance.StartTouch();
        };
    }
    /// <summary>
    /// Scratch list of grid objects in the Gasing state, rebuilt by GasMove's completion handler.
    /// </summary>
    List<GameObject> VBwithGasList = new List<GameObject>();
    /// <summary>
    /// Finds the gas at the given point with depth forced to -10, stops it and returns it to the
    /// manager's origin as a free pool entry.
    /// </summary>
    public void StopGas(Vector3 pos)
    {
        pos = new Vector3(pos.x, pos.y, -10f);
        for (int i = 0; i < gasList.Count; i++)
        {
            // Vector3.Equals compares components exactly, so the caller must pass the gas's
            // current world position, which follows endObj after reparenting. Only the first match
            // is stopped.
            if (gasList[i].activeSelf && pos.Equals(gasList[i].transform.position))
            {
                StopParticle(gasList[i]);
                gasList[i].transform.parent = this.transform;
                gasList[i].transform.localPosition = Vector3.zero;
                gasList[i].SetActive(false);
                break;
            }
        }
    }
    /// <summary>
    /// 产生冰破碎粒子
    /// </summary>
    public void CreateIceBrokenEffect()
    {
        // The Count check means this creates at most one ice instance however often it is called,
        // because pools never shrink.
        if (iceBrokenMap.Count == 0)
        {
            iceBrokenEffect = Instantiate(iceBrokenEffect) as GameObject;
            iceBrokenEffect.transform.parent = this.transform;
            iceBrokenEffect.name = "iceBrokenEffect";
            StartCoroutine(DelaySetActive(iceBrokenEffect, 1f));
            iceBrokenMap.Add(iceBrokenEffect);
        }

    }
    /// <summary>
    /// 产生石头破碎粒子
    /// </summary>
    public void CreateStoneBrokenEffect()
    {
        // No guard here, so each call adds one more instance to both stone pools. Each one stays
        // active for its first second, like the mud effects.
        stoneBrokenEffect = Instantiate(stoneBrokenEffect) as GameObject;
        stoneBrokenEffect.transform.parent = this.transform;
        stoneBrokenEffect.name = "stoneBrokenEffect";
        StartCoroutine(DelaySetActive(stoneBrokenEffect, 1f));
        stoneBrokenMap.Add(stoneBrokenEffect);

        stoneBrokenFastEffect = Instantiate(stoneBrokenFastEffect) as GameObject;
        stoneBrokenFastEffect.transform.parent = this.transform;
        stoneBrokenFastEffect.name = "stoneBrokenFastEffect";
        StartCoroutine(DelaySetActive(stoneBrokenFastEffect, 1f));
        stoneBrokenFastMap.Add(stoneBrokenFastEffect);

    }
    /// <summary>
    /// 播放冰破碎效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayIceBrokenEffect(Vector3 pos)
    {
        // No null check: CreateIceBrokenEffect must have run, or GetObjFromParticlePool returns
        // null and the next line throws.
        pos = new Vector3(pos.x, pos.y, -10);
        GameObject go = GetObjFromParticlePool(iceBrokenMap);
        go.SetActive(true);
        go.transform.position = pos;
        PlayParticle(go);
        // The ice prefab must carry an AudioSource; its own clip is passed to GameDate.PlaySound
        // on every break.
        GameDate.PlaySound(go.GetComponent<AudioSource>(), go.GetComponent<AudioSource>().clip);
        StartCoroutine(DelayCloseEffect(go, 2f));
    }
    /// <summary>
    /// 播放石头破碎
    /// </summary>
    /// <param name="pos"></param>
    public void PlayStoneBrokenEffect(Vector3 pos)
    {
        // Depends on CreateStoneBrokenEffect in the same way; the effect is hidden after one
        // second.
        pos = new Vector3(pos.x, pos.y, -10);
        GameObject go = GetObjFromParticlePool(stoneBrokenMap);
        go.SetActive(true);
        go.transform.position = pos;
        PlayParticle(go);
        StartCoroutine(DelayCloseEffect(go, 1f));
    }

    // 泥土中挖掘
    public void PlayMud01BrokenEffect(Vector3 pos)
    {
        // Requires CreateMudEffect; closes after one second. The mud02 variant below follows the
        // same rule with its own pool.
        pos = new Vector3(pos.x, pos.y, -10);
        GameObject go = GetObjFromParticlePool(mud01Pool);
        go.SetActive(true);
        go.transform.position = pos;
        PlayParticle(go);
        StartCoroutine(DelayCloseEffect(go, 1f));
    }

    // 土块破碎 
    public void PlayMud02BrokenEffect(Vector3 pos)
    {
        pos = new Vector3(pos.x, pos.y, -10);
        GameObject go = GetObjFromParticlePool(mud02Pool);
        go.SetActive(true);
        go.transform.position = pos;
        PlayParticle(go);
        StartCoroutine(DelayCloseEffect(go, 1f));
    }


    /// <summary>
    /// 播放石头破碎
    /// </summary>
    /// <param name="pos"></param>
    public void PlayStoneBrokenFastEffect(Vector3 pos)
    {
        // Uses the fast stone pool, which CreateStoneBrokenEffect also fills. Placement and the
        // one-second close match PlayStoneBrokenEffect.
        pos = new Vector3(pos.x, pos.y, -10);
        GameObject go = GetObjFromParticlePool(stoneBrokenFastMap);
        go.SetActive(true);
        go.transform.position = pos;
        PlayParticle(go);
        StartCoroutine(DelayCloseEffect(go, 1f));
    }



    /// <summary>
    /// 播放蘑菇技能特效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayBlackHoleEffect(Vector3 pos)
    {
        // Plays a black hole at depth -10 from the pool CreateEffectByMoguSkill seeds, and closes
        // it after 1.2 seconds.
        GameObject blackHoleObj = GetObjFromParticlePool(blackHoleMap);
        if (blackHoleObj != null)
        {
            blackHoleObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            blackHoleObj.transform.position = pos;
            PlayParticle(blackHoleObj);
            StartCoroutine(DelayCloseEffect(blackHoleObj, 1.2f));
        }
    }
    /// <summary>
    /// 播放萝卜大风效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayWindBig(Vector3 pos)
    {
        // Sets localPosition, not position, so pos is relative to this manager; PlayWindSmall
        // places its effect in world space instead.
        pos = new Vector3(pos.x, pos.y, -10);
        windEffect02.SetActive(true);
        windEffect02.transform.localPosition = pos;
        PlayParticle(windEffect02);
        StartCoroutine(DelayCloseEffect(windEffect02, 2));
    }
    /// <summary>
    /// 播放小风眼效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayWindSmall(Vector3 pos)
    {
        // No null check: CreateEffectByLuoboSkill must run first. Each small wind closes after two
        // seconds.
        GameObject windSmallObj = GetObjFromParticlePool(windsMap);
        pos = new Vector3(pos.x, pos.y, -10);
        windSmallObj.SetActive(true);
        windSmallObj.transform.position = pos;
        PlayParticle(windSmallObj);
        StartCoroutine(DelayCloseEffect(windSmallObj, 2));
    }
    /// <summary>
    /// 播放辣椒技能特效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayFire(Vector3 pos)
    {
        // Requires CreateEffectByLajiaoSkill; each fire burns for three seconds before it is
        // stopped and returned to the pool.
        GameObject fireObj = GetObjFromParticlePool(firesPool);
        pos = new Vector3(pos.x, pos.y, -10);
        fireObj.SetActive(true);
        fireObj.transform.position = pos;
        PlayParticle(fireObj);
        StartCoroutine(DelayCloseEffect(fireObj, 3f));
    }
    /// <summary>
    /// 播放土豆技能向下效果
    /// </summary>
    public void PlayDownWave(Transform parent)
    {
        // Attaches the single down-wave instance to the caller's transform so it moves with it, 20
        // units above that transform's origin at depth z.
        tudouEffect01.SetActive(true);
        tudouEffect01.transform.parent = parent;
        tudouEffect01.transform.localPosition = new Vector3(0, 20f, z);
        PlayParticle(tudouEffect01);
    }
    public void StopDownWave()
    {
        // Moves the wave back under the manager before hiding it. Without this it would stay a
        // child of the caller and be lost if that object were destroyed.
        tudouEffect01.transform.parent = this.transform;
        StopParticle(tudouEffect01);
        tudouEffect01.SetActive(false);
    }
    /// <summary>
    /// 播放土豆砸地效果
    /// </summary>
    public void PlayHitGround(Vector3 pos)
    {
        // The single hit-ground instance is placed in manager-local space at depth -10 and hidden
        // after two seconds.
        tudouEffect02.SetActive(true);
        pos = new Vector3(pos.x, pos.y, -10);
        tudouEffect02.transform.localPosition = pos;
        PlayParticle(tudouEffect02);
        StartCoroutine(DelayCloseEffect(tudouEffect02, 2f));
    }
    /// <summary>
    /// 播放土豆技能横线，竖线第二步效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayTudouLineSkillSecond(Vector3 pos)
    {
        // Re-parents to the manager before setting localPosition, so pos is always read relative
        // to this object.
        tudouEffect03.SetActive(true);
        pos = new Vector3(pos.x, pos.y, -10);
        tudouEffect03.transform.parent = this.transform;
        tudouEffect03.transform.localPosition = pos;
        PlayParticle(tudouEffect03);
        StartCoroutine(DelayCloseEffect(tudouEffect03, 2));
    }
    /// <summary>
    /// 爆炸效果
    /// </summary>
    public void CreateBombEffect()
    {
        // A single instance; overlapping PlayBomb calls reuse this one object.
        bombEffect = Instantiate(bombEffect) as GameObject;
        bombEffect.transform.parent = this.transform;
        bombEffect.SetActive(false);
    }
    /// <summary>
    /// 播放爆炸效果
    /// </summary>
    public void PlayBomb(Vector3 pos)
    {
        // Placed in manager-local space at depth z (-12). The bomb sound is played by its name
        // through SoundManage, and the effect hides after three seconds.
        bombEffect.SetActive(true);
        pos = new Vector3(pos.x, pos.y, z);
        bombEffect.transform.localPosition = pos;
        PlayParticle(bombEffect);
        SoundManage.Instance.PlaySound("V_bombS1");
        StartCoroutine(DelayCloseEffect(bombEffect, 3f));
    }
    /// <summary>
    /// 播放主角->番茄技能特效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayFanqieHeroSkill(Vector3 pos)
    {
        // No null check, so CreateEffectByFanqieHero must run first. The delayed sound and shake
        // are scheduled by method name at 0.3 seconds, so renaming PlayanqieHeroSkillSound breaks
        // the call silently. The effect closes at 0.75 seconds.
        GameObject go = GetObjFromParticlePool(fanqieHeroSkillPool);
        go.SetActive(true);
        go.transform.localPosition = new Vector3(pos.x, pos.y, z);
        PlayParticle(go);
        //实现延迟播放切换图片和摄像机抖动效果
        Invoke("PlayanqieHeroSkillSound", 0.30f);
        StartCoroutine(DelayCloseEffect(go, 0.75f));
    }
    /// <summary>
    /// Runs 0.3 seconds into the fanqie hero effect: it plays the tomato sound, shakes every sprite
    /// through SpriteManage and shakes the camera.
    /// </summary>
    private void PlayanqieHeroSkillSound()
    {
        SoundManage.Instance.PlaySound("V_tomatoS1");
        SpriteManage.Instance.SakeAllSprite();
        CameraShake.Instance.Shake();
    }
    /// <summary>
    /// 播放番茄技能效果01
    /// </summary>
    /// <param name="pos"></param>
    public void PlayFanqieSkillEffect01(Vector3 pos)
    {
        // Manager-local position at depth -50. No close is scheduled here, so the effect stays
        // active until other code hides it.
        fanqieSkillEffect01.SetActive(true);
        fanqieSkillEffect01.transform.localPosition = new Vector3(pos.x, pos.y, -50);
        PlayParticle(fanqieSkillEffect01);
    }
    /// <summary>
    /// 播放番茄技能效果02
    /// </summary>
    /// <param name="pos"></param>
    public void PlayFanqieSkillEffect02(Vector3 pos)
    {
        fanqieSkillEffect02.SetActive(true);
        fanqieSkillEffect02.transform.localPosition = new Vector3(pos.x, pos.y, -50);
        PlayParticle(fanqieSkillEffect02);
    }
    /// <summary>
    /// 播放土豆英雄技能
    /// </summary>
    public IEnumerator PlayTuduoHeroSkill(Vector3 beginPos, Vector3 endPos, float time)
    {
        // An iterator: the body runs only when the caller passes the result to StartCoroutine. The
        // start is raised and the end lowered by one grid length, so with a grid length of 64,
        // beginPos y 100 starts at 164.
        GameObject skillObj = GetObjFromParticlePool(tudouHeroSkillPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            beginPos = new Vector3(beginPos.x, beginPos.y + GridsManage.Instance.GridLongth, -20f);
            endPos = new Vector3(endPos.x, endPos.y - GridsManage.Instance.GridLongth, -20f);
            skillObj.transform.position = beginPos;
            PlayParticle(skillObj);
            // Particles play in place for 1.5 seconds before the drop. isPlaying is set only for
            // the duration of the move.
            yield return new WaitForSeconds(1.5f);
            skillObj.GetComponent<tudouHeroSkill>().isPlaying = true;
            skillObj.transform.DOMove(endPos, time).SetEase(Ease.InQuad).onComplete = () =>
            {
                StopParticle(skillObj);
                skillObj.GetComponent<tudouHeroSkill>().isPlaying = false;
                // StartDownSprites runs as soon as the drop ends; the object itself is hidden
                // three seconds later by StopTuduoHeroSkill.
                SpriteManage.Instance.StartDownSprites();
                StartCoroutine(StopTuduoHeroSkill(skillObj));
            };
        }
    }
    /// <summary>
    /// Only deactivates the object; its particles were already stopped in the move's completion
    /// handler.
    /// </summary>
    IEnumerator StopTuduoHeroSkill(GameObject skillObj)
    {
        yield return new WaitForSeconds(3f);
        skillObj.SetActive(false);
    }
    /// <summary>
    /// 播放萝卜英雄技能
    /// </summary>
    public void PlayLuoboHeroSkill(Vector3 beginPos, Vector3 endPos, float time)
    {
        // Sweeps horizontally from two grid lengths left of beginPos to one grid length right of
        // endPos at depth -20, with isPlaying true for the whole move.
        GameObject skillObj = GetObjFromParticlePool(luoboHeroSkillPool);
        if (skillObj != null)
        {
            // For example, with a grid length of 64, beginPos x 0 and endPos x 320, the sweep runs
            // from x -128 to x 384.
            beginPos = new Vector3(beginPos.x - (2 * GridsManage.Instance.GridLongth), beginPos.y, -20f);
            endPos = new Vector3(endPos.x + GridsManage.Instance.GridLongth, endPos.y, -20f);
            skillObj.SetActive(true);
            skillObj.transform.position = beginPos;
            skillObj.GetComponent<luoboHeroSkill>().isPlaying = true;
            PlayParticle(skillObj);
            skillObj.transform.DOMove(endPos, time).SetEase(Ease.Linear).onComplete = () =>
            {
                skillObj.GetComponent<luoboHeroSkill>().isPlaying = false;
                StopParticle(skillObj);
                skillObj.SetActive(false);
            };
        }
    }
    /// <summary>
    /// 播放洋葱技能
    /// </summary>
    /// <param name="pos"></param>
    public void PlayYangcongSkill(Vector3 pos)
    {
        // No null check: CreateEffectByYangcongSkill must run first. The position is
        // manager-local, and the effect closes after two seconds.
        GameObject yangcongObj = GetObjFromParticlePool(yangcongPool);
        yangcongObj.SetActive(true);
        pos = new Vector3(pos.x, pos.y, -10f);
        yangcongObj.transform.localPosition = pos;
        PlayParticle(yangcongObj);
        StartCoroutine(DelayCloseEffect(yangcongObj, 2f));
    }
    /// <summary>
    /// 播放洋葱英雄技能
    /// </summary>
    /// <param name="pos"></param>
    public void PlayYangcongHeroSkill(Vector3 pos)
    {
        // World-space placement at depth -10, with the longest fixed close in this class at 3.5
        // seconds.
        GameObject skillObj = GetObjFromParticlePool(yangcongHeroSkillPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            skillObj.transform.position = pos;
            PlayParticle(skillObj);
            StartCoroutine(DelayCloseEffect(skillObj, 3.5f));
        }

    }
    /// <summary>
    /// 播放蘑菇技能
    /// </summary>
    /// <param name="pos"></param>
    public void PlayMoguheroSkill(Vector3 pos)
    {
        // Uses the mogu hero pool despite the name; placed at depth -10 and closed after two
        // seconds.
        GameObject skillObj = GetObjFromParticlePool(moguHeroSkillPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            skillObj.transform.position = pos;
            PlayParticle(skillObj);
            StartCoroutine(DelayCloseEffect(skillObj, 2f));
        }

    }
    /// <summary>
    /// 豌豆技能特效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayWandouSkill(Vector3 pos)
    {
        // The pool is seeded by CreateEffectByWandouSkill; the null check only catches a missing
        // Create call. Each effect closes after two seconds.
        GameObject wandouObj = GetObjFromParticlePool(wandouPool);
        if (wandouObj != null)
        {
            wandouObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            wandouObj.transform.position = pos;
            PlayParticle(wandouObj);
            StartCoroutine(DelayCloseEffect(wandouObj, 2f));
        }

    }
    /// <summary>
    /// 播放豌豆英雄技能
    /// </summary>
    /// <param name="pos"></param>
    public void PlayWandouHeroSkill(Vector3 pos)
    {
        // The ground shake is scheduled 1.46 seconds in, just before the two-second close.
        GameObject skillObj = GetObjFromParticlePool(wandouHeroSkillPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            skillObj.transform.position = new Vector3(pos.x, pos.y, -10f);
            PlayParticle(skillObj);
            StartCoroutine(DelayCloseEffect(skillObj, 2f));
            // Invoke is called by method name and stays scheduled even if this object is hidden
            // earlier, so the shake still fires.
            Invoke("PlayHitGroundShaking", 1.46f);
        }
    }
    /// <summary>
    /// Shakes every sprite and the camera together; it is invoked only from PlayWandouHeroSkill.
    /// </summary>
    void PlayHitGroundShaking()
    {
        SpriteManage.Instance.SakeAllSprite();
        CameraShake.Instance.Shake();
    }
    /// <summary>
    /// 播放茄子英雄技能
    /// </summary>
    public void PlayQieziHeroSkill(Vector3 pos)
    {
        // The qiezi hero prefab must carry an HR_EggplantA_power1 component, whose PlayAnimation
        // is started alongside the particles. Depth is -15 and the effect closes after three
        // seconds.
        GameObject skillObj = GetObjFromParticlePool(qieziHeroSkillPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -15);
            skillObj.transform.position = pos;
            skillObj.GetComponent<HR_EggplantA_power1>().PlayAnimation();
            PlayParticle(skillObj);
            StartCoroutine(DelayCloseEffect(skillObj, 3f));
        }

    }
    /// <summary>
    /// 播放辣椒英雄技能
    /// </summary>
    public void PlayLajiaoHeroSkill(Vector3 pos)
    {
        // Offset by 37 units right and 37 down from pos, then closed after three seconds.
        GameObject skillObj = GetObjFromParticlePool(lajiaoHeroSkillPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            pos = new Vector3(pos.x + 37f, pos.y - 37f, -10);
            skillObj.transform.position = pos;
            PlayParticle(skillObj);
            StartCoroutine(DelayCloseEffect(skillObj, 3f));
        }

    }
    //播放烟雾效果
    public void PlaySmokeEffect(Vector3 pos)
    {
        // Requires CreateEffectByLajiaoSkill to have seeded smokePool; each smoke closes after two
        // seconds.
        GameObject skillObj = GetObjFromParticlePool(smokePool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10);
            skillObj.transform.position = pos;
            PlayParticle(skillObj);
            StartCoroutine(DelayCloseEffect(skillObj, 2f));
        }
    }

    /// <summary>
    /// 播放茄子横竖消除特效
    /// </summary>
    public void PlayQieziLineSkill(List<Vector3> movePath, float time, bool isEnd = true)
    {
        // movePath[0] is read directly, so the path needs at least one point. The single instance
        // starts there and follows the whole path linearly over time seconds.
        qieziLineSkillEffect.SetActive(true);
        qieziLineSkillEffect.transform.localPosition = movePath[0];
        PlayParticle(qieziLineSkillEffect);
        qieziLineSkillEffect.GetComponent<qieziLineSkill>().isPlaying = true;
        qieziLineSkillEffect.transform.DOPath(movePath.ToArray(), time, PathType.Linear, PathMode.Ignore).SetEase(Ease.Linear).OnComplete(() =>
        {
            QieziLineSkillMoveEnd(isEnd);
        });
    }
    /// <summary>
    /// With isEnd true the effect is hidden. With false it stays visible with particles running and
    /// only isPlaying is cleared, so chained calls continue with the same object.
    /// </summary>
    void QieziLineSkillMoveEnd(bool isEnd)
    {
        if (isEnd)
        {
            qieziLineSkillEffect.SetActive(false);
            StopParticle(qieziLineSkillEffect);
        }
        else
        {
            qieziLineSkillEffect.GetComponent<qieziLineSkill>().isPlaying = false;
        }
    }
    /// <summary>
    /// 蘑菇遍历效果
    /// </summary>
    public void MoguSkillTrailingEffect(Vector3 beginPos, Vector3 endPos, float time)
    {
        // A pooled trail moves in a straight line between the two points at depth -20 and is
        // hidden when it arrives.
        GameObject skillObj = GetObjFromParticlePool(moguLineMap);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            beginPos = new Vector3(beginPos.x, beginPos.y, -20f);
            endPos = new Vector3(endPos.x, endPos.y, -20f);
            skillObj.transform.position = beginPos;
            PlayParticle(skillObj);
            skillObj.transform.DOMove(endPos, time).SetEase(Ease.Linear).onComplete = () =>
            {
                StopParticle(skillObj);
                skillObj.SetActive(false);
            };
        }
    }
    /// <summary>
    /// 技能交换飞行效果
    /// </summary>
    public void FlyToTargetEffect(Vector3 beginPos, Vector3 endPos, float time)
    {
        // Same straight move as MoguSkillTrailingEffect, but at the end it closes through
        // DelayCloseEffect with no delay.
        GameObject skillObj = GetObjFromParticlePool(flyToTargetPool);
        if (skillObj != null)
        {
            skillObj.SetActive(true);
            beginPos = new Vector3(beginPos.x, beginPos.y, -20f);
            endPos = new Vector3(endPos.x, endPos.y, -20f);
            skillObj.transform.position = beginPos;
            PlayParticle(skillObj);
            skillObj.transform.DOMove(endPos, time).SetEase(Ease.Linear).onComplete = () =>
            {
                // Even with a delay of 0 the close runs in a coroutine, so it happens after the
                // tween callback returns rather than inside it.
                StartCoroutine(DelayCloseEffect(skillObj, 0f));
            };
        }

    }
    /// <summary>
    /// 播放雷达扫描效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayRadarScan(Vector3 pos)
    {
        // A single instance placed at depth -10 and hidden after three seconds.
        radarScanEffect.SetActive(true);
        pos = new Vector3(pos.x, pos.y, -10);
        radarScanEffect.transform.position = pos;
        PlayParticle(radarScanEffect);
        StartCoroutine(DelayCloseEffect(radarScanEffect, 3));
    }
    /// <summary>
    /// 道具交换技能-》播放箭头粒子效果，道具相碰瞬间消除效果
    /// </summary>
    public void PlayExchangeBox(Vector3 pos)
    {
        // No timer here: the entry stays active until StopExchange or the one-second timers that
        // PlayExchangeFlash schedules.
        GameObject fireObj = GetObjFromParticlePool(exchange02Pool);
        if (fireObj != null)
        {
            fireObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            fireObj.transform.position = pos;
            PlayParticle(fireObj);
        }
    }
    /// <summary>
    /// 道具交换技能-》播放渐变闪烁效果
    /// </summary>
    public void PlayExchangeFlash(Vector3 pos)
    {
        // Plays one flash from exchange01Pool, then schedules both exchange pools to be cleared
        // after one second.
        GameObject fireObj = GetObjFromParticlePool(exchange01Pool);
        if (fireObj != null)
        {
            fireObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            fireObj.transform.position = pos;
            PlayParticle(fireObj);
        }
        // Both invokes are scheduled even when no flash entry was found, and they hide every
        // active entry in exchange01Pool and exchange02Pool, including boxes started by
        // PlayExchangeBox.
        Invoke("StopExchange01", 1f);
        Invoke("StopExchange02", 1f);
    }
    /// <summary>
    /// Invoked by name from PlayExchangeFlash, so this method name must not change.
    /// </summary>
    void StopExchange01()
    {
        StopObjFromParticlePool(exchange01Pool);
    }
    void StopExchange02()
    {
        StopObjFromParticlePool(exchange02Pool);
    }
    //停止两个交换效果
    public void StopExchange()
    {
        // Stops both exchange pools immediately. Timers already queued by PlayExchangeFlash still
        // fire later.
        StopExchange01();
        StopExchange02();
    }
    /// <summary>
    /// 交换技能执行后
    /// </summary>
    public void PlayExchangeAfter(Vector3 pos)
    {
        // Plays the post-exchange effect from exchange03Pool and closes it after two seconds,
        // independent of the other two pools.
        GameObject fireObj = GetObjFromParticlePool(exchange03Pool);
        if (fireObj != null)
        {
            fireObj.SetActive(true);
            pos = new Vector3(pos.x, pos.y, -10f);
            fireObj.transform.position = pos;
            PlayParticle(fireObj);
            StartCoroutine(DelayCloseEffect(fireObj, 2f));
        }

    }
    /// <summary>
    /// 步数增加效果
    /// </summary>
    /// <param name="pos"></param>
    public void PlayAddStep(Vector3 pos)
    {
        // Shifts the splash 10 units left and sets depth -10 before PlaySplash places it in world
        // space.
        pos = new Vector3(pos.x - 10f, pos.y, -10);
        PlaySplash(pos);
    }
    /// <summary>
    /// 目标完成操作
    /// </summary>
    public void PlayTargetComplete(Vector3 pos)
    {
        // Same splash as PlayAddStep, but with no x shift; only the depth is set to -10.
        pos = new Vector3(pos.x, pos.y, -10);
        PlaySplash(pos);
    }
    /// <summary>
    /// Shared by both splash callers. It takes its entry from addStepEffectPool and closes it after
    /// two seconds.
    /// </summary>
    void PlaySplash(Vector3 pos)
    {
        GameObject go = GetObjFromParticlePool(addStepEffectPool);
        if (go != null)
        {
            go.SetActive(true);
            go.transform.position = pos;
            PlayParticle(go);
            StartCoroutine(DelayCloseEffect(go, 2f));
        }
    }
    /// <summary>
    /// 道具点击特效
    /// </summary>
    public void PlayToolTouch(Vector3 pos)
    {
        // Uses the world position exactly as given, including z. The single instance is not
        // pooled.
        toolTouchEffect.SetActive(true);
        toolTouchEffect.transform.position = pos;
        PlayParticle(toolTouchEffect);
    }
    public void StopToolTouch()
    {
        // Stops the particles but leaves the object active; the next PlayToolTouch simply reuses
        // it.
        StopParticle(toolTouchEffect);
    }
    #endregion
}
