/*
 * Runs the ready panel shown before a level starts. InitGameReadyScene resets the per-visit state
 * and fills in the level number, targets, step-or-time goal, selected character and special-bag
 * button. It may first show a one-time unlock panel, and Update waits for that to close. Update
 * then calls CheckIsShowTutorial, a priority chain that shows at most one guide, IAP bag,
 * four-rect spine sequence or hero recommendation per call, until a gate flag stops it. Button
 * handlers switch between the character picker, the low-power panel and the shop, and raise this
 * class's events. Pressing start tweens a heart icon and raises gameStartBtnEvent when the tween
 * ends.
 */
using UnityEngine;
using DG.Tweening;

public class gameReadyScene : MonoBehaviour
{
	/// <summary>
	/// Stores the instance as the static singleton when Unity constructs the component, so Instance
	/// points at the most recently created gameReadyScene.
	/// </summary>
	private gameReadyScene ()
	{
		inst = this;
	}
	
	
	//事件
	public event closGameReadyMenuBtnHandleEvent closGameReadyMenuBtnEvent;
	/// <summary>
	/// Each of these events is raised with a direct Invoke and no null check. In C#, invoking an
	/// event with no subscribers throws NullReferenceException, so every event needs a handler
	/// before the method that raises it runs.
	/// </summary>
	public delegate void closGameReadyMenuBtnHandleEvent ();
	
	public event closeGameReadyMenuToShopHandleEvent closeGameReadyMenuToShopEvent;
	public delegate void closeGameReadyMenuToShopHandleEvent ();
	
	public event showAddPowerMenuHandleEvent showAddPowerMenuEvent;
	public delegate void showAddPowerMenuHandleEvent ();
	
	public event gameStartBtnHandleEvent gameStartBtnEvent;
	public delegate void gameStartBtnHandleEvent ();
	
	public event closeChildMenuPlaySoundHandleEvent closeChildMenuPlaySoundEvent;
	public delegate void closeChildMenuPlaySoundHandleEvent ();
	
	public event openChildMenuPlaySoundHandleEvent openChildMenuPlaySoundEvent;
	public delegate void openChildMenuPlaySoundHandleEvent ();
    
    public event updateTotalGemHandleEvent updateTotalGemEvent;
    public delegate void updateTotalGemHandleEvent ();
	
	/// <summary>
	/// Normal is the only state in which Update runs the tutorial chain. ShowPcChooseMenu is set
	/// while the character picker is open, which pauses that chain until ClosePcChooseMenuBtnPress
	/// or the shop path sets Normal again.
	/// </summary>
	public enum GameReadyShowState
	{
		Normal,
		ShowPcChooseMenu,
	}
	
	/// <summary>
	/// Public and reset to Normal on every InitGameReadyScene, so a picker left open on the
	/// previous visit does not keep the tutorial chain paused.
	/// </summary>
	public GameReadyShowState grShowState = GameReadyShowState.Normal;
	
	public GameObject readyMenuObj;
	
	public GameObject pcChooseMenuObj;
	
	//解锁万豆的提示窗口对象
	public GameObject unlockWanDouMenuObj;
	
	//体力不足的展示窗口对象;
	public GameObject lessPowerTipMenuObj;
	
	///////////			以下部分在准备界面
	//显示大关卡的文本对象
	public GameObject bigLvLabelObj;
	
	//过关所需条件中的目标（糖果）显示对象
	public GameObject targetPartObj;
	
	//点击更换人物的部分
	public GameObject tapChangePcPartObj;
	
	//包括多少步通关和规定时间通过前的 文本
	public GameObject stepOrTimeLabelSptObj;
	
	//展示两种通过方法所需条件的对象
	public GameObject stepOrTimeNumsObj;
    
    //展示选择角色按钮的对象
    public GameObject choosePcBtnObj;
	
	//选择人物部分的等级文本对象
	public GameObject selectPcLvObj;
	
	//选择人物部分的名字文本对象
	public GameObject selectPcNameObj;
	
	//开始游戏按钮对象
	public GameObject startGameBtnObj;
	
	//购买特权礼包按钮对象
    public GameObject buySpecialBagBtnObj;
	
	public GameObject goToShopBtnObjInLessPowerMenu;
	public GameObject cancelBtnObjInLessPowerMenu;
	
	//制作骨骼动画的对象的父级对象
	public GameObject pcBoneAniParentObj;
	
	//掉下去的心型对象
	public GameObject dropIcoObj;
	/// <summary>
	/// Target of the heart drop: StartGameBtnPress tweens dropIcoObj to this icon's local position,
	/// offset 0.1 toward the camera on z.
	/// </summary>
	public GameObject powerIcoObj;
	
	//以下对象是要根据角色类型，动态显示对应的骨骼动画；
	//每一个骨骼动画对象都预乘载人游戏中，只是当前不显示；不要轻易切换骨骼动画，易出错；
	//切换骨骼动画，需要激活相应的骨骼动画，并关掉其他骨骼动画；
	private GameObject[] selectPcBoneAniObjArr;
	
	//摄像机
	public Camera mainCamera;
	////					以下部分在准备界面
	
	private bool isShowingSelf = false;
	
	/// <summary>
	/// Created lazily by ShowFourRectSpine only when null, destroyed by CloseFourRectSpineBtnPress,
	/// and nulled again on each InitGameReadyScene and UpdateSelectPcLvDsp.
	/// </summary>
	private GameObject fourRectSpineObj; //每次显示骨骼动画时，实例化骨骼动画对象后赋值给该变量，避免同时预加载3个骨骼动画
	public GameObject closeFourRectSpineBtnObj;
	public GameObject greyBgForFourRectSpine;
	/// <summary>
	/// Session-only guard so the spine plays once per panel visit. The persistent guard is
	/// GameDate's four-rect flag, set when the sequence is closed.
	/// </summary>
	private bool hasShownFourRectSpineSign = false;
	private int fourRectSpinePlayIndex = -1; //-1停止，0，1，2，3分别为每一个变化，4播放完毕
	
	/// <summary>
	/// Index i is the delay before NextClipForFourRectSpine runs after clip i starts. The last
	/// entry is shortened by 1 second when it is used. InitGameReadyScene reassigns the same values
	/// on each visit.
	/// </summary>
	private float[] fourRectSpineClipTimesArr = new float[]{1f,1.84f, 1.95f,1.91f};  //骨骼动画各段的播放时间；
	
	/// <summary>
	/// Set by the constructor, not by Awake, so it is valid as soon as Unity creates the component.
	/// </summary>
	private static gameReadyScene inst;
	public static gameReadyScene Instance
	{
		get{ return inst;}
	}
	
	/// <summary>
	/// InitGameReadyScene overwrites this with GameDate.bigLevelIndex before it fills the targets
	/// part, so InitTargetsPart always reads the level being shown.
	/// </summary>
	public int lastShowBigLvNo = 0; //为0表示初始化
	
	//选中的关卡的类型
	private LevelType seltLvType;
	
	//是否在点击选择人物后。更新选择人物的显示
	private bool isUpdateChoosePcSign = false;

	/// <summary>
	/// Cleared by CloseGameReadyBtnPress and ShowAddPowerMenuBtnPress. Set again by
	/// InitGameReadyScene and UpdateSelectPcLvDsp.
	/// </summary>
	public bool IsGameReadySceneShowing ()
	{
		return this.isShowingSelf;
	}
    
    /// <summary>
    /// False while InitGameReadyScene runs and while the unlock panel is open. Update does nothing
    /// until it is true, so no tutorial can appear over the unlock panel.
    /// </summary>
    private bool hasFinishInitFun = false;

	void Update ()
	{
        // The first branch keeps running the tutorial chain each frame until the chain sets the
        // gate flag. The chain returns at once while tutorialPfb.isShowingTutorial is true, so a
        // guide already on screen is not stacked.
        if(hasFinishInitFun && grShowState == GameReadyShowState.Normal && !hasShownTutorialForTapIapBtnWhenBigLvX6)
        {
            CheckIsShowTutorial();
        }
        else if (hasFinishInitFun&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime))
        {
            // The time-condition guide moved the label 200 units forward on z. Once that guide is
            // done, this branch puts the label back at the position captured at init, whenever the
            // first branch is not taken.
            if(stepOrTimeLabelSptObj.transform.localPosition != oriStepOrTimeLabelLocalPos)
               stepOrTimeLabelSptObj.transform.localPosition = oriStepOrTimeLabelLocalPos;
        }
	}
	
	public void InitGameReadyScene ()
	{
        // Cleared first so Update skips the tutorial chain while fields are half reset. Set true
        // at the end unless the unlock panel takes over.
        hasFinishInitFun = false;
		this.isShowingSelf = true;
        hasShownTutorialForTapIapBtnWhenBigLvX6 = false;
        hasShownHeroRecommendMenuSign = false;
		this.hasShownFourRectSpineSign = false;
		this.fourRectSpinePlayIndex = -1;
        fourRectSpineClipTimesArr = new float[]{1f,1.84f, 1.95f,1.91f};
		
		this.grShowState = GameReadyShowState.Normal;
        
		this.fourRectSpineObj = null;
		
		seltLvType = LevelTypeMap.CreateLevelType (GameDate.bigLevelIndex);
        
        // Captured on every visit before any guide can move the label, so Update has a baseline to
        // restore it to.
        oriStepOrTimeLabelLocalPos = stepOrTimeLabelSptObj.transform.localPosition;
		
		if (lastShowBigLvNo == 0) {//第一次初始化
			pcChooseMenuObj.GetComponent<pcChooseMenuInGameReady> ().closePcChooseMenuEvent += ClosePcChooseMenuBtnPress;
			pcChooseMenuObj.GetComponent<pcChooseMenuInGameReady> ().closePcChooseMenuToShopEvent += ClosePcChooseMenuAndGameReadyMenuToShopForBuyGem;
			pcChooseMenuObj.GetComponent<pcChooseMenuInGameReady> ().closePopupMenuEvent += PlaySoundOfCloseMenu;
			pcChooseMenuObj.GetComponent<pcChooseMenuInGameReady> ().playWindowSoundEvent += PlaySoundOfPopupMenu;
			InitPcBoneAniArr ();
            
            // The heart starts off-screen at this fixed local position, and JumpToGame puts it
            // back here after each drop.
            oriLocalPosForDropIco = new Vector3(300f,1000f,-0.1f);
            // Computed once from powerIcoObj's position at first init. Moving that icon later does
            // not change the drop target.
            toLocalPosForDropIco = new Vector3(powerIcoObj.transform.localPosition.x,powerIcoObj.transform.localPosition.y,powerIcoObj.transform.localPosition.z-0.1f);
            dropIcoObj.transform.localPosition = oriLocalPosForDropIco;
		}
		hasTapStartBtn = false;
		lastShowBigLvNo = GameDate.bigLevelIndex;
        
		readyMenuObj.SetActive (true);
		closeFourRectSpineBtnObj.SetActive (false);
		greyBgForFourRectSpine.SetActive (false);
		unlockWanDouMenuObj.SetActive (false);
		// The parts are filled in this order. InitTargetsPart must follow the lastShowBigLvNo
		// assignment above because it loads targets for that level.
		InitBigLvNo ();//初始化右上角标题
		InitTargetsPart ();
		InitStepPart ();
		InitSelectPcPart ();
		InitBuySpecialBagBtn ();
		
        // If the unlock panel is shown, hasFinishInitFun stays false and
        // CloseUnlockWanDouMenuBtnPress sets it instead.
        if(!CheckIsNeedShowUnlockMenuForWanDou())
        {
            hasFinishInitFun = true;
        }
	}
    
    //过3个大关，等第四关加载才显示解锁窗口
	private bool CheckIsNeedShowUnlockMenuForWanDou () { 
		// Fires only when exactly 3 big levels have been passed. The unlock flag is saved before
		// the panel opens, so the panel appears at most once, even if the player leaves without
		// closing it.
		if (GameDate.GetHasPassedBigLvNums () == 3 && !GameDate.GetIsOnePcUnlock (LevelMapType.Wandou)) {//如果过了三个大关且还未显示过解锁万豆的窗口
			GameDate.SetIsOnePcUnlock (LevelMapType.Wandou);
			unlockWanDouMenuObj.SetActive (true);
			readyMenuObj.SetActive (false);
			return true;
		}
		return false;
	}
	
	//关闭解锁窗口
	private void CloseUnlockWanDouMenuBtnPress ()
	{
		// The activeSelf check makes a second press harmless. Only the first press re-shows the
		// ready menu and releases the tutorial gate.
		if (unlockWanDouMenuObj.activeSelf) {
			unlockWanDouMenuObj.SetActive (false);
			readyMenuObj.SetActive (true);
            hasFinishInitFun = true;
		}
	}
	
	/// <summary>
	/// Refreshes the panel when returning to it without a full InitGameReadyScene. It marks the
	/// panel showing, drops the old spine reference and redraws the character part. Targets are not
	/// reloaded here.
	/// </summary>
	public void UpdateSelectPcLvDsp ()
	{
		this.isShowingSelf = true;
        
        int nextWaitToPassLevelIndex = GameDate.GetNextWaitToPassLevelIndex ();
        if(GameDate.bigLevelIndex == 12 && nextWaitToPassLevelIndex == 12)
        {
            hasShownHeroRecommendMenuSign = hasShownHeroRecommendMenuSign?true:false;
        }
        
        // Dropping the reference makes the next ShowFourRectSpine create a new instance instead of
        // reusing one that may no longer be valid.
        this.fourRectSpineObj = null;//应该是每一次显示骨骼动画时，实例化骨骼动画对象后赋值给该变量，回到准备界面时重新设置一次
        InitSelectPcPart ();
	}
    
    /// <summary>
    /// Checked in priority order, so only the first matching branch runs. First come the
    /// start-button guides for levels 1 to 8, each when that level is the next unpassed one. Then
    /// come the time-condition guide, the special IAP bag, the level-9 character guides, and
    /// finally the four-rect spine or hero recommendation.
    /// </summary>
    void CheckIsShowTutorial()
    {
        if(!tutorialPfb.isShowingTutorial)
        {
            // Comparing this with bigLevelIndex limits the first-time guides to the frontier
            // level. Replaying an already passed level skips them.
            int nextWaitToPassLevelIndex = GameDate.GetNextWaitToPassLevelIndex ();
            if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv1Start) && GameDate.bigLevelIndex == 1 && nextWaitToPassLevelIndex == 1)
            {
                // Each guide branch uses the same layout. The target button is pushed 200 units
                // toward the camera so it sits in front of the overlay, and the overlay is placed
                // 1 unit behind it. The message goes 280 above the button, aligned with the
                // targets part, and the finger points 2 units in front of the button.
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv1Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv2Start) && GameDate.bigLevelIndex == 2 && nextWaitToPassLevelIndex == 2)
            {
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv2Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv3Start) && GameDate.bigLevelIndex == 3 && nextWaitToPassLevelIndex == 3)
            {
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv3Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv4Start) && GameDate.bigLevelIndex == 4 && nextWaitToPassLevelIndex == 4)
            {
                // Level 4 also marks ToTapBigLv4Btn as finished before showing its guide, so that
                // earlier guide is counted done whenever this one appears.
                tutorialData.SetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv4Btn);//强制让第四个大关加载伏笔教程过关；
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv4Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv5Start) && GameDate.bigLevelIndex == 5 && nextWaitToPassLevelIndex == 5)
            {
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv5Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv6Start) && GameDate.bigLevelIndex == 6 && nextWaitToPassLevelIndex == 6)
            {
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv6Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv7Start) && GameDate.bigLevelIndex == 7 && nextWaitToPassLevelIndex == 7)
            {
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv7Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv8Start) && GameDate.bigLevelIndex == 8 && nextWaitToPassLevelIndex == 8)
            {
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv8Start,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime) && LevelMapEnd.CreateEndByLevel(GameDate.bigLevelIndex).type == LevelEndType.Times)
            {
                // Setting the gate stops Update from calling the chain again this visit. The
                // label's forward z shift is undone by Update once this guide is finished.
                hasShownTutorialForTapIapBtnWhenBigLvX6 = true;
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = stepOrTimeLabelSptObj.transform.parent;
                // Only the label is brought forward. The overlay is positioned at the targets
                // part's x and y, 1 unit behind the moved label on z.
                stepOrTimeLabelSptObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(targetPartObj.transform.localPosition.x,targetPartObj.transform.localPosition.y,stepOrTimeLabelSptObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,stepOrTimeLabelSptObj.transform.position.y-300f,0f);
                Vector3 fingerPos = stepOrTimeNumsObj.transform.position + new Vector3(120f,0f,0f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime,btnCamera,msgPos,fingerPos);
            }
            else if(!IsWaitToShowFourRectSpine() && !hasShownTutorialForTapIapBtnWhenBigLvX6 && GameDate.GetIsShowIapSpecialBagForChaoZhi() && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapIapBagBtnInGameReadyForBigLvX6))
            {
                hasShownTutorialForTapIapBtnWhenBigLvX6 = true;
                GameDate.ResetPlayNormalGameTotalTimesForShowIapSpeicalBagForChaoZhi();
                buySpecialBagBtnObj.GetComponent<IapBag>().OpenIapBagBtnPress();
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial) && nextWaitToPassLevelIndex == GameDate.bigLevelIndex && nextWaitToPassLevelIndex == 9)
            {
                // Shown only on level 9 when it is the next unpassed level. ChoosePcBtnPress moves
                // tapChangePcPartObj back by 200 on z when the player taps it during this guide.
                hasShownTutorialForTapIapBtnWhenBigLvX6 = true;
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = tapChangePcPartObj.transform.parent;
                tapChangePcPartObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(tapChangePcPartObj.transform.localPosition.x,tapChangePcPartObj.transform.localPosition.y,tapChangePcPartObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,tapChangePcPartObj.transform.position.y+180f,0f);
                Vector3 fingerPos = tapChangePcPartObj.transform.position + new Vector3(0f,-90f,-5f);
                Camera btnCamera = tapChangePcPartObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial,btnCamera,msgPos,fingerPos);
            }
            else if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo) &&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapSureBtnInPcChooseMenu) && nextWaitToPassLevelIndex == GameDate.bigLevelIndex && nextWaitToPassLevelIndex == 9)
            {
                hasShownTutorialForTapIapBtnWhenBigLvX6 = true;
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = startGameBtnObj.transform.parent;
                startGameBtnObj.transform.localPosition += new Vector3(0f,0f,-200f);
                tutorialObj.transform.localPosition = new Vector3(startGameBtnObj.transform.localPosition.x,startGameBtnObj.transform.localPosition.y,startGameBtnObj.transform.localPosition.z+1f);
                Vector3 msgPos = new Vector3(targetPartObj.transform.position.x,startGameBtnObj.transform.position.y+280f,0f);
                Vector3 fingerPos = startGameBtnObj.transform.position + new Vector3(0f,0f,-2f);
                Camera btnCamera = startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo,btnCamera,msgPos,fingerPos);
            }
            else
            {
                // Fallback when no guide applies. The gate is set so this runs once per visit, and
                // the spine takes priority over the recommendation.
                hasShownTutorialForTapIapBtnWhenBigLvX6 = true;
                if(IsWaitToShowFourRectSpine())
                {
                    ShowFourRectSpine();
                }
                else
                    CheckIsShowRecommedMenu();
            }
        }
    }
    
	/// <summary>
	/// True only on big level 12 when it is the next unpassed level, the spine has never been
	/// played according to GameDate, and it has not been shown during this visit.
	/// </summary>
	private bool IsWaitToShowFourRectSpine ()
	{
		int nextWaitToPassLevelIndex = GameDate.GetNextWaitToPassLevelIndex ();
		if (GameDate.bigLevelIndex == 12 && nextWaitToPassLevelIndex == 12 && !GameDate.GetHasPlayFourRectSpineSignForBigLv14 () && !this.hasShownFourRectSpineSign) {	
            return true;
		}
		return false;
    }
    
    /// <summary>
    /// Shown only with power below 1 and the guide not yet done. Disabling the cancel button leaves
    /// go-to-shop as the only way out. ShowAddPowerMenuBtnPress uses that disabled state to detect
    /// this guide and undo both changes.
    /// </summary>
    void CheckIsShowLessPowerTutorial()
    {
        if(!tutorialPfb.isShowingTutorial && GameDate.GetCurrPower() < 1 && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapGoShopBtnInGameReadyForLessPower))
        {
            cancelBtnObjInLessPowerMenu.GetComponent<tk2dButton>().enabled = false;
            
            tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
            tutorialObj.transform.parent = goToShopBtnObjInLessPowerMenu.transform.parent;
            // This button moves only 5 units forward, not 200. The reverse shift in
            // ShowAddPowerMenuBtnPress must use the same amount.
            goToShopBtnObjInLessPowerMenu.transform.localPosition += new Vector3(0f,0f,-5f);
            tutorialObj.transform.localPosition = new Vector3(goToShopBtnObjInLessPowerMenu.transform.localPosition.x,goToShopBtnObjInLessPowerMenu.transform.localPosition.y,goToShopBtnObjInLessPowerMenu.transform.localPosition.z+1f);
            Vector3 msgPos = new Vector3(goToShopBtnObjInLessPowerMenu.transform.position.x,goToShopBtnObjInLessPowerMenu.transform.position.y-300f,0f);
            Vector3 fingerPos = goToShopBtnObjInLessPowerMenu.transform.position + new Vector3(0f,0f,-2f);
            Camera btnCamera = goToShopBtnObjInLessPowerMenu.GetComponent<tk2dButton>().viewCamera;
            tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
            tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapGoShopBtnInGameReadyForLessPower,btnCamera,msgPos,fingerPos);
        }
    }
    
    /// <summary>
    /// Closes the tracked overlay if one is showing. It then undoes the start button's 200-unit
    /// forward shift, detected by a world z below -100, so calling it when nothing was shifted
    /// leaves the button in place.
    /// </summary>
    void CloseTutorial()
    {
        if(tutorialPfb.isShowingTutorial && tutorialObj != null)
        {
            tutorialObj.GetComponent<tutorialPfb>().CloseTutorial ();
            tutorialObj = null;
        }
        if(startGameBtnObj.transform.position.z < -100f)
            startGameBtnObj.transform.localPosition += new Vector3(0f,0f,200f);
    }
    
    /// <summary>
    /// Closes the overlay only for guides that tutorialPfb reports as closable. Most handlers call
    /// this, so mandatory guides stay up while the player uses other buttons.
    /// </summary>
    void CloseTutorialForCanClose()
    {
        if(tutorialPfb.IsShowingCanCloseTutorial)
        {
            CloseTutorial();
        }
    }
    
	/// <summary>
	/// Creates one spine per character, indexed so that element i belongs to character type i + 1.
	/// With 3 characters, types 1, 2 and 3 map to indexes 0, 1 and 2. All instances stay loaded,
	/// and ShowOnePcBoneAni only toggles which one is active.
	/// </summary>
	private void InitPcBoneAniArr ()
	{
		int tempPcNums = GameDate.PcNums;
		selectPcBoneAniObjArr = new GameObject[tempPcNums];
		for (int i = 0; i < tempPcNums; i++) {
			selectPcBoneAniObjArr[i] = Instantiate(GameDate.GetPcSpineFromLoadSpinePfb(i))as GameObject;
			selectPcBoneAniObjArr[i].transform.parent = this.pcBoneAniParentObj.transform;
			Vector3 tempPos = GameDate.GetOnePcBoneAniLocalPosInGameReadyMenu(i + 1);
			selectPcBoneAniObjArr[i].transform.transform.localPosition = tempPos;
		}
	}

	/// <summary>
	/// Shifts the label so numbers of different widths line up. For level 12 the length is 2,
	/// changeX is 19, and x becomes -32 + 19 = -13. For level 5, x is 0. Four or more digits give x
	/// = -40.
	/// </summary>
	private void InitBigLvNo ()
	{
        int lvLength = GameDate.bigLevelIndex.ToString().Length;
        bigLvLabelObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(GameDate.bigLevelIndex);
        float changeX = lvLength==1?32f : lvLength==2?19f : lvLength==3?0f:-8f;
		this.bigLvLabelObj.transform.localPosition = new Vector3 (-32f+changeX, 0f, -0.1f);
	}

	private void InitTargetsPart ()
	{
        // Rebuilds the targets when the part has never been filled or holds another level.
        // Otherwise it only updates them after the picker sets isUpdateChoosePcSign, and clears
        // that flag so the update runs once.
        if(!targetPartObj.GetComponent<targetPartInGameReady>().hasInit || targetPartObj.GetComponent<targetPartInGameReady>().currBigLvNo != GameDate.bigLevelIndex)
        {
			GameTargetDate.GetLevelTargets (lastShowBigLvNo);
			this.targetPartObj.GetComponent<targetPartInGameReady> ().InitSelf ();
        }
		else if(isUpdateChoosePcSign)
        {
            isUpdateChoosePcSign = false;
			GameTargetDate.UpdateLevelTargets(lastShowBigLvNo);
			this.targetPartObj.GetComponent<targetPartInGameReady> ().UpdateTargets ();
		}
	}
	
	private void InitStepPart ()
	{
		// The level's end condition picks both the label sprite (steps or time) and the number
		// shown next to it.
		LevelEndData tempLED = LevelMapEnd.CreateEndByLevel (GameDate.bigLevelIndex);
		string tempName = GameDate.GetStepOrTimeSptNameInGameReady (tempLED.type);
		this.stepOrTimeLabelSptObj.GetComponent<tk2dSprite> ().spriteId = this.stepOrTimeLabelSptObj.GetComponent<tk2dSprite> ().GetSpriteIdByName (tempName);
		int tempNum = tempLED.num;
		this.stepOrTimeNumsObj.GetComponent<numsDsp> ().SetNumsArrFromHighToLow (tempNum);
	}
	
	private void InitSelectPcPart ()
	{
        // The choose button stays hidden until ToTapOkBtnForFinishTutorial is done.
        // ChoosePcBtnPress also returns early before then.
        if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial))
        {
            choosePcBtnObj.SetActive(false);
        }
        else
        {
            choosePcBtnObj.SetActive(true);
        }
		// The level number, spine and name sprite all come from the same character type, so they
		// always show the same character.
		int tempPcType = GameDate.GetUsePcTypeInGame ();
		ShowOnePcBoneAni (tempPcType);
		int tempLv = GameDate.GetOnePcLv (tempPcType);
		this.selectPcLvObj.GetComponent<numsDsp> ().SetNumsArrFromHighToLow (tempLv);

		//名字文本是精灵文本
		string tempName = GameDate.GetPcNameSptInShopAndReady (tempPcType);
		this.selectPcNameObj.GetComponent<tk2dSprite> ().spriteId = this.selectPcNameObj.GetComponent<tk2dSprite> ().GetSpriteIdByName (tempName);
	}
	
	private void ShowOnePcBoneAni (int thePcType)
	{//只显示thePcType定义的骨骼动画，其他骨骼动画不显示
		// Type 2 activates index 1 and hides the rest. A type outside 1 to array length matches no
		// index, so every spine is hidden.
		int tempArrIndex = thePcType - 1;
		for (int i = 0; i < this.selectPcBoneAniObjArr.Length; i++) {
			if (i == tempArrIndex) {
				this.selectPcBoneAniObjArr [i].SetActive (true);
			} else {
				this.selectPcBoneAniObjArr [i].SetActive (false);
			}
		}
	}
    
    private void InitBuySpecialBagBtn()
    {
        // Each handler is removed before it is added, so calling this on every visit leaves
        // exactly one subscription per event instead of piling up duplicates.
        buySpecialBagBtnObj.GetComponent<IapBag>().InitBuySpecialBagBtn(1);
        buySpecialBagBtnObj.GetComponent<IapBag>().closeBuySpecialBagMenuDoneEvent -= CloseBuySpecialBagMenuDone;
        buySpecialBagBtnObj.GetComponent<IapBag>().closeBuySpecialBagMenuDoneEvent += CloseBuySpecialBagMenuDone;
		buySpecialBagBtnObj.GetComponent<IapBag>().closeMenuPlaySoundEvent -= PlaySoundOfCloseMenu;
		buySpecialBagBtnObj.GetComponent<IapBag>().closeMenuPlaySoundEvent += PlaySoundOfCloseMenu;
		buySpecialBagBtnObj.GetComponent<IapBag>().playWindowSoundEvent -= PlaySoundOfPopupMenu;
		buySpecialBagBtnObj.GetComponent<IapBag>().playWindowSoundEvent += PlaySoundOfPopupMenu;
        buySpecialBagBtnObj.GetComponent<IapBag>().updateTotalGemEvent -= UpdateTotalGemLabel;
        buySpecialBagBtnObj.GetComponent<IapBag>().updateTotalGemEvent += UpdateTotalGemLabel;
    }
    
    /// <summary>
    /// Reactivates this panel's GameObject after the bag menu closes, then gives the hero
    /// recommendation its chance, since the IAP branch of the tutorial chain skips it.
    /// </summary>
    private void CloseBuySpecialBagMenuDone()
    {
		this.gameObject.SetActive (true);
        CheckIsShowRecommedMenu();
    }
	
	/// <summary>
	/// These two forward child-menu sound requests from the picker and the IAP bag to this class's
	/// own events.
	/// </summary>
	private void PlaySoundOfCloseMenu()
	{
		this.closeChildMenuPlaySoundEvent.Invoke ();
	}
	
	private void PlaySoundOfPopupMenu()
	{
		this.openChildMenuPlaySoundEvent.Invoke ();
	}
    
    ///按钮回调函数
    //选择角色部分的按钮
    private void ChoosePcBtnPress ()
	{
        // Ignored once the start press has set _isStart, so the picker cannot open during the
        // heart-drop transition.
        if(_isStart)
            return;
        
        // During the level-9 picker guide the button was pushed 200 units forward. It is moved
        // back and the overlay closed before the picker opens.
        if(GameDate.GetNextWaitToPassLevelIndex () == GameDate.bigLevelIndex && GameDate.GetNextWaitToPassLevelIndex () == 9 && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial))
        {//此处在教程遮盖层后面，需要临时显示出来让玩家按下
            tapChangePcPartObj.transform.localPosition += new Vector3(0f,0f,200f);
            CloseTutorial();
        }
        
        if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial))
            return;
        
        CloseTutorialForCanClose();
        
		// Setting the state before opening the picker pauses the tutorial chain in Update while
		// the picker is visible.
		this.grShowState = GameReadyShowState.ShowPcChooseMenu;
		pcChooseMenuObj.SetActive (true);
		pcChooseMenuObj.GetComponent<pcChooseMenuInGameReady> ().InitPcChooseMenu ();
	}
	
	/// <summary>
	/// Setting isUpdateChoosePcSign before InitTargetsPart makes that call update the targets for
	/// the newly chosen character instead of skipping. The tutorial chain then runs right away so
	/// the level-9 follow-up guide can appear.
	/// </summary>
	public void ClosePcChooseMenuBtnPress ()
	{
        CloseTutorialForCanClose();
		this.closeChildMenuPlaySoundEvent.Invoke ();
		pcChooseMenuObj.SetActive (false);
		grShowState = GameReadyShowState.Normal;
		isUpdateChoosePcSign = true;
		InitSelectPcPart ();//更新人物部分
		this.InitTargetsPart ();//更新目标部分
        CheckIsShowTutorial();
	}
	
	/// <summary>
	/// Both flags cut off repeat presses. hasTapStartBtn also blocks StartGameBtnPress itself,
	/// while _isStart blocks the picker and close buttons.
	/// </summary>
	public bool hasTapStartBtn = false; //在点击开始关卡之后卡住相应点击的控制变量，表示是否已按下开始游戏按钮，如果按下，就不再响应。该值在每次进入GameReady窗口时重置为false，否则由于对象反复创建所以无法还原
    
    /// <summary>
    /// Holds the overlay created by the most recent guide. CloseTutorial closes it and sets this to
    /// null.
    /// </summary>
    private GameObject tutorialObj;
    
    /// <summary>
    /// The code also uses this flag as the gate for Update's tutorial chain. Most branches, and the
    /// start press, set it so the chain stops running for the rest of the visit.
    /// </summary>
    private bool hasShownTutorialForTapIapBtnWhenBigLvX6 = false;//用于记录是否已经在第x6关关间是否已经显示过引起给特价礼包的教程，只有在大关第6、12关才用到；
    
    private Vector3 oriStepOrTimeLabelLocalPos;
    
    /// <summary>
    /// Set on the first start press. Nothing in this class sets it back to false, and it is public.
    /// </summary>
    public bool _isStart;
    
	//开始游戏按钮
	private void StartGameBtnPress ()
	{
        if(hasTapStartBtn)
            return;
        
		int currPower = GameDate.GetCurrPower ();
		// With less than 1 power, the start press only opens the low-power panel and may show its
		// guide. Neither start flag is set, so the player can press start again later.
		if (currPower < 1) {
            CloseTutorialForCanClose();
			lessPowerTipMenuObj.SetActive (true);
            
            CheckIsShowLessPowerTutorial();
			return;
		} else {
			if(!hasTapStartBtn){
                if(!_isStart)
                {
                    _isStart = true;
                }
				hasTapStartBtn = true;
                
                // The two play counters only advance after the level-9 follow-up guide is done, so
                // early tutorial levels do not count toward the recommendation or bag triggers.
                if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo))
                {//玩完新手关卡后开始游戏的情况，玩常规关卡的情况会在LevelEnd的ShowOtherFunBtnsInRightUp()方法中处理
                    GameDate.UpdatePlayNormalGameTotalTimesForShowHeroRecommed();
                    GameDate.UpdatePlayNormalGameTotalTimesForShowIapSpeicalBagForChaoZhi();
                }
				// Only counts plays once more than 6 big levels have been passed.
				if(GameDate.GetHasPassedBigLvNums()>6)//6关之前不加
					GameDate.PlayTimes ++;
                hasShownTutorialForTapIapBtnWhenBigLvX6 = true;
                CloseTutorial();
				PlaySoundOfDropHeart();
				
				// The level starts only after the 1.2-second heart drop finishes, when JumpToGame
				// runs from the tween's OnComplete.
				this.dropIcoObj.transform.DOLocalMove(toLocalPosForDropIco,1.2f).SetEase(Ease.InOutQuint).OnComplete(JumpToGame);
			}
		}
	}
    
    Vector3 oriLocalPosForDropIco;
    Vector3 toLocalPosForDropIco;
    public AudioClip dropHeartS;
	private void PlaySoundOfDropHeart()
	{
        GameDate.PlaySound(audio,dropHeartS);
	}
    
    /// <summary>
    /// Resets the heart to its start position before raising the event, so the next visit's drop
    /// starts from the same place.
    /// </summary>
    private void JumpToGame()
    {
        dropIcoObj.transform.localPosition = oriLocalPosForDropIco;
		this.gameStartBtnEvent.Invoke ();
    }
	
	//取消按钮；
	private void CloseLessPowerTipMenuBtnPress ()
	{
		this.closeChildMenuPlaySoundEvent.Invoke ();
		lessPowerTipMenuObj.SetActive (false);
	}
    
	//							去补充体力按钮-关闭此窗口，显示补充体力窗口；
	private void ShowAddPowerMenuBtnPress ()
	{
        // A disabled cancel button means the low-power guide is up. This block undoes its 5-unit
        // shift, re-enables cancel and closes the overlay.
        if(tutorialPfb.isShowingTutorial && tutorialObj != null && !cancelBtnObjInLessPowerMenu.GetComponent<tk2dButton>().enabled)
        {
            goToShopBtnObjInLessPowerMenu.transform.localPosition += new Vector3(0f,0f,5f);
            cancelBtnObjInLessPowerMenu.GetComponent<tk2dButton>().enabled = true;
            CloseTutorial();
        }
        
		// Marks the panel hidden without deactivating it. The existing note explains that the
		// handler of showAddPowerMenuEvent closes it.
		isShowingSelf = false;
		lessPowerTipMenuObj.SetActive (false);
		this.showAddPowerMenuEvent.Invoke (); //为了方便操作，此处不关闭自身显示对象，noGemsBoardMenuBtn事件register中关闭母对象时会同时关闭，并设置相应的初始化变量的值；
	}

	//关闭准备界面按钮
	private void CloseGameReadyBtnPress ()
	{
        if(_isStart)
            return;
        
        
        CloseTutorialForCanClose();
        
        int nextWaitToPassLevelIndex = GameDate.GetNextWaitToPassLevelIndex ();
        // Closing is refused while the level 4 or level 1 start guide is on screen, so those first
        // runs can only continue through the start button.
        if (GameDate.bigLevelIndex == 4 && nextWaitToPassLevelIndex == 4 && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv4Start) && tutorialPfb.isShowingTutorial)
        {//在第四关进准备界面期间不能关闭该准备界面，必须开始
            return;
        }
        
        if(GameDate.bigLevelIndex == 1 && nextWaitToPassLevelIndex == 1 && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv1Start) && tutorialPfb.isShowingTutorial)
        {
            return;
        }
        
		isShowingSelf = false;
		this.closGameReadyMenuBtnEvent.Invoke ();
	}
	
	private void ClosePcChooseMenuAndGameReadyMenuToShopForBuyGem ()
	{
        CloseTutorialForCanClose();
		pcChooseMenuObj.SetActive (false);

		this.grShowState = GameReadyShowState.Normal;
		// Flags a target update, but InitTargetsPart only honours it when the part already holds
		// the current level on the next visit.
		this.isUpdateChoosePcSign = true; //打开时更新
		CloseGameReadyMenuToShopScene ();
	}
	
	//关闭准备窗口，转向商店
	private void CloseGameReadyMenuToShopScene ()
	{
		this.closeGameReadyMenuToShopEvent.Invoke ();
	}
    
	/// <summary>
	/// Forwards gem-total changes from tutorials and the IAP bag to this class's event.
	/// </summary>
	private void UpdateTotalGemLabel()
	{
		updateTotalGemEvent.Invoke();
	}
	
	private bool blnFirstShowFourRectSpine;
	
	//show fourRectSpine
	private void ShowFourRectSpine ()
	{
		hasShownFourRectSpineSign = true;
        
        // Assigned true here and never read in this class.
        blnFirstShowFourRectSpine = true;
		//骨骼动画
        fourRectSpinePlayIndex = 0;
		// Reuses an existing instance if one is still referenced. The prefab is placed 250 units
		// toward the camera on z and scaled by 1.4 in x and y over the ready menu.
		if (this.fourRectSpineObj == null) {
			this.fourRectSpineObj = Instantiate(Resources.Load ("spinePrefabs/IL_Start03")) as GameObject;
			this.fourRectSpineObj.transform.parent = this.readyMenuObj.transform;
			this.fourRectSpineObj.transform.localPosition = new Vector3 (0f, 35f, -250f);
			this.fourRectSpineObj.transform.localScale = new Vector3 (1.4f, 1.4f, 1f);
            // Turns off the spine's audio when game sound is off, so the clips play silently.
            if(!GameDate.IsSound())
                fourRectSpineObj.audio.enabled = false;
		}
		fourRectSpineObj.SetActive (true);
        
		greyBgForFourRectSpine.SetActive (true);
		// The grey background and close button are parented to the spine so they move with it.
		// CloseFourRectSpineBtnPress re-parents them before destroying the spine.
		greyBgForFourRectSpine.transform.parent = fourRectSpineObj.transform;
		greyBgForFourRectSpine.transform.localPosition = new Vector3 (0f, 0f, 0.1f);
		closeFourRectSpineBtnObj.transform.parent = fourRectSpineObj.transform;
		closeFourRectSpineBtnObj.transform.localPosition = new Vector3 (0f, -300f, -1f);
		closeFourRectSpineBtnObj.SetActive (false);
		
		// Starts the four-clip sequence. Each step schedules the next one by method name with
		// Invoke, using the clip time for the current index.
		fourRectSpineObj.GetComponent<SpineAnimation> ().Play ("st1", false, false);
		Invoke ("NextClipForFourRectSpine", fourRectSpineClipTimesArr[fourRectSpinePlayIndex]);
	}
    
	/// <summary>
	/// Timeline with the default times: st1 at 0s, st2 at 1s, st3 at 2.84s, st4 at 4.79s, and the
	/// close button at 5.70s, because the last delay is 1.91 - 1. The index goes from 0 to 3, and
	/// index 3 ends the chain.
	/// </summary>
	private void NextClipForFourRectSpine ()
	{
		if (this.fourRectSpinePlayIndex == 0) {
			this.fourRectSpineObj.GetComponent<SpineAnimation> ().Play ("st2", false, false);
			this.fourRectSpinePlayIndex++;
			Invoke ("NextClipForFourRectSpine", fourRectSpineClipTimesArr[fourRectSpinePlayIndex]);
		} else if (this.fourRectSpinePlayIndex == 1) {
			this.fourRectSpineObj.GetComponent<SpineAnimation> ().Play ("st3", false, false);
			this.fourRectSpinePlayIndex++;
			Invoke ("NextClipForFourRectSpine", fourRectSpineClipTimesArr[fourRectSpinePlayIndex]);
		} else if (this.fourRectSpinePlayIndex == 2) {
			this.fourRectSpineObj.GetComponent<SpineAnimation> ().Play ("st4", false, false);
			this.fourRectSpinePlayIndex++;
            // The last wait is shortened by 1 second, so the close button appears before st4
            // finishes.
            Invoke ("NextClipForFourRectSpine", fourRectSpineClipTimesArr[fourRectSpinePlayIndex] - 1f);
		} else if (this.fourRectSpinePlayIndex == 3) {
			//结束
			ShowCloseBtnInFourRectSpine();
		}
	}
    
	private void ShowCloseBtnInFourRectSpine ()
	{
		this.closeFourRectSpineBtnObj.SetActive (true);
		// Uses the start button's camera so the close button, now under the spine, takes taps from
		// the same camera as the rest of the panel.
		this.closeFourRectSpineBtnObj.GetComponent<tk2dButton>().viewCamera = this.startGameBtnObj.GetComponent<tk2dButton>().viewCamera;
	}
	
	//在四矩阵消除骨骼动画播放中，为达到提高用户体验的目的，在该骨骼动画播放中，禁用各种动作
	public bool CheckIsPlayingFourRectSpine ()
	{
		// True from the first clip until the close press. Index -1 means not started and 4 means
		// closed, so both return false.
		if (this.fourRectSpinePlayIndex > -1 && this.fourRectSpinePlayIndex < 4) {
			return true;
		} else {
			return false;
		}
	}
	
	//解锁窗体按钮
	public void CloseFourRectSpineBtnPress ()
	{
		// Stops the animation only when the close comes before the sequence reached its end step.
		if (this.fourRectSpinePlayIndex != 3) {//不是播放完自动结束的情况
			this.fourRectSpineObj.GetComponent<SpineAnimation> ().Stop ();
		}
		this.fourRectSpinePlayIndex = 4;
		// The background and button go back under this object before Destroy. Unity's Destroy also
		// destroys children, so skipping this would lose them.
		this.greyBgForFourRectSpine.transform.parent = this.transform;
        greyBgForFourRectSpine.SetActive(false);
		this.closeFourRectSpineBtnObj.transform.parent = this.transform;
		this.closeFourRectSpineBtnObj.SetActive (false);
		Destroy (this.fourRectSpineObj);
		this.fourRectSpineObj = null;
		// Saving the flag stops IsWaitToShowFourRectSpine from returning true on later visits.
		GameDate.SetHasPlayFourRectSpineSignForBigLv14 ();
        
        // Uses GameDate.CheckHasRecommedPcLock rather than the play-count check in
        // CheckIsShowRecommedMenu.
        if(!tutorialPfb.isShowingTutorial && GameDate.CheckHasRecommedPcLock() && !hasShownHeroRecommendMenuSign)
        {
            ShowRecommedMenu();
        }
	}
    
    /// <summary>
    /// Shows the recommendation only if no guide is on screen, GameDate says a recommendation is
    /// due, and none has been shown this visit.
    /// </summary>
    public void CheckIsShowRecommedMenu()
    {
        if(!tutorialPfb.isShowingTutorial && GameDate.GetIsShowHeroRecommed () && !hasShownHeroRecommendMenuSign)
        {
            ShowRecommedMenu();
        }
    }
    
    /// <summary>
    /// Reset by InitGameReadyScene, so the recommendation can appear at most once per visit.
    /// </summary>
    bool hasShownHeroRecommendMenuSign = false;
    private void ShowRecommedMenu()
    {
        hasShownHeroRecommendMenuSign = true;
        // Resets the play counter before the board is created, so the recommendation needs a new
        // run of plays before it is due again.
        GameDate.ResetPlayNormalGameTotalTimesForShowHeroRecommed();
        LevelMapType recType = GameDate.GetOneRecommendPcType();
        
        GameObject recommendBoardObj = Instantiate(Resources.Load("RecommendBoard")) as GameObject;
        recommendBoardObj.GetComponent<RecommendBoard>().SetRecVtb(recType);
        Camera recommendBoardCamera = this.mainCamera;
        recommendBoardObj.GetComponent<RecommendBoard>().SetBtnsCamera(recommendBoardCamera);
        recommendBoardObj.GetComponent<RecommendBoard>().closeHeroRecommedMenuBtnEvent += CloseHeroRecommendMenuDown;
        // The board's shop button is routed to the same path as the ready panel's own shop exit.
        recommendBoardObj.GetComponent<RecommendBoard>().closeNoGemsBoardToShopEvent += this.CloseGameReadyMenuToShopScene;
    }
    
    private void CloseHeroRecommendMenuDown ()
    {
    }
}
