/*
 * Runs a pc upgrade screen made of a paged, draggable list of pc buttons, a child menu that shows
 * each level's yf thresholds and the selected pc's yf progress, a power-skill info child menu, and
 * several popups for lock tips, too little yf, too few gems, top level and a buy-to-top IAP.
 * InitPcUpgradeMenu does its wiring once, guarded by hasInitSign, and on every call resets which
 * menus are visible and starts drag listening. Handlers for taps raised by the pc buttons and
 * popups read the selected pc back from GameDate, then pass through three gates:
 * IsAnyPopupMenuShowing, whether the drag camera is active, and the tutorial state. A tutorial
 * state machine is advanced by CheckIsShowTutorial, which runs from Update and directly from
 * button handlers, and each step enables only the button that step expects. showingChildMenuState
 * records which popup has replaced the child menu, and dragging moves theMoveTrans between page
 * positions spaced moveEachPageDisX apart.
 */
using UnityEngine;

public class pcUpgradeMenu_new : MonoBehaviour
{
	/// <summary>
	/// Each construction stores the new object as the static instance returned by Instance, so the
	/// most recently constructed menu wins.
	/// </summary>
	private pcUpgradeMenu_new(){
		inst = this;
	}
	
	/// <summary>
	/// Backing field for Instance, assigned in the constructor.
	/// </summary>
	private static pcUpgradeMenu_new inst;
	
	public delegate void closePcUpgradeMenuHandleEvent();
	/// <summary>
	/// Raised by CloseBtnPress after drag listening ends; it is invoked directly, so a listener
	/// must be attached before the close button can be used.
	/// </summary>
	public event closePcUpgradeMenuHandleEvent closePcUpgradeMenuEvent;
	public delegate void closeChildMenuHandleEvent();
	/// <summary>
	/// Raised at the end of CloseLockPcTipMenu, after the main list and button states have been
	/// restored.
	/// </summary>
	public event closeChildMenuHandleEvent closeChildMenuEvent;

	public delegate void updateTotalGemsHandleEvent();
	/// <summary>
	/// Raised after gems are spent in the less-yf popup and whenever a spawned tutorial reports a
	/// gem change through UpdateTotalGemLabelInBigSelectScene.
	/// </summary>
	public event updateTotalGemsHandleEvent updateTotalGemsEvent;
	
	public delegate void GoToShopHandleEvent();
	/// <summary>
	/// Raised when the player leaves for the shop, either from the less-money popup or from the
	/// less-gem popup, after the big-level show state is set back to Normal.
	/// </summary>
	public event GoToShopHandleEvent GoToShopEvent;

	public delegate void playWindowSoundHandleEvent();
	/// <summary>
	/// Raised on behalf of the lock tip menu, which asks for its window sound through
	/// PlaySoundOfPopupChildMenu.
	/// </summary>
	public event playWindowSoundHandleEvent playWindowSoundEvent;
	
	//	=======public obj for control components=========
	public GameObject currDotObj;
	/// <summary>
	/// Page indicator dots; SetCurrDotPos reads index showingPageNo - 1, so there must be one dot
	/// for every reachable page.
	/// </summary>
	public GameObject[] dotArr;
	
	/// <summary>
	/// Lock tip popup. Its pcLockTipMenu events are subscribed the first time any lock tip is
	/// shown, and its position also anchors several tutorial overlays.
	/// </summary>
	public GameObject pcLockTipMenuObj;
	public GameObject lessMoneyMenuForBuyPcObj;
	
	/// <summary>
	/// Parent for the per-pc spine instances built in InitPcBoneAniArrForUpPart and shown in the
	/// power skill child menu.
	/// </summary>
	public GameObject pcBoneAniParentObjForUpPart; 
	
	public GameObject iapSuccessMenuObjForUpgradePcToTop;
	/// <summary>
	/// Popup asking to buy the to-top IAP; while it is active, showingChildMenuState is 5 and the
	/// child menu is hidden.
	/// </summary>
	public GameObject buyIapForUpToTopMenuObj;
	public GameObject pcUpToTopPriceObj; 
	
	/// <summary>
	/// Shown or hidden by CheckIsShowClientTelSpt according to
	/// GameDate.IsAllowShowClientTelphoneSpt.
	/// </summary>
	public GameObject clientTelLabelObj;
	
	/// <summary>
	/// Shown, with showingChildMenuState 2, when upgrade or up-to-top is pressed on a pc that is
	/// already at GameDate.PcMaxLv.
	/// </summary>
	public GameObject topPcLvTipMenuObj;
	/// <summary>
	/// Shown, with showingChildMenuState 3, when the selected pc lacks the yf for its next level;
	/// needGemNumObjInLessYfTipMenu displays the gem cost that covers the gap.
	/// </summary>
	public GameObject lessYfTipMenuObj;
	public GameObject needGemNumObjInLessYfTipMenu;
	/// <summary>
	/// Replaces the less-yf tip, with showingChildMenuState 4, when the player cannot afford that
	/// gem cost.
	/// </summary>
	public GameObject lessGemMenuObj;
	
	//	to update all pc in the array
	public GameObject[] pcListArr;
	/// <summary>
	/// One button per pc, indexed by pc type minus one, so it must hold at least GameDate.PcNums
	/// entries. pcArr[0] is the button the first tutorial step highlights.
	/// </summary>
	public GameObject[] pcArr;
	
	public GameObject closeBtnObj;
	
	/// <summary>
	/// Grey overlay behind the pc list. It is switched on only for the final tutorial step, which
	/// asks for the main close button, and off when that step ends or the menu is initialised.
	/// </summary>
	public GameObject greyBgObjForPcListMenu;
	/// <summary>
	/// Active while buttons are locked for a popup, and during some tutorial steps.
	/// SetBtnsStateForLockPcTipMenuIsShow always sets it to the opposite of the button-enabled
	/// state.
	/// </summary>
	public GameObject cameraForLockPcTipMenu;
	
	/// <summary>
	/// Moved horizontally, by direct drag and by tweens, to scroll between pages.
	/// </summary>
	public Transform theMoveTrans;
	
	
	//	=======private obj for control components=========
	private GameObject[] pcBoneAniObjArr;
	/// <summary>
	/// One spine per pc, used by the power skill child menu. InitVabsForPowerSkillInfoChildMenu
	/// keeps at most the selected pc's spine active.
	/// </summary>
	private GameObject[] selectPcBoneAniObjArr;
	private GameObject[] pcSkillBoneAniObjArr;
	
	/// <summary>
	/// Voice clips indexed by pc type minus one in PlayVoiceForOnePc.
	/// </summary>
	public AudioClip[] pcVoiceArr;
	public AudioClip buyS;
	public AudioClip lockS;
	
	public GameObject bgObj;
	public GameObject bgEffect;
	public GameObject closePowerSkillMenuBtnObj;
	public GameObject powerSkillInfoMenuObj;
	public GameObject seltPcPowerSkillIcoSptObj;
	public GameObject seltPcPowerSkillNameSptObj;
	public GameObject seltPcPowerSkillTextObj;	
	public GameObject seltPcNameLabelObj;
	public GameObject seltPcIcoNameSptObjInGame;
	public GameObject lockSptObjInUpPart;
	public GameObject greySptObjInUpPart;
	
	/// <summary>
	/// Starts as a prefab reference and is replaced by its instance in InitEffectForPcLvUpgrade.
	/// ShowEffectForPcLvUpgrade later reparents it under the label of the level just reached.
	/// </summary>
	public GameObject upgradePcLvEffect;
	
	public GameObject closePcUpgradeChildMenuBtnObj;
	public GameObject pcUpgradeChildMenuObj;
	public GameObject yfPercentPartObj;
	public GameObject seltPcIcoObjInPercentPart; 
	
	/// <summary>
	/// Clipped sprite whose clip height is the fraction of the summed yf thresholds that the pc has
	/// reached, from 0 to 1.
	/// </summary>
	public GameObject seltPcYfLineObj;
	
	public GameObject upgradePcBtnObj;
	public GameObject upToTopBtnObj;
	public GameObject upToTopBoneAniObj;
	
	/// <summary>
	/// Bottom (0) and top (full) positions; seltPcCurrYfPointObj is interpolated between them by
	/// the same fraction used for the line clip.
	/// </summary>
	public GameObject currYfPoint0_posObj;
	public GameObject currYfPointFull_posObj;
	public GameObject seltPcCurrYfPointObj;
	
	public GameObject seltPcCurrYfNumsObj; 
	public GameObject seltPcCurrYfNumsText;
	public GameObject seltPcToNextLvNeedYfNumsText;
	
	/// <summary>
	/// End points for the level marks (KeDu) and the level labels; each intermediate level is
	/// placed between them by its share of the total yf.
	/// </summary>
	public GameObject keDuLv1_posObj;  
	public GameObject keDuLvMax_posObj;
	public GameObject lvLabelLv1_posObj;  
	public GameObject lvLabelLvMax_posObj;
	/// <summary>
	/// The level arrays are indexed by level minus one and are walked in parallel. The loop over
	/// seltPcEachLvNeedYfNumObjsArr also indexes the level, skill-info and upgraded-sign arrays, so
	/// those arrays need at least as many entries.
	/// </summary>
	public GameObject[] seltPcEachLvKeDuObsArr;
	public GameObject[] seltPcEachLvNeedYfNumObjsArr;
	public GameObject[] seltPcEachLvLabelParetnObjsArr;
	public GameObject[] seltPcEachLvObjsArr;
	public GameObject[] seltPcEachLvSkillInfoSptObjsArr;
	public GameObject[] seltPcEachLvHasUpgradedSignObjsArr;
	
	/// <summary>
	/// Both colours are sampled in InitPcUpgradeMenu from skill-info entries 0 and 4, so that array
	/// needs at least five entries. Levels already reached use the first colour and pending levels
	/// the second.
	/// </summary>
	private Color hasUpgradedTextColor;
	private Color waitUpgradeTextColor;
	
	/// <summary>
	/// Public static tap gate. It is set false when a drag starts, and true again when the drag
	/// ends, when a release counts as a tap on a pc button, or when InitDrag runs.
	/// </summary>
	public static bool isAllowTapBtnInPcUpgradeMenu = true;
	
	/// <summary>
	/// Found by name in InitIapControlPart; it stays null when no object named iapControl exists.
	/// </summary>
	private GameObject iapControlObj;
	
	/// <summary>
	/// Guards the one-time setup in InitPcUpgradeMenu. Nothing in this class resets it, so the
	/// later calls only refresh visibility and state.
	/// </summary>
	private bool hasInitSign = false;
	
	/// <summary>
	/// Stays false during the refresh done by UpdatePcAndAllowPlayPcVoice and becomes true only
	/// afterwards, so opening the menu does not itself play a pc voice.
	/// </summary>
	private bool isAllowPlayPcVoice = false;
	/// <summary>
	/// These two flags feed SetBtnsStateForLockPcTipMenuIsShow; buttons are enabled only when both
	/// are false.
	/// </summary>
	public bool isShowingPcLockTipMenu = false;
	public bool isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
	
	/// <summary>
	/// Update polls tutorials only while this is true. It is false from the one-time init until the
	/// first UpdatePcUpgradeMenu that is not skipped by a tutorial or popup.
	/// </summary>
	private bool isUpdateAllPcPartOk = false;
	
	/// <summary>
	/// Drag listening is subscribed only when there are more pcs than fit on one page.
	/// </summary>
	private const int maxPcNumEachPage = 6;
	
	/// <summary>
	/// Number of pc buttons walked by the selection, lock-refresh and hit-test loops; it is set
	/// from GameDate.PcNums.
	/// </summary>
	private int canShowPcNums; 
	
	
	/// <summary>
	/// Selected pc; it is reloaded from GameDate's stored selection before most actions.
	/// </summary>
	private LevelMapType seltPcEnumType;
	
	private int lineLen_maxPercent;
	private float lineMinLen;
	
	private float lineHeight;
	
	/// <summary>
	/// 0 means no popup has replaced the child menu. The popups set it to 1 (IAP success), 2 (top
	/// level), 3 (less yf), 4 (less gem) and 5 (buy to top), and drag handlers ignore input while
	/// it is not 0.
	/// </summary>
	public int showingChildMenuState = 0;
	
	/// <summary>
	/// Cached from GameDate by InitVabsForPcUpgradeChildMenu. Update and UpgradeBtnPress compare
	/// the current yf with the need, and UpgradePcLv increments the level.
	/// </summary>
	private int seltPcCurrLv;
	private int seltPcCurrYfNums;
	private int seltPcToNextLvNeedYfNums;
	private int needGemNumsForLessYf;
	
	/// <summary>
	/// Tutorial steps run in declared order, from WaitTapFanQieUpgradBtnInPcUpgradeMainMenu through
	/// WaitTapCloseBtnForPcUpgradeMainMenu. HasntShowTutorial (-1) is the start, and
	/// NoNeedShowTutorial ends the sequence and unblocks every button.
	/// </summary>
	private enum TutorialShowState{
		HasntShowTutorial=-1,
		WaitTapFanQieUpgradBtnInPcUpgradeMainMenu=0,
		WaitTapAnyPlaceToCloseTutorialForYfEnoughTipInPcUpgradeChildMenu,
		ShowingTutorialForWaitTapUpgradeBtnForFanQie,
		ShowingTutorialForPcUpgradeSuccess,
		ShowingTutorialForHowToUseYfToUpgradePc,
		WaitTapCloseBtnForPcUpgradeChildMenu,
		WaitTapCloseBtnForPcUpgradeMainMenu,
		NoNeedShowTutorial,
	}
	
	/// <summary>
	/// Reset to HasntShowTutorial only inside the one-time init.
	/// </summary>
	TutorialShowState tutorialShowStateForUpgradeFanQie =  TutorialShowState.HasntShowTutorial;
	
	/// <summary>
	/// Time of the last pulse toggle of the upgrade button; Update throttles toggles to one every
	/// 0.2 s.
	/// </summary>
	private float lastScaleUpgradePcBtnTime = 0f;
	
	/// <summary>
	/// Returns whichever instance the constructor stored last.
	/// </summary>
	public static pcUpgradeMenu_new Instance{
		get{return inst;}
	}
	
	/// <summary>
	/// Undoes what InitPcUpgradeMenu set up: drag listening and the IAP success and fail handlers.
	/// A new delegate for the same method and target compares equal to the one added, so removal
	/// works.
	/// </summary>
	void OnDestroy(){
		EndTouch();
		if(GameObject.Find("iapControl") != null){
			iapControlObj = GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent -= new iapControl.iapSuccessHandleEvent(BuyIapSuccess); 
			iapControlObj.GetComponent<iapControl>().iapFailEvent -= new iapControl.iapFailHandleEvent(BuyIapFail);
		}
	}
	
	void Start(){
	}
	
	/// <summary>
	/// Tutorials are polled only after init, with no popup over the child menu (state 0), and after
	/// a completed list refresh. States that advance only through button handlers are left out,
	/// because those handlers call CheckIsShowTutorial themselves.
	/// </summary>
	void Update(){
		if(hasInitSign && showingChildMenuState == 0 && isUpdateAllPcPartOk){
			if(tutorialShowStateForUpgradeFanQie == TutorialShowState.HasntShowTutorial
				|| tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapAnyPlaceToCloseTutorialForYfEnoughTipInPcUpgradeChildMenu
				|| tutorialShowStateForUpgradeFanQie == TutorialShowState.ShowingTutorialForPcUpgradeSuccess
				|| tutorialShowStateForUpgradeFanQie == TutorialShowState.ShowingTutorialForHowToUseYfToUpgradePc
				|| tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapCloseBtnForPcUpgradeChildMenu)
			{
				CheckIsShowTutorial();
			}
		}
		
		// While the child menu is open and the yf is enough, the upgrade button is made to pulse:
		// every 0.2 s a 0.19 s tween goes to 1.2 if the scale is 1, or back to 1 if it is above 1.
		// Once the yf drops below the need, the scale is snapped back to 1.
		if(pcUpgradeChildMenuObj.activeSelf){
			if(seltPcCurrYfNums >= seltPcToNextLvNeedYfNums && Time.time - lastScaleUpgradePcBtnTime >= 0.2f){
				lastScaleUpgradePcBtnTime = Time.time;
				Vector3 scale = (upgradePcBtnObj.transform.localScale.x > 1f) ? new Vector3(1f, 1f, 1f) : new Vector3(1.2f, 1.2f, 1f);
				iTween.ScaleTo(upgradePcBtnObj, iTween.Hash(
														"scale", scale, 
														"time", 0.19f, 
														"easetype", "linear"
													)
				);
			}else if(seltPcCurrYfNums < seltPcToNextLvNeedYfNums){
				if(upgradePcBtnObj.transform.localScale.x != 1f){
					upgradePcBtnObj.transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// The lock tip is tracked by its flag; every other popup is tracked by its object's active
	/// state. Callers use a true result to refuse taps, drags and refreshes.
	/// </summary>
	public bool IsAnyPopupMenuShowing(){
		if(isShowingPcLockTipMenu 
				|| lessMoneyMenuForBuyPcObj.activeSelf 
				|| iapSuccessMenuObjForUpgradePcToTop.activeSelf 
				|| buyIapForUpToTopMenuObj.activeSelf 
				|| topPcLvTipMenuObj.activeSelf 
				|| lessYfTipMenuObj.activeSelf 
				|| lessGemMenuObj.activeSelf)
		{
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The tutorialPfb instance currently on screen. Each step replaces it, and CloseTutorial
	/// clears it.
	/// </summary>
	private GameObject tutorialObj;
	
	/// <summary>
	/// Does nothing while any tutorial is showing (a static flag). Otherwise exactly one branch
	/// runs: it matches the current step, spawns the next tutorialPfb, moves the state forward and
	/// enables only the expected button. If no branch matches, the final else sets
	/// NoNeedShowTutorial, which ends the sequence for the rest of the menu's life.
	/// </summary>
	private void CheckIsShowTutorial(){
		if(!tutorialPfb.isShowingTutorial)
		{
			int seltPcIndex = GameDate.GetNextWaitToPassLevelIndex();
			// First step. It needs pc 1 below max level, next level index 4, the main list
			// visible, the GetYfEnough tip finished and this step's own tip not finished.
			if(GameDate.GetOnePcLv(1) < GameDate.PcMaxLv 
				&& seltPcIndex == 4
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.HasntShowTutorial
				&& theDragAnchorCamera.gameObject.activeSelf
				&& tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip)
				&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu)
			){
				
				// Disabling the main close button keeps the player from leaving the menu during
				// this step.
				cameraForLockPcTipMenu.SetActive(true);
				closeBtnObj.GetComponent<tk2dButton>().enabled = false;
				
				tutorialShowStateForUpgradeFanQie = TutorialShowState.WaitTapFanQieUpgradBtnInPcUpgradeMainMenu;
				
				tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
				tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
				
				// The first pc's upgrade button is shifted -2 in z while highlighted.
				// TapOnePcUpgradeOrSeeBtnDown adds the 2 back when the step ends, so the two
				// offsets must stay paired.
				pcArr[0].GetComponent<pcBtnInPcUpgradeMenu_new>().upgradeBtnObj.transform.localPosition += new Vector3(0f, 0f, -2f);
				
				tutorialObj.transform.localPosition = new Vector3(pcLockTipMenuObj.transform.localPosition.x, pcLockTipMenuObj.transform.localPosition.y, pcLockTipMenuObj.transform.localPosition.z - 5f);
				
				Vector3 hitObjModelPos = new Vector3(pcLockTipMenuObj.transform.position.x, pcLockTipMenuObj.transform.position.y, 0);
				// The highlight target sits 20 units below the button's world position, and 2 in
				// front of it.
				Vector3 hitObjBtnsPos = pcArr[0].GetComponent<pcBtnInPcUpgradeMenu_new>().upgradeBtnObj.transform.position + new Vector3(0f, -20f, -2f);
				Camera theCameraForCalModleAndBtnsPos = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
				
				// Every spawned tutorial forwards its gem changes to updateTotalGemsEvent; this
				// subscription is repeated for each new instance.
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
				
			}else if(pcUpgradeChildMenuObj.activeSelf
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapFanQieUpgradBtnInPcUpgradeMainMenu
				&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu)
			){
				if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
					cameraForLockPcTipMenu.SetActive(false);
					
					tutorialShowStateForUpgradeFanQie = TutorialShowState.WaitTapAnyPlaceToCloseTutorialForYfEnoughTipInPcUpgradeChildMenu;
					
					closePcUpgradeChildMenuBtnObj.GetComponent<tk2dButton>().enabled = false;
					upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
					upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
					
					tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
					tutorialObj.transform.parent = yfPercentPartObj.transform.parent;
					
					// Both the yf part and the level-2 label are shifted -5 in z. UpgradeBtnPress
					// restores the yf part with +5, and the label's position is rewritten by the
					// next InitVabsForPcUpgradeChildMenu.
					yfPercentPartObj.transform.localPosition += new Vector3(0f, 0f, -5f);
					seltPcEachLvLabelParetnObjsArr[1].transform.localPosition += new Vector3(0f, 0f, -5f);
					
					tutorialObj.transform.localPosition = new Vector3(seltPcEachLvLabelParetnObjsArr[1].transform.localPosition.x, seltPcEachLvLabelParetnObjsArr[1].transform.localPosition.y, seltPcEachLvLabelParetnObjsArr[1].transform.localPosition.z - 1f);
					// The hit positions are fixed offsets from the level-2 label and from the
					// current-yf marker, in world space of the upper camera.
					Vector3 hitObjModelPos = new Vector3(seltPcEachLvLabelParetnObjsArr[1].transform.position.x + 150f, seltPcEachLvLabelParetnObjsArr[1].transform.position.y + 250f, -2f);
					Vector3 hitObjBtnsPos = seltPcCurrYfPointObj.transform.position + new Vector3(100f, 90f, 0f);
					Camera theCameraForCalModleAndBtnsPos = upPartAnchorCamera;
					
					tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
					
					tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
				}
				
			}else if(pcUpgradeChildMenuObj.activeSelf
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapAnyPlaceToCloseTutorialForYfEnoughTipInPcUpgradeChildMenu
				&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu)
				&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu)
			){
				if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
					cameraForLockPcTipMenu.SetActive(false);
					
					tutorialShowStateForUpgradeFanQie = TutorialShowState.ShowingTutorialForWaitTapUpgradeBtnForFanQie;
					
					upgradePcBtnObj.GetComponent<tk2dButton>().enabled = true;
					
					tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
					tutorialObj.transform.parent = yfPercentPartObj.transform.parent;
					
					// The upgrade button moves -8 in z for this step; UpgradeBtnPress reverses it
					// with +8.
					upgradePcBtnObj.transform.localPosition += new Vector3(0f, 0f, -8f);
					
					tutorialObj.transform.localPosition = new Vector3(upgradePcBtnObj.transform.localPosition.x, upgradePcBtnObj.transform.localPosition.y, upgradePcBtnObj.transform.localPosition.z + 1f);
					Vector3 hitObjModelPos = new Vector3(seltPcEachLvLabelParetnObjsArr[1].transform.position.x, seltPcEachLvLabelParetnObjsArr[1].transform.position.y + 250f, -2f);
					Vector3 hitObjBtnsPos = upgradePcBtnObj.transform.position + new Vector3(0f, -20f, -2f);
					Camera theCameraForCalModleAndBtnsPos = upPartAnchorCamera;
					
					tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
					
					tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
				}
				
			}else if(pcUpgradeChildMenuObj.activeSelf 
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.ShowingTutorialForPcUpgradeSuccess 
			){
				if(!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess)){
					if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
						cameraForLockPcTipMenu.SetActive(false);
						
						upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
						upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
						
						tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
						tutorialObj.transform.parent = yfPercentPartObj.transform.parent;
						tutorialObj.transform.localPosition = new Vector3(upgradePcBtnObj.transform.localPosition.x, upgradePcBtnObj.transform.localPosition.y, yfPercentPartObj.transform.localPosition.z - 6);
						
						// The model hit x is the midpoint of the upgrade and up-to-top buttons;
						// for example, buttons at x 100 and 300 give 200.
						Vector3 hitObjModelPos = new Vector3(upgradePcBtnObj.transform.position.x + (upToTopBtnObj.transform.position.x - upgradePcBtnObj.transform.position.x) * 0.5f, seltPcEachLvLabelParetnObjsArr[1].transform.position.y + 150f, -5f);
						Vector3 hitObjBtnsPos = Vector3.zero;
						Camera theCameraForCalModleAndBtnsPos = upPartAnchorCamera;
						
						tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
						
						tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
					}
				}else{
					if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
						tutorialShowStateForUpgradeFanQie = TutorialShowState.ShowingTutorialForHowToUseYfToUpgradePc;
					}
				}
			}else if(pcUpgradeChildMenuObj.activeSelf 
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.ShowingTutorialForHowToUseYfToUpgradePc 
			){
				if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess)
					&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToUpgradePc)
				){
					if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
						cameraForLockPcTipMenu.SetActive(true);
						
						closePcUpgradeChildMenuBtnObj.GetComponent<tk2dButton>().enabled = false;
						upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
						upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
						
						tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
						tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
						tutorialObj.transform.localPosition = new Vector3(pcLockTipMenuObj.transform.localPosition.x, pcLockTipMenuObj.transform.localPosition.y, pcLockTipMenuObj.transform.localPosition.z - 5);
						
						Vector3 hitObjModelPos = new Vector3(pcLockTipMenuObj.transform.position.x, pcLockTipMenuObj.transform.position.y, 0);
						Vector3 hitObjBtnsPos = Vector3.zero;
						Camera theCameraForCalModleAndBtnsPos = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
						
						tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
						
						tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ShowTipForHowToUpgradePc, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
					}
				}else if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToUpgradePc)){
					if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
						tutorialShowStateForUpgradeFanQie = TutorialShowState.WaitTapCloseBtnForPcUpgradeChildMenu;
					}
				}
			}else if(pcUpgradeChildMenuObj.activeSelf
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapCloseBtnForPcUpgradeChildMenu 
			){
				if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToUpgradePc)
					&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapClosePcUpgradeChildMenuBtn)
				){
					if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
						cameraForLockPcTipMenu.SetActive(true);
						
						closePcUpgradeChildMenuBtnObj.GetComponent<tk2dButton>().enabled = true;
						upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
						upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
						
						tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
						tutorialObj.transform.parent = yfPercentPartObj.transform.parent;
						
						closePcUpgradeChildMenuBtnObj.transform.localPosition += new Vector3(0f, 0f, -2f);
						
						tutorialObj.transform.localPosition = new Vector3(upgradePcBtnObj.transform.localPosition.x, upgradePcBtnObj.transform.localPosition.y, yfPercentPartObj.transform.localPosition.z - 6);
						
						Vector3 hitObjModelPos = Vector3.zero;
						Vector3 hitObjBtnsPos = closePcUpgradeChildMenuBtnObj.transform.position + new Vector3(20f, 20f, -2f);
						Camera theCameraForCalModleAndBtnsPos = closePcUpgradeChildMenuBtnObj.GetComponent<tk2dButton>().viewCamera;
						
						tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
						
						tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapClosePcUpgradeChildMenuBtn, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
					}
				}
			}else if(theDragAnchorCamera.gameObject.activeSelf
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapCloseBtnForPcUpgradeMainMenu
			){
				if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapClosePcUpgradeChildMenuBtn)
					&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu)
				){
					if(!tutorialPfb.isShowingTutorial || tutorialObj == null){
						cameraForLockPcTipMenu.SetActive(false);
						
						greyBgObjForPcListMenu.SetActive(true);
						
						closeBtnObj.GetComponent<tk2dButton>().enabled = true;
						upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
						upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
						
						tutorialObj = (GameObject)Instantiate(Resources.Load("tutorialPfb"));
						
						tutorialObj.transform.parent = greyBgObjForPcListMenu.transform;
						
						closeBtnObj.transform.localPosition += new Vector3(0f, 0f, -2f);
						
						tutorialObj.transform.localPosition = new Vector3(0f, 0f, -5);
						
						// The model hit y is taken from the third pc button, so pcArr needs at
						// least three entries for this step.
						Vector3 hitObjModelPos = new Vector3(greyBgObjForPcListMenu.transform.position.x, pcArr[2].GetComponent<pcBtnInPcUpgradeMenu_new>().transform.position.y, -6f);
						Vector3 hitObjBtnsPos = closeBtnObj.transform.position + new Vector3(20f, 20f, -2f);
						Camera theCameraForCalModleAndBtnsPos = closeBtnObj.GetComponent<tk2dButton>().viewCamera;
						
						tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
						
						tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu, theCameraForCalModleAndBtnsPos, hitObjModelPos, hitObjBtnsPos);
					}
				}
			}else{
				// Any step whose conditions no longer hold ends the tutorial here. Update then
				// stops polling, because NoNeedShowTutorial is not in its list.
				tutorialShowStateForUpgradeFanQie = TutorialShowState.NoNeedShowTutorial;
			}
		}
	}
	
	/// <summary>
	/// Acts only when a tutorial is showing and an instance is held. It clears the reference so
	/// that later null checks treat the tutorial as gone.
	/// </summary>
	void CloseTutorial(){
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			tutorialObj.GetComponent<tutorialPfb>().CloseTutorial();
			tutorialObj = null;
		}
	}
	
	/// <summary>
	/// Inside the one-time block the order matters: myTrans must be cached before the visibility
	/// code that follows, and moveEachPageDisX must be known before the page limits are computed.
	/// Every call then hides all popups, shows only the main list, resets the popup flags and
	/// button states, schedules the first refresh and starts drag listening.
	/// </summary>
	public void InitPcUpgradeMenu(){
		isAllowPlayPcVoice = false;
		
		if(!hasInitSign){
			hasInitSign = true;
			isUpdateAllPcPartOk = false;
		
			myTrans = transform;
			
			iapControlObj = null;
			InitIapControlPart();
			InitAndShowBgEffect();
			
			InitEffectForPcLvUpgrade();
			
			// Restores the pc that was selected when the menu was last used.
			seltPcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
			
			tutorialShowStateForUpgradeFanQie = TutorialShowState.HasntShowTutorial;
			
			canShowPcNums = GameDate.PcNums;
			
			showingPageNo = 1;
			
			lineLen_maxPercent = 127;
			lineMinLen = 10;
			lineHeight = 16;
			
			// Colours are read from the scene's text meshes so that later writes can switch each
			// level between them.
			hasUpgradedTextColor = seltPcEachLvSkillInfoSptObjsArr[0].GetComponent<TextMesh>().color;
			waitUpgradeTextColor = seltPcEachLvSkillInfoSptObjsArr[4].GetComponent<TextMesh>().color;
			
			// The spacing is the x gap between the first two pages; for example, pages at x 0 and
			// 768 give 768. With fewer than two pages, 768 is used.
			if(pcListArr != null && pcListArr.Length >= 2){
				moveEachPageDisX = pcListArr[1].transform.position.x - pcListArr[0].transform.position.x;
			}else{
				//	if use the false values, the position of all things will be wrong
				moveEachPageDisX = 768f;
			}
			
			// if may show tutorial for first time upgrade fanQie, see if we have buy tomato, if not, set the value to make the tutorial can show 
			if(GameDate.GetOnePcLv(1) < GameDate.PcMaxLv 
				&& GameDate.GetNextWaitToPassLevelIndex() == 4
				&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu)
				&& tutorialShowStateForUpgradeFanQie == TutorialShowState.HasntShowTutorial
			){
				seltPcEnumType = LevelMapType.Fanqie;
				int thePcType = GameDate.GetOnePcType(seltPcEnumType);
				// The selection is stored as a pc type number, converted from the enum by
				// GetOnePcType.
				GameDate.SetLastStoreSeltPcEnumTypeInPcUpgradeMenu(thePcType);
				
				if(GameDate.GetOnePcCurrYangFen(seltPcEnumType) < GameDate.GetOnePcUpToNextLvNeedYangFen(seltPcEnumType)){
					int equalYF = GameDate.GetOnePcUpToNextLvNeedYangFen(seltPcEnumType) - GameDate.GetOnePcCurrYangFen(seltPcEnumType);
					GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, equalYF);
				}
			}
			
			greyBgObjForPcListMenu.SetActive(false);
			
			InitPcBoneAniArrForUpPart();
			
			// Must run before the page limits below, which read the page layout after the buttons
			// are activated and set up.
			InitPcArrs();
			
			CheckIsShowClientTelSpt();
			
			
			// The limits bound horizontal scrolling. With page 1 at x 0, three pages and a spacing
			// of 768, the left limit is 0 - 2 * 768 = -1536.
			page1RightLimitX = pcListArr[0].transform.position.x;
			pageEndLeftLimitX = page1RightLimitX - (pcListArr.Length - 1) * moveEachPageDisX;
			
			// Puts the page indicator on page 1, since showingPageNo was just set to 1.
			SetCurrDotPos();
			
			InitDrag();
			
		}
		
		// Everything after the one-time block runs on every open, so a reopened menu always starts
		// on the main list with no popup.
		myTrans.gameObject.SetActive(true);
			
		ShowOrHidePcUpgradeMainMenu(true);
		ShowOrHidePowerSkillInfoChildMenu(false);
		ShowOrHidePcUpgradeChildMenu(false);
		
		iapSuccessMenuObjForUpgradePcToTop.SetActive(false);
		buyIapForUpToTopMenuObj.SetActive(false);
		
		topPcLvTipMenuObj.SetActive(false);
		lessYfTipMenuObj.SetActive(false);
		lessGemMenuObj.SetActive(false);
		showingChildMenuState = 0;
		
		isShowingPcLockTipMenu = false;
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
		
		// Both flags are false here, so the buttons are enabled and the lock camera is switched
		// off.
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		//	we must delay to deal with tutorial for pc, because sometimes, GameDate.PlaySound overlay like -1-2--1--2- which will caues to continue to play the low back ground sound 
		Invoke("UpdatePcAndAllowPlayPcVoice", 0.1f);
		
		// Subscribes drag handlers unless they are already subscribed or all pcs fit on one page.
		StartTouch();
	}
	
	private void CheckIsShowClientTelSpt(){
		if(GameDate.IsAllowShowClientTelphoneSpt()){
			clientTelLabelObj.SetActive(true);
		}else{
			clientTelLabelObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Moves the indicator to the dot of the current page while keeping its own z; for example,
	/// showingPageNo 2 uses dotArr[1].
	/// </summary>
	private void SetCurrDotPos(){
		int dotIndex = showingPageNo - 1;
		currDotObj.transform.position = new Vector3(dotArr[dotIndex].transform.position.x, dotArr[dotIndex].transform.position.y, currDotObj.transform.position.z); 
	}
	
	/// <summary>
	/// Runs only inside the one-time init, so the IAP handlers are subscribed once; OnDestroy
	/// removes them.
	/// </summary>
	private void InitIapControlPart(){
		if(GameObject.Find("iapControl") != null){
			iapControlObj = GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent += new iapControl.iapSuccessHandleEvent(BuyIapSuccess); 
			iapControlObj.GetComponent<iapControl>().iapFailEvent += new iapControl.iapFailHandleEvent(BuyIapFail);		
		}else{
			iapControlObj = null;
		}
	}
	
	/// <summary>
	/// Refreshes before setting isAllowPlayPcVoice, so this first refresh schedules no voice. It
	/// then shows the main list again, in case a popup hid it during the delay.
	/// </summary>
	private void UpdatePcAndAllowPlayPcVoice(){
		UpdatePcUpgradeMenu();
		
		isAllowPlayPcVoice = true;
		
		ShowOrHidePcUpgradeMainMenu(true);
	}
	
	/// <summary>
	/// Buttons are enabled only when neither popup flag is set. Only buttons whose objects are
	/// active are touched, and the upgrade and to-top buttons only while the child menu is open.
	/// The lock camera is active exactly when buttons are disabled.
	/// </summary>
	private void SetBtnsStateForLockPcTipMenuIsShow(bool isShowLockPcTipMenu, bool isShowLessMoneyMenuForBuyPcOrShowBuyPcSuccessMenu){
		bool isUnLockPc = GameDate.GetIsOnePcUnlock(seltPcEnumType);
		bool isAllowBtnEnable = ((isShowLockPcTipMenu || isShowLessMoneyMenuForBuyPcOrShowBuyPcSuccessMenu) ? false : true);
		
		if(closeBtnObj.activeSelf){
			closeBtnObj.GetComponent<tk2dButton>().enabled = isAllowBtnEnable;
		}
		
		if(closePcUpgradeChildMenuBtnObj.activeSelf){
			closePcUpgradeChildMenuBtnObj.GetComponent<tk2dButton>().enabled = isAllowBtnEnable;
		}
		
		if(closePowerSkillMenuBtnObj.activeSelf){
			closePowerSkillMenuBtnObj.GetComponent<tk2dButton>().enabled = isAllowBtnEnable;
		}
		
		if(pcUpgradeChildMenuObj.activeSelf){
			upgradePcBtnObj.GetComponent<tk2dButton>().enabled = isAllowBtnEnable;
			upToTopBtnObj.GetComponent<tk2dButton>().enabled = isAllowBtnEnable;
		}
		
		cameraForLockPcTipMenu.SetActive(!isAllowBtnEnable);
		
	}
	
	/// <summary>
	/// One spine per pc, for indexes 0 to PcNums - 1, each placed 90 units above the ready-menu
	/// position GameDate gives for pc type i + 1.
	/// </summary>
	private void InitPcBoneAniArrForUpPart(){
		
		int boneArrLen = GameDate.PcNums;
		selectPcBoneAniObjArr = new GameObject[boneArrLen];
		for(int i=0;i<boneArrLen;i++){
			selectPcBoneAniObjArr[i] = (GameObject)Instantiate(GameDate.GetPcSpineFromLoadSpinePfb(i));
			selectPcBoneAniObjArr[i].transform.parent = pcBoneAniParentObjForUpPart.transform;
			
			Vector3 bonAnilocalPos = new Vector3(0f, 90f, 0f) + GameDate.GetOnePcBoneAniLocalPosInGameReadyMenu(i+1);
			
			selectPcBoneAniObjArr[i].transform.transform.localPosition = bonAnilocalPos;
		}
	}
	
	/// <summary>
	/// Activates each pc button and initialises it with type i + 1. Event subscriptions and spine
	/// creation happen only while the button reports it has not yet been initialised, so a button
	/// is not wired twice.
	/// </summary>
	private void InitPcArrs(){
		pcBoneAniObjArr = new GameObject[GameDate.PcNums];
		
		for(int i=0;i<GameDate.PcNums;i++){
			int thePcType = i + 1;
			
			pcArr[i].SetActive(true);
			
			if(!pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().hasInitSign){
				
				pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().playLockPcSoundEvent += new pcBtnInPcUpgradeMenu_new.playLockPcSoundHandleEvent(PlaySoundOfLockS);
				pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().TapOnePcUpgradeOrSeeBtnEvent += new pcBtnInPcUpgradeMenu_new.TapOnePcUpgradeOrSeeBtnHandleEvent(TapOnePcUpgradeOrSeeBtnDown);
				pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().TapOnePcPowerSkillBtnEvent += new pcBtnInPcUpgradeMenu_new.TapOnePcPowerSkillBtnHandleEvent(TapOnePcPowerSkillInfoBtnDown);
				
				pcBoneAniObjArr[i] = (GameObject)Instantiate(GameDate.GetPcSpineFromLoadSpinePfb(i));
			}
			
			pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().InitPcBtn(thePcType, pcBoneAniObjArr[i]);
		}
		
	}
	
	/// <summary>
	/// During a tutorial, taps are accepted only in the first step (and only while Fanqie is the
	/// stored selection) or after the sequence is over. The popup check below applies only when no
	/// tutorial is showing, while the main-list check always applies, because &amp;&amp; binds
	/// tighter than ||.
	/// </summary>
	private void TapOnePcUpgradeOrSeeBtnDown(){
		
		//	to deal with tutorial  -----
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie != TutorialShowState.WaitTapFanQieUpgradBtnInPcUpgradeMainMenu
				&& tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial
			){
				return;
			}
			
			LevelMapType theLastStorePcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
			if(tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapFanQieUpgradBtnInPcUpgradeMainMenu
				&& theLastStorePcEnumType != LevelMapType.Fanqie
			){
				return;
			}
		}
		
		
		if(!tutorialPfb.isShowingTutorial && IsAnyPopupMenuShowing()
			|| !theDragAnchorCamera.gameObject.activeSelf)
		{
			return;
		}
		
		
		// The handler takes no arguments, so the tapped pc is read from the selection stored in
		// GameDate.
		seltPcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
		
		
		int tapPcType = GameDate.GetOnePcType(seltPcEnumType);
		bool isUnLockPc = GameDate.GetIsOnePcUnlock(seltPcEnumType);
		// An unlocked pc opens its upgrade child menu, with its voice 0.1 s later. In the first
		// tutorial step the button's z shift is undone, the tip is closed and the next step is
		// evaluated at once.
		if(isUnLockPc){
			if(isAllowPlayPcVoice && isUnLockPc){
				Invoke("PlayVoiceForOnePc", 0.1f);
			}
				
			OpenPcUpgradeChildMenu();
			if(tutorialPfb.isShowingTutorial && tutorialObj != null){
				LevelMapType theLastStorePcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
				if(tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapFanQieUpgradBtnInPcUpgradeMainMenu
					&& theLastStorePcEnumType == LevelMapType.Fanqie
				){
					pcArr[0].GetComponent<pcBtnInPcUpgradeMenu_new>().upgradeBtnObj.transform.localPosition += new Vector3(0f, 0f, 2f);
					
					CloseTutorial();
					
					CheckIsShowTutorial();
						
				}
			}
			
		}else{
			if(IsLockPcForAchi()){
				ShowLockPcTipMenuForUncompleteAchievement(tapPcType);
			}else if(IsLockPcForWaitFinishTutorial()){
				ShowLockPcTipMenuForTutorial(tapPcType);
			}else if(IsLockPcForIapOrGem()){
				ShowLockPcTipMenuForIap(tapPcType);
			}
		}
		
	}
	
	/// <summary>
	/// Blocked by any tutorial step before the sequence ends, by popups and by a hidden main list.
	/// The voice plays only for unlocked pcs, but the skill menu opens for locked ones too.
	/// </summary>
	private void TapOnePcPowerSkillInfoBtnDown(){
		if(tutorialPfb.isShowingTutorial 
			&& tutorialObj != null 
			&& tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial
		){
			return;
		}
		
		if(IsAnyPopupMenuShowing() || !theDragAnchorCamera.gameObject.activeSelf){
			return;
		}
		
		seltPcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
		bool isUnLockPc = GameDate.GetIsOnePcUnlock(seltPcEnumType);
		if(isAllowPlayPcVoice && isUnLockPc){
			Invoke("PlayVoiceForOnePc", 0.1f);
		}
		OpenPowerSkillChildMenu();
	}
	
	/// <summary>
	/// Skipped while a tutorial or popup is showing, and then isUpdateAllPcPartOk keeps its
	/// previous value. Otherwise it reloads the selection, schedules the voice if allowed, updates
	/// the highlight and marks the list ready for tutorial polling.
	/// </summary>
	private void UpdatePcUpgradeMenu(){
		if(tutorialPfb.isShowingTutorial){
			return;
		}
		
		if(IsAnyPopupMenuShowing()){
			return;
		}
		
		isUpdateAllPcPartOk = false;
		
		seltPcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
		
		bool isUnLockPc = GameDate.GetIsOnePcUnlock(seltPcEnumType);
		
		if(isAllowPlayPcVoice && isUnLockPc){
			Invoke("PlayVoiceForOnePc", 0.1f);
		}
		
		UpdateAllPcPart();
		isUpdateAllPcPartOk = true;
		
	}
	
	/// <summary>
	/// Uses seltPcEnumType as it is when the Invoke fires, 0.1 s later; pc type 1 plays
	/// pcVoiceArr[0].
	/// </summary>
	private void PlayVoiceForOnePc(){
		int thePcType = GameDate.GetOnePcType(seltPcEnumType) - 1;
		GameDate.PlaySound(audio, pcVoiceArr[thePcType]);
	}
	
	private bool IsLockPcForWaitFinishTutorial(){
		return IsLockPcForWaitFinishTutorialInPcupgradeMenu_new(seltPcEnumType);
	}
	
	/// <summary>
	/// True only for a locked LuoBo pc while the ToTapOkBtnForFinishTutorial tutorial is
	/// unfinished.
	/// </summary>
	public bool IsLockPcForWaitFinishTutorialInPcupgradeMenu_new(LevelMapType thePcEnumType){
		bool isUnlockPc = GameDate.GetIsOnePcUnlock (thePcEnumType);
		
		int thePcType = GameDate.GetOnePcType (thePcEnumType);
		
		if(!isUnlockPc 
			&& GameDate.IsPcLuoBo (thePcType) 
			&& !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial))
		{
				return true;	
		} 
		
		return false;
	}
	
	private bool IsLockPcForAchi(){
		return IsLockPcForAchiInPcupgradeMenu_new(seltPcEnumType);
	}
	
	/// <summary>
	/// True for a locked TuDou, YangCong or WanDou pc; an unlocked pc always gives false.
	/// </summary>
	public bool IsLockPcForAchiInPcupgradeMenu_new(LevelMapType thePcEnumType){
		bool isUnlockPc = GameDate.GetIsOnePcUnlock (thePcEnumType);
		int thePcType = GameDate.GetOnePcType (thePcEnumType);
		
		
		if (  !isUnlockPc) {
			if(	GameDate.IsPcTuDou(thePcType)
				|| GameDate.IsPcYangCong (thePcType) 
				|| GameDate.IsPcWanDou(thePcType))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Combines the IAP reason (locked MoGu) with the gem reason (locked QieZi or LaJiao).
	/// </summary>
	private bool IsLockPcForIapOrGem(){
		
		if(IsLockPcForIapInPcupgradeMenu_new(seltPcEnumType) || IsLockPcForGemBuyInPcUpgradeMenu_new(seltPcEnumType)){
			return true;
		}
		
		return false;
	}
	
	public bool IsLockPcForIapInPcupgradeMenu_new(LevelMapType thePcEnumType){
		bool isUnlockPc = GameDate.GetIsOnePcUnlock (thePcEnumType);
		int thePcType = GameDate.GetOnePcType (thePcEnumType);
		
		if (!isUnlockPc && GameDate.IsPcMoGu (thePcType)) 
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsLockPcForGemBuyInPcUpgradeMenu_new(LevelMapType thePcEnumType){
		
		bool isUnlockPc = GameDate.GetIsOnePcUnlock (thePcEnumType);
		int thePcType = GameDate.GetOnePcType (thePcEnumType);
		
		if (  !isUnlockPc) {
			if(GameDate.IsPcQieZi (thePcType)
				||GameDate.IsPcLaJiao (thePcType))
			{
				return true;
			}
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Marks as chosen the button, if any, whose pc type equals the selection, and marks every
	/// other button as not chosen.
	/// </summary>
	private void UpdateAllPcPart(){	
		int thePcType = GameDate.GetOnePcType(seltPcEnumType);
		
		for(int i=0;i<canShowPcNums;i++){
			bool isSelectThePc = (pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().thePcType == thePcType ? true : false);
			pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().SetPcStateChooseOrNot(isSelectThePc);
		}
		
	}
	
	/// <summary>
	/// Called by the lock tip after a pc is bought, so every button re-reads its lock state.
	/// </summary>
	private void UpdatePcsStateAfterUnlockOneIapPc(){
		for(int i=0;i<canShowPcNums;i++){
			pcArr[i].GetComponent<pcBtnInPcUpgradeMenu_new>().UpdatePcStateLockOrNot();
		}
	}
	
	/// <summary>
	/// Like the other lock-tip openers, it refuses during an unfinished tutorial, over a popup or
	/// while the main list is hidden. It sets the lock flag and disables buttons before showing the
	/// tip, then hides the main list.
	/// </summary>
	private void ShowLockPcTipMenuForTutorial(int tapPcType){
		if(tutorialPfb.isShowingTutorial && tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial){
			return;
		}
		
		if(IsAnyPopupMenuShowing() || !theDragAnchorCamera.gameObject.activeSelf){
			return;
		}
		
		isShowingPcLockTipMenu = true;
		
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowPcLockForTutorialUnCompleteTipMenu(tapPcType);
		
		// The lock tip's events are wired by whichever lock-tip opener runs first; hasInitSelf
		// stops the other two from adding duplicate handlers.
		if(!pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf){
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf = true;
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().InitIapControlPart();
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().playWindowSoundEvent += new pcLockTipMenu.playWindowSoundHandleEvent(PlaySoundOfPopupChildMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().closePopupMenuEvent += new pcLockTipMenu.closePopupMenuHandleEvent(CloseLockPcTipMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().UpdatePcStateAfterUnlockOnePcEvent += new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent(UpdatePcsStateAfterUnlockOneIapPc);
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowLessMoneyMenuEvent += new pcLockTipMenu.ShowLessMoneyMenuHandleEvent(ShowLessMoneyMenuForBuyPc);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent += new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent(CloseLockPcTipMenuButOpenOtherMenuDown);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent += new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent(CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
		}
		
		ShowOrHidePcUpgradeMainMenu(false);
	}
	
	/// <summary>
	/// Same flow as the tutorial lock tip, but shows the achievement variant for tapPcType.
	/// </summary>
	private void ShowLockPcTipMenuForUncompleteAchievement(int tapPcType){
		if(tutorialPfb.isShowingTutorial && tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial){
			return;
		}
		
		if(IsAnyPopupMenuShowing() || !theDragAnchorCamera.gameObject.activeSelf){
			return;
		}
		
		isShowingPcLockTipMenu = true;
		
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowPcLockForAchiUnCompleteTipMenu(tapPcType);
		
		if(!pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf){
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf = true;
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().InitIapControlPart();
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().playWindowSoundEvent += new pcLockTipMenu.playWindowSoundHandleEvent(PlaySoundOfPopupChildMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().closePopupMenuEvent += new pcLockTipMenu.closePopupMenuHandleEvent(CloseLockPcTipMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().UpdatePcStateAfterUnlockOnePcEvent += new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent(UpdatePcsStateAfterUnlockOneIapPc);
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowLessMoneyMenuEvent += new pcLockTipMenu.ShowLessMoneyMenuHandleEvent(ShowLessMoneyMenuForBuyPc);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent += new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent(CloseLockPcTipMenuButOpenOtherMenuDown);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent += new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent(CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
			
		}
		
		ShowOrHidePcUpgradeMainMenu(false);
	}
	
	/// <summary>
	/// Hides the main list under the less-money popup; showingChildMenuState is left unchanged.
	/// </summary>
	private void ShowLessMoneyMenuForBuyPc(){
		ShowOrHidePcUpgradeMainMenu(false);
		
		lessMoneyMenuForBuyPcObj.SetActive(true);
	}
	
	/// <summary>
	/// Clears the buy-menu flag and restores buttons, hides the popup and returns to the main list.
	/// </summary>
	private void CancelBtnPressInLessMenu(){
		
		CloseLessMoneyMenuOrBuyPcSuccessMenuDone();
		
		lessMoneyMenuForBuyPcObj.SetActive(false);
		
		showingChildMenuState = 0;
		ShowOrHidePcUpgradeMainMenu(true);
	}
	
	/// <summary>
	/// Leaves for the shop: every panel is hidden and this menu's root is deactivated before
	/// GoToShopEvent is raised.
	/// </summary>
	private void OkBtnPressInLessMenu(){
		
		CloseLessMoneyMenuOrBuyPcSuccessMenuDone();
		
		lessMoneyMenuForBuyPcObj.SetActive(false);
		
		showingChildMenuState = 0;
		
		ShowOrHidePcUpgradeMainMenu(false);
		ShowOrHidePowerSkillInfoChildMenu(false);
		ShowOrHidePcUpgradeChildMenu(false);
		myTrans.gameObject.SetActive(false);
		
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		GoToShopEvent();
	}
	
	
	
	/// <summary>
	/// Same flow as the other lock-tip openers, showing the IAP variant for tapPcType.
	/// </summary>
	private void ShowLockPcTipMenuForIap(int tapPcType){
		
		if(tutorialPfb.isShowingTutorial && tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial){
			return;
		}
		
		if(IsAnyPopupMenuShowing() || !theDragAnchorCamera.gameObject.activeSelf){
			return;
		}
		
		isShowingPcLockTipMenu = true;
		
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowPcLockForIapTipMenu(tapPcType);
		
		if(!pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf){
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf = true;
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().InitIapControlPart();
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().playWindowSoundEvent += new pcLockTipMenu.playWindowSoundHandleEvent(PlaySoundOfPopupChildMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().closePopupMenuEvent += new pcLockTipMenu.closePopupMenuHandleEvent(CloseLockPcTipMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().UpdatePcStateAfterUnlockOnePcEvent += new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent(UpdatePcsStateAfterUnlockOneIapPc);
			
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowLessMoneyMenuEvent += new pcLockTipMenu.ShowLessMoneyMenuHandleEvent(ShowLessMoneyMenuForBuyPc);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent += new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent(CloseLockPcTipMenuButOpenOtherMenuDown);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu>().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent += new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent(CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
			
		}
		
		ShowOrHidePcUpgradeMainMenu(false);
	}
	
	private void PlaySoundOfPopupChildMenu(){
		playWindowSoundEvent();
	}
	
	/// <summary>
	/// Clears the buy-menu flag, restores buttons for whatever popup state is left, then shows the
	/// main list.
	/// </summary>
	private void CloseLessMoneyMenuOrBuyPcSuccessMenuDone(){
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
		
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		ShowOrHidePcUpgradeMainMenu(true);
	}
	
	/// <summary>
	/// When the lock tip closes to open a buy result, the flags swap so buttons stay disabled and
	/// the lock camera stays on.
	/// </summary>
	private void CloseLockPcTipMenuButOpenOtherMenuDown(){
		
		isShowingPcLockTipMenu = false;
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = true;
		
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		ShowOrHidePcUpgradeMainMenu(false);
	}
	
	/// <summary>
	/// The main list is shown before buttons are restored. SetBtnsStateForLockPcTipMenuIsShow skips
	/// inactive buttons, so the close button must be active again to have its tk2dButton
	/// re-enabled.
	/// </summary>
	private void CloseLockPcTipMenu(){
		isShowingPcLockTipMenu = false;
		ShowOrHidePcUpgradeMainMenu(true);
		
		SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
		
		closeChildMenuEvent();
	}
	
	
	/// <summary>
	/// During a tutorial, only the final main-menu step or a finished sequence lets the menu close.
	/// Drag listening is ended before closePcUpgradeMenuEvent is raised.
	/// </summary>
	public void CloseBtnPress(){
		
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie != TutorialShowState.WaitTapCloseBtnForPcUpgradeMainMenu
				&& tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial
			){
				return;
			}
		}
		
		if(IsAnyPopupMenuShowing()){ 
			return;
		}
		
		EndTouch();
		
		closePcUpgradeMenuEvent();
		
		// Pressing close in the final tutorial step ends the sequence and removes the lock camera,
		// the tip and the grey overlay.
		if(tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapCloseBtnForPcUpgradeMainMenu){
			tutorialShowStateForUpgradeFanQie = TutorialShowState.NoNeedShowTutorial;
			
			cameraForLockPcTipMenu.SetActive(false);
			CloseTutorial();
			
			greyBgObjForPcListMenu.SetActive(false);
		}
		
		ShowOrHidePcUpgradeMainMenu(false);
		ShowOrHidePowerSkillInfoChildMenu(false);
		ShowOrHidePcUpgradeChildMenu(false);
		myTrans.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Swaps the main list for the skill menu, then fills the skill menu for the selected pc type.
	/// </summary>
	private void OpenPowerSkillChildMenu(){
		
		ShowOrHidePcUpgradeMainMenu(false);
		ShowOrHidePowerSkillInfoChildMenu(true);
		
		int theMapType = GameDate.GetOnePcType(seltPcEnumType);
		InitVabsForPowerSkillInfoChildMenu(theMapType);
	}
	
	/// <summary>
	/// Sprites are looked up by the names GameDate returns. Only the selected pc, index type minus
	/// one, keeps its spine; for type 3 that is index 2. A locked pc instead shows the lock and a
	/// grey copy of its shop sprite.
	/// </summary>
	private void InitVabsForPowerSkillInfoChildMenu(int selectPcType){
		string ico_spt = GameDate.GetPcPowerSkillIcoSptInGameForPcListInPcUpgradeMenu(selectPcType);
		seltPcPowerSkillIcoSptObj.GetComponent<tk2dSprite>().spriteId = seltPcPowerSkillIcoSptObj.GetComponent<tk2dSprite>().GetSpriteIdByName(ico_spt);
		
		string powerSkillNameStr = GameDate.GetPcPowerSkillNameSptForPcListInPcUpgradeMenu(selectPcType);
		seltPcPowerSkillNameSptObj.GetComponent<tk2dSprite>().spriteId = seltPcPowerSkillNameSptObj.GetComponent<tk2dSprite>().GetSpriteIdByName(powerSkillNameStr);
		
		string textStr = GameDate.GetPcPowerSkillTextStrForPcListInPcUpgradeMenu(selectPcType);
		GameDate.SetOneTextMesh(seltPcPowerSkillTextObj.GetComponent<TextMesh>(), textStr, 17);
		
		string seltPcNameSpt = GameDate.GetPcNameSptForPcListInPcUpgradeMenu(selectPcType);
		seltPcNameLabelObj.GetComponent<tk2dSprite>().spriteId = seltPcNameLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName(seltPcNameSpt);
		
		string seltPcIco_spt = GameDate.GetPcIcoNameSptInGameForPcListInPcUpgradeMenu(selectPcType);
		seltPcIcoNameSptObjInGame.GetComponent<tk2dSprite>().spriteId = seltPcIcoNameSptObjInGame.GetComponent<tk2dSprite>().GetSpriteIdByName(seltPcIco_spt);
		
		bool isUnlockPc = GameDate.GetIsOnePcUnlock(seltPcEnumType);
		
		int pcNums = GameDate.PcNums;
		for(int i=0;i<pcNums;i++){
			if(i == selectPcType - 1){
				if(!isUnlockPc){
					selectPcBoneAniObjArr[i].SetActive(false);
					
					lockSptObjInUpPart.SetActive(true);
					greySptObjInUpPart.SetActive(true);
					
					string spt = GameDate.GetPcSptInShopAndReady(selectPcType);
					greySptObjInUpPart.GetComponent<tk2dSprite>().spriteId = greySptObjInUpPart.GetComponent<tk2dSprite>().GetSpriteIdByName(spt);
					
				}else{
					selectPcBoneAniObjArr[i].SetActive(true);
					selectPcBoneAniObjArr[i].GetComponent<HeroAnimatorControl>().PlaySkill1();
					
					lockSptObjInUpPart.SetActive(false);	
					greySptObjInUpPart.SetActive(false);
				}
				
			}else{
				selectPcBoneAniObjArr[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Ignored while a popup is showing or the skill menu is already closed; otherwise it returns
	/// to the main list.
	/// </summary>
	private void ClosePowerSkillBtnPress(){
		if(IsAnyPopupMenuShowing() || !powerSkillInfoMenuObj.activeSelf){
			return;
		}
		
		if(!powerSkillInfoMenuObj.activeSelf){
			return;
		}
		
		ShowOrHidePowerSkillInfoChildMenu(false);
		ShowOrHidePcUpgradeMainMenu(true);
	}
	
	
	/// <summary>
	/// Refuses when a popup is up or the main list is hidden, so the child menu opens only from the
	/// main list.
	/// </summary>
	private void OpenPcUpgradeChildMenu(){		
		if(IsAnyPopupMenuShowing() || !theDragAnchorCamera.gameObject.activeSelf){
			//	not allow open other menu when any menu show
			return;
		}
		
		ShowOrHidePcUpgradeMainMenu(false);
		ShowOrHidePcUpgradeChildMenu(true);
		
		InitVabsForPcUpgradeChildMenu();
	}
	
	
	/// <summary>
	/// Rebuilds the child menu from GameDate. Each level label shows a running total of per-level
	/// needs; needs of 10, 20 and 30 give 10, 30 and 60, with maxYf 60. The current level's display
	/// adds the pc's yf to its running total, capped at YangFenMaxLimitNum.
	/// </summary>
	private void InitVabsForPcUpgradeChildMenu(){
		
		int thePcType = GameDate.GetOnePcType(seltPcEnumType);
		
		string ico_spt = GameDate.GetOnePcYfSptName(seltPcEnumType);	
		seltPcIcoObjInPercentPart.GetComponent<tk2dSprite>().spriteId = seltPcIcoObjInPercentPart.GetComponent<tk2dSprite>().GetSpriteIdByName(ico_spt);
		
		seltPcCurrLv = GameDate.GetOnePcLv (thePcType);
		
		upToTopBoneAniObj.SetActive(true);
		
		int lastShowYfNum = 0;
		seltPcCurrYfNumsObj.SetActive(true);
		seltPcCurrYfNumsText.SetActive(true);
		seltPcToNextLvNeedYfNumsText.SetActive(true);
		
		seltPcCurrYfNums = GameDate.GetOnePcCurrYangFen(seltPcEnumType);
		seltPcToNextLvNeedYfNums = GameDate.GetOnePcUpToNextLvNeedYangFen(seltPcEnumType);
		
		float keduNormalizeNum = 1.0f;
		int maxYf = 0;
		if(seltPcEachLvNeedYfNumObjsArr != null && seltPcEachLvNeedYfNumObjsArr.Length > 0){
			for(int i=0;i<seltPcEachLvNeedYfNumObjsArr.Length;i++){
				
				// Levels are 1-based, so entry i describes level i + 1.
				int onLvNeedYfNum = GameDate.GetOnePcOnLvNeedYangFenInPcUpgradeChildMenu(seltPcEnumType, i+1);
				
				int nowYf = onLvNeedYfNum + maxYf;
				seltPcEachLvNeedYfNumObjsArr[i].GetComponent<numsDsp>().SetNumsArr(nowYf);
				
				maxYf += onLvNeedYfNum;
				
				seltPcEachLvObjsArr[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(i+1);
				
				
				string lvInfoTex = GameDate.GetOnePcCurrLvInfoTextInPcUpgradeChildMenu(seltPcEnumType, i+1);
				GameDate.SetOneTextMesh(seltPcEachLvSkillInfoSptObjsArr[i].GetComponent<TextMesh>(), lvInfoTex, 15);
				
				// Levels up to and including the current one use the upgraded colour and show
				// their sign.
				if(i+1 <= seltPcCurrLv){
					//	has upgraded
					seltPcEachLvSkillInfoSptObjsArr[i].GetComponent<TextMesh>().color = hasUpgradedTextColor;
					
					seltPcEachLvHasUpgradedSignObjsArr[i].SetActive(true);
				}else{
					//	wait to upgrade
					seltPcEachLvSkillInfoSptObjsArr[i].GetComponent<TextMesh>().color = waitUpgradeTextColor;
					
					seltPcEachLvHasUpgradedSignObjsArr[i].SetActive(false);
				}
				
				
				//	update the curr yf nums and the num of to next lv need yf 
				if(i+1 == seltPcCurrLv){
					//	the curr lv
					lastShowYfNum = nowYf + seltPcCurrYfNums;
					lastShowYfNum = (lastShowYfNum > GameDate.YangFenMaxLimitNum) ? GameDate.YangFenMaxLimitNum : lastShowYfNum;
					seltPcCurrYfNumsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(lastShowYfNum);
					
					seltPcCurrYfNumsText.GetComponent<TextMesh>().text = GameDate.GetOnePcCurrYfNumsTextStr(lastShowYfNum);
					
					seltPcToNextLvNeedYfNumsText.GetComponent<TextMesh>().text = GameDate.GetOnePcUpToNextLvNeedYfTextStr(seltPcEnumType, seltPcCurrLv);
				}
			}
		}
		//	update each lv's posion of obj we can see the effect at the left of the skill hand pic in this menu
		if(seltPcEachLvKeDuObsArr != null && seltPcEachLvKeDuObsArr.Length > 0){
			// Places each level mark by its running total's share of maxYf. This uses maxYf from
			// the loop above, so that loop must have run with a positive total whenever there are
			// more than two marks.
			int yfNumCounter = 0;
			for(int i=0;i<seltPcEachLvKeDuObsArr.Length;i++){
				int onLvNeedYfNum = GameDate.GetOnePcOnLvNeedYangFenInPcUpgradeChildMenu(seltPcEnumType, i+1);
				int nowYf = onLvNeedYfNum + yfNumCounter;
				yfNumCounter += onLvNeedYfNum;
				
				float lvChangeByYf = 0f;
				// The first mark is pinned to 0 and the last to 1. Middle marks are truncated to
				// thousandths by integer division; for example, 10 of 60 gives 10000 / 60 = 166,
				// that is 0.166.
				if(i == 0){	lvChangeByYf = 0f;	}
				else if(	i + 1 == seltPcEachLvKeDuObsArr.Length){	lvChangeByYf = 1f;	}
				else{	lvChangeByYf = nowYf * 1000 / maxYf * 0.001f;	}
				
				seltPcEachLvKeDuObsArr[i].transform.localPosition =  new Vector3(keDuLv1_posObj.transform.localPosition.x,
											keDuLv1_posObj.transform.localPosition.y + (keDuLvMax_posObj.transform.localPosition.y - keDuLv1_posObj.transform.localPosition.y) * lvChangeByYf,
											keDuLv1_posObj.transform.localPosition.z);
				seltPcEachLvLabelParetnObjsArr[i].transform.localPosition =  new Vector3(lvLabelLv1_posObj.transform.localPosition.x,
											lvLabelLv1_posObj.transform.localPosition.y + (lvLabelLvMax_posObj.transform.localPosition.y - lvLabelLv1_posObj.transform.localPosition.y) * lvChangeByYf,
											lvLabelLv1_posObj.transform.localPosition.z);
				
				// If label 1 ends up less than 25 units above label 0 (for example, 10 above),
				// both mark and label 1 are moved to exactly 25 above entry 0.
				if(i == 1){		//lv_b
					//	if the keDu LV_b's len less than some pix, two ll lv_b will lapped each other, so we need set it to some not lap pos
					if(seltPcEachLvLabelParetnObjsArr[1].transform.localPosition.y - seltPcEachLvLabelParetnObjsArr[0].transform.localPosition.y < 25f){
						seltPcEachLvKeDuObsArr[i].transform.localPosition = seltPcEachLvKeDuObsArr[0].transform.localPosition + new Vector3(0f, 25f, 0f);
						seltPcEachLvLabelParetnObjsArr[i].transform.localPosition = seltPcEachLvLabelParetnObjsArr[0].transform.localPosition + new Vector3(0f, 25f, 0f);
					}
				}
			}
		}
		
		
		
		// At max level, the line is fully shown and the marker sits at the full position, whatever
		// the yf.
		if(seltPcCurrLv == GameDate.PcMaxLv){
			keduNormalizeNum = 1f;
			
			seltPcYfLineObj.SetActive(true);
			seltPcYfLineObj.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 1f, keduNormalizeNum);
			seltPcCurrYfPointObj.transform.localPosition = currYfPointFull_posObj.transform.localPosition;
		}else{
			
			// Same thousandths ratio as the marks; 35 of 60 gives 35000 / 60 = 583, that is 0.583.
			keduNormalizeNum = lastShowYfNum * 1000 / maxYf * 0.001f;
			
			// Level 1 with a zero display puts the marker at the empty position and clips the line
			// to nothing.
			if(lastShowYfNum == 0 && seltPcCurrLv == 1){
				//	if we just upraded a pc  or we has not upgradedyet
				keduNormalizeNum = 0f;
				
				seltPcYfLineObj.SetActive(true);
				seltPcYfLineObj.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 1f, keduNormalizeNum);
				seltPcCurrYfPointObj.transform.localPosition = currYfPoint0_posObj.transform.localPosition;
			}else{
				
				seltPcYfLineObj.SetActive(true);
				seltPcYfLineObj.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 1f, keduNormalizeNum);
				seltPcCurrYfPointObj.transform.localPosition = new Vector3(currYfPoint0_posObj.transform.localPosition.x,
										currYfPoint0_posObj.transform.localPosition.y + (currYfPointFull_posObj.transform.localPosition.y - currYfPoint0_posObj.transform.localPosition.y) * keduNormalizeNum,
										currYfPoint0_posObj.transform.localPosition.z);
			}
			
		}
	}
	
	
	/// <summary>
	/// During a tutorial, only the child-close step or a finished sequence may close. In that step,
	/// the button's z shift is undone, the tip is closed and the main-menu close step is evaluated
	/// at once.
	/// </summary>
	private void ClosePcUpgradeChildBtnPress(){
		
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie != TutorialShowState.WaitTapCloseBtnForPcUpgradeChildMenu
				&& tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial
			){
				return;
			}
		}
		
		if(IsAnyPopupMenuShowing() || !pcUpgradeChildMenuObj.activeSelf){
			//	not allow close the child menu when other any menu show
			return;
		}
		
		if(!pcUpgradeChildMenuObj.activeSelf){
			return;
		}
		
		
		ShowOrHidePcUpgradeChildMenu(false);
		ShowOrHidePcUpgradeMainMenu(true);
		
		
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie == TutorialShowState.WaitTapCloseBtnForPcUpgradeChildMenu){
				closePcUpgradeChildMenuBtnObj.transform.localPosition += new Vector3(0f, 0f, 2f);
				
				CloseTutorial();

				tutorialShowStateForUpgradeFanQie = TutorialShowState.WaitTapCloseBtnForPcUpgradeMainMenu;
				CheckIsShowTutorial();
						
			}
		}
	}
		
	
	
	/// <summary>
	/// Re-reads the level but uses the yf cached by the last InitVabsForPcUpgradeChildMenu. Max
	/// level shows the top tip (state 2), enough yf upgrades, and anything else shows the less-yf
	/// tip.
	/// </summary>
	private void UpgradeBtnPress(){
		
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie != TutorialShowState.ShowingTutorialForWaitTapUpgradeBtnForFanQie
				&& tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial
			){
				return;
			}
		}
		
		if(IsAnyPopupMenuShowing() || !pcUpgradeChildMenuObj.activeSelf){
			return;
		}
		
		int thePcType = GameDate.GetOnePcType(seltPcEnumType);
		seltPcCurrLv = GameDate.GetOnePcLv(thePcType);
		
		if(seltPcCurrLv == GameDate.PcMaxLv){
			ShowOrHidePcUpgradeChildMenu(false);
			showingChildMenuState = 2;
			topPcLvTipMenuObj.SetActive(true);
			
		}else if(seltPcCurrYfNums >= seltPcToNextLvNeedYfNums){
			UpgradePcLv();
		}else{
			ShowLessYfTipMenu();
		}
		
		// In the upgrade tutorial step, the z shifts of the upgrade button and yf part are undone
		// and the success step is evaluated at once.
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie == TutorialShowState.ShowingTutorialForWaitTapUpgradeBtnForFanQie){
				upgradePcBtnObj.transform.localPosition += new Vector3(0f, 0f, 8f);
				yfPercentPartObj.transform.localPosition += new Vector3(0f, 0f, 5f);
				
				CloseTutorial();

				tutorialShowStateForUpgradeFanQie = TutorialShowState.ShowingTutorialForPcUpgradeSuccess;
				CheckIsShowTutorial();
			}
		}
	}
	
	
	/// <summary>
	/// Raises the level by one, records it, subtracts the need from the pc's yf, then redraws. For
	/// example, level 2 with 25 yf and a need of 20 becomes level 3 with 5 yf.
	/// </summary>
	private void UpgradePcLv(){
		
		int thePcType = GameDate.GetOnePcType(seltPcEnumType);
		
		seltPcCurrLv++;
		GameDate.SetOnePcLv(thePcType, seltPcCurrLv);
		
		GameDate.StoreBuriedPointForCollectVegetablesLevelUpPoint(seltPcEnumType, seltPcCurrLv);
		
		GameDate.UpdateOnePcCurrYangFen(seltPcEnumType, seltPcToNextLvNeedYfNums * -1);
		
		ShowEffectForPcLvUpgrade(seltPcCurrLv);
		UpdatePcUpgradeMenu();
		InitVabsForPcUpgradeChildMenu();
	}
	
	/// <summary>
	/// Blocked during every tutorial step. At max level it shows the top tip; otherwise it opens
	/// the buy-to-top popup.
	/// </summary>
	private void UpToTopBtnPress(){
		
		if(tutorialPfb.isShowingTutorial && tutorialObj != null){
			if(tutorialShowStateForUpgradeFanQie != TutorialShowState.NoNeedShowTutorial){
				//	not allow upgrade any pc to top lv during the tutorial
				Debug.Log("not allow upgrade any pc To topLv, return;");
				return;
			}
		}
		
		if(IsAnyPopupMenuShowing() || !pcUpgradeChildMenuObj.activeSelf){
			return;
		}
		
		if(seltPcCurrLv == GameDate.PcMaxLv){
			ShowOrHidePcUpgradeChildMenu(false);
			showingChildMenuState = 2;
			topPcLvTipMenuObj.SetActive(true);
		}else{
			ShowMenuForBuyIapOfUpToTopPcLv();
		}
	}
	
	/// <summary>
	/// Replaces the prefab reference with an instance parented under bgObj, anchors it to the upper
	/// camera and starts every particle system in it. It runs only inside the one-time init.
	/// </summary>
	private void InitAndShowBgEffect(){
		if(bgEffect != null){
			
			bgEffect = (GameObject)Instantiate(bgEffect, Vector3.zero, Quaternion.identity); 
			
			bgEffect.transform.parent = bgObj.transform;
			bgEffect.transform.localPosition = new Vector3(0, 0, -1);
			bgEffect.GetComponent<tk2dCameraAnchor>().AnchorCamera = upPartAnchorCamera;
			
			ParticleSystem[] tfs = bgEffect.GetComponentsInChildren<ParticleSystem> ();
			for (int i=0; i<tfs.Length; i++){
				tfs [i].Play ();
			}
		}
		
	}
	
	/// <summary>
	/// Creates the level-up effect once; it starts under the level-1 label and is moved when a
	/// level is reached.
	/// </summary>
	private void InitEffectForPcLvUpgrade(){
		upgradePcLvEffect = (GameObject)Instantiate(upgradePcLvEffect, Vector3.zero, Quaternion.identity);
		upgradePcLvEffect.transform.parent = seltPcEachLvLabelParetnObjsArr[0].transform;
	}
	
	/// <summary>
	/// Moves the effect to the label of the new level (level 3 uses index 2), plays it, and stops
	/// it 1 s later.
	/// </summary>
	private void ShowEffectForPcLvUpgrade(int pcLvAfterUpgrade){
		int changeArrIndex = pcLvAfterUpgrade - 1;
		
		upgradePcLvEffect.transform.parent = seltPcEachLvLabelParetnObjsArr[changeArrIndex].transform;
		
		upgradePcLvEffect.transform.localPosition = new Vector3(0f, 0f, 0.01f);
		
		ParticleSystem[] tfs = upgradePcLvEffect.GetComponentsInChildren<ParticleSystem> ();
		for (int i=0; i<tfs.Length; i++){
			tfs [i].Play ();
		}
		
		Invoke("StopEffectForPcLvUpgrade", 1.0f);
	}
	
	private void StopEffectForPcLvUpgrade(){
		ParticleSystem[] tfs = upgradePcLvEffect.GetComponentsInChildren<ParticleSystem> ();
		for (int i=0; i<tfs.Length; i++) {
			tfs [i].Stop ();
		}
	}
	
	/// <summary>
	/// Reacts only to the to-top product, closing the buy popup so the child menu shows again.
	/// </summary>
	private void BuyIapFail(){
		
		if(iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.UpToTopPcLv){
			return;
		}
		
		CloseBtnPressInUpToTopM();
		
	}
	
	/// <summary>
	/// Reacts only to the to-top product while iapControl reports a reward is pending. It closes
	/// the buy popup first, then grants the upgrade.
	/// </summary>
	private void BuyIapSuccess(){			
		
		if(iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.UpToTopPcLv){
			return;
		}
		
		if(!iapControl.isWaittingAddIapReward){
			return;
		}
		
		CloseBtnPressInUpToTopM();
		
		BuyIapSuccessForUpgradeToTop();
	}
	
	/// <summary>
	/// Sets the pc straight to max level and records analytics, then refreshes the list and child
	/// menu before showing the success popup.
	/// </summary>
	private void BuyIapSuccessForUpgradeToTop(){
		
		int thePcType = GameDate.GetOnePcType(seltPcEnumType);
		
		seltPcCurrLv = GameDate.PcMaxLv;
		GameDate.SetOnePcLv(thePcType, seltPcCurrLv);
		
		GameDate.StoreBuriedPointForCollectVegetablesLevelUpPoint(seltPcEnumType, seltPcCurrLv);
		
		BuriedPoint.CollectPriceItemPoint(4);
		
		BuriedPoint.CollectFirstPriceItemPoint(4);
		
		
		int theLastNoPassLevelIndex = GameDate.GetNextWaitToPassLevelIndex();
		BuriedPoint.CollectIapGameStagePoint(theLastNoPassLevelIndex);
		
		BuriedPoint.CollectFirstIapGameStagePoint(theLastNoPassLevelIndex);
		
		UpdatePcUpgradeMenu();
		InitVabsForPcUpgradeChildMenu();

		ShowMenuForBuyIapSuccessOfUpgradePcToTop();
	}
	
	
	/// <summary>
	/// showingChildMenuState 1 marks the IAP success popup; CloseBtnPressInIapSuccessMenu clears
	/// it.
	/// </summary>
	private void ShowMenuForBuyIapSuccessOfUpgradePcToTop(){
		ShowOrHidePcUpgradeChildMenu(false);
		showingChildMenuState = 1;
		iapSuccessMenuObjForUpgradePcToTop.SetActive(true);
	}
	
	
	/// <summary>
	/// The gem cost comes from GameDate, based on the pc, its cached yf and the yf it needs.
	/// </summary>
	private void ShowLessYfTipMenu(){
		
		ShowOrHidePcUpgradeChildMenu(false);
		
		needGemNumsForLessYf = GameDate.GetNeedGemNumForLessPcYfToUpgradePc(seltPcEnumType, seltPcCurrYfNums, seltPcToNextLvNeedYfNums);
		
		showingChildMenuState = 3;
		lessYfTipMenuObj.SetActive(true);
		
		needGemNumObjInLessYfTipMenu.GetComponent<numsDsp>().SetNumsArrFromHighToLow(needGemNumsForLessYf);
	}
	
	
	public void CloseBtnPressInTopPcLvTipMenu(){
		showingChildMenuState = 0;
		topPcLvTipMenuObj.SetActive(false);
		ShowOrHidePcUpgradeChildMenu(true);
	}
	
	/// <summary>
	/// Returns to the child menu and replays the level-up effect at the current level, which after
	/// a to-top purchase is the max level.
	/// </summary>
	public void CloseBtnPressInIapSuccessMenu(){
		
		showingChildMenuState = 0;
		iapSuccessMenuObjForUpgradePcToTop.SetActive(false);
		
		ShowOrHidePcUpgradeChildMenu(true);
		
		ShowEffectForPcLvUpgrade(seltPcCurrLv);
	}
	
	private void SetPcListPos(bool isShowChildMenu){}
	
	private void PlaySoundOfBuyS(){
		GameDate.PlaySound(audio,buyS);
	}
	private void PlaySoundOfLockS(){
		GameDate.PlaySound(audio,lockS);
	}
	
	/// <summary>
	/// showingChildMenuState 5 marks the buy-to-top popup; the price sprite is chosen by name from
	/// GameDate.
	/// </summary>
	private void ShowMenuForBuyIapOfUpToTopPcLv(){
		
		ShowOrHidePcUpgradeChildMenu(false);
		showingChildMenuState = 5;
		buyIapForUpToTopMenuObj.SetActive(true);
		
		string pcNamePriceSptName = GameDate.GetPcUpToTopPriceSptName();
		pcUpToTopPriceObj.GetComponent<tk2dSprite>().spriteId = pcUpToTopPriceObj.GetComponent<tk2dSprite>().GetSpriteIdByName(pcNamePriceSptName);
	}
	
	
	
	/// <summary>
	/// Starts the purchase; the result arrives later through BuyIapSuccess or BuyIapFail.
	/// </summary>
	private void OkBtnPressInUpToTopM(){
		iapControlObj.GetComponent<iapControl>().BuyIap(iapControl.IapProductNo.UpToTopPcLv);
	}
	
	private void CloseBtnPressInUpToTopM(){
		showingChildMenuState = 0;
		buyIapForUpToTopMenuObj.SetActive(false);
		ShowOrHidePcUpgradeChildMenu(true);
	}
	
	/// <summary>
	/// With enough gems the cost is deducted (50 held, 30 needed leaves 20), the tip closes back to
	/// the child menu and the level is raised. With too few gems, the less-gem popup replaces the
	/// tip.
	/// </summary>
	private void OkBtnPressInLessYfTipMenu(){
		
		int theGemNum = (int)GameDate.GetTotalGemNum();
		
		if(theGemNum >= needGemNumsForLessYf){
			PlaySoundOfBuyS();
			theGemNum -= needGemNumsForLessYf;
			
			GameDate.SetTotalGemNum(theGemNum);
			
			updateTotalGemsEvent();
			
			CloseBtnPressInLessYfTipMenu();
			
			UpgradePcLv();
		}else{
			showingChildMenuState = 4;
			lessGemMenuObj.SetActive(true);
			lessYfTipMenuObj.SetActive(false);
		}
	}
	
	private void UpdateTotalGemLabelInBigSelectScene(){
		updateTotalGemsEvent();
	}
	
	/// <summary>
	/// Clears the popup state and brings the child menu back.
	/// </summary>
	public void CloseBtnPressInLessYfTipMenu(){
		showingChildMenuState = 0;
		lessYfTipMenuObj.SetActive(false);
		ShowOrHidePcUpgradeChildMenu(true);
	}
	
	/// <summary>
	/// Raises GoToShopEvent first, then closes the popup, hides every panel and deactivates this
	/// menu's root.
	/// </summary>
	private void GotoShopBtnPressInLessGemMenu(){
		
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		GoToShopEvent();
		
		CloseBtnPressInLessGemMenu();
		
		ShowOrHidePcUpgradeMainMenu(false);
		ShowOrHidePowerSkillInfoChildMenu(false);
		ShowOrHidePcUpgradeChildMenu(false);
		
		myTrans.gameObject.SetActive(false);
	}
	
	public void CloseBtnPressInLessGemMenu(){
		showingChildMenuState = 0;
		lessGemMenuObj.SetActive(false);
		ShowOrHidePcUpgradeChildMenu(true);
	}
	
	
	/// <summary>
	/// Main-list visibility is the drag camera's active state; many handlers test that state to
	/// decide whether the main list is showing. The main close button follows it.
	/// </summary>
	private void ShowOrHidePcUpgradeMainMenu(bool isShow){
		if(isShow){
			if(!theDragAnchorCamera.gameObject.activeSelf){
				theDragAnchorCamera.gameObject.SetActive(true);
			}
		}else{
			if(theDragAnchorCamera.gameObject.activeSelf){
				theDragAnchorCamera.gameObject.SetActive(false);
			}
		}
		
		closeBtnObj.SetActive(isShow);
	}
	
	/// <summary>
	/// The skill menu's close button is shown or hidden together with the skill menu.
	/// </summary>
	private void ShowOrHidePowerSkillInfoChildMenu(bool isShow){
		if(isShow){
			if(!powerSkillInfoMenuObj.activeSelf){
				powerSkillInfoMenuObj.SetActive(true);
			}
		}else{
			if(powerSkillInfoMenuObj.activeSelf){
				powerSkillInfoMenuObj.SetActive(false);
			}
		}
		
		closePowerSkillMenuBtnObj.SetActive(isShow);
	}
	
	/// <summary>
	/// The child menu's close button is shown or hidden together with the child menu.
	/// </summary>
	private void ShowOrHidePcUpgradeChildMenu(bool isShow){
		if(isShow){
			if(!pcUpgradeChildMenuObj.activeSelf){
				pcUpgradeChildMenuObj.SetActive(true);
			}
		}else{
			if(pcUpgradeChildMenuObj.activeSelf){
				pcUpgradeChildMenuObj.SetActive(false);
			}
		}
		
		closePcUpgradeChildMenuBtnObj.SetActive(isShow);
	}
	
	
	//	------------------drag -----------------
	public Camera theDragAnchorCamera;
	/// <summary>
	/// Anchors the background effect and supplies the camera for most child-menu tutorial hit
	/// positions.
	/// </summary>
	public Camera upPartAnchorCamera;
	
	/// <summary>
	/// World position of the previous drag event; OnDragging moves the list by the x change since
	/// this point.
	/// </summary>
	private Vector3 hitPoint;
	
	/// <summary>
	/// Where and when the drag began; IsTouchBtnsRect uses these to tell a tap from a drag.
	/// </summary>
	private Vector3 touchDownPos;
	private float touchDownTime;
	
	/// <summary>
	/// Seconds to wait before the page snap check; it grows by 0.3 for each tween started in
	/// GetiTweenMove.
	/// </summary>
	float 	resetPosWaitTime = 0.0f;
	/// <summary>
	/// These counters keep subscription balanced. StartTouch subscribes only when it is not ahead
	/// of EndTouch, and EndTouch unsubscribes only when StartTouch is ahead; for example, two
	/// StartTouch calls give 1 and 0, not 2 and 0.
	/// </summary>
	private int startTouch_num = 0;
	private int endTouch_num = 0;
	
	private int showingPageNo = 1;
	
	private float moveEachPageDisX;
	
	private float page1RightLimitX;
	private float pageEndLeftLimitX;
	
	/// <summary>
	/// Direction of the last moving drag event; used when the release point equals the last drag
	/// point.
	/// </summary>
	bool isLastDragingToLeft = false;
	
	private Transform myTrans;
	
	/// <summary>
	/// Re-opens taps in case a drag was left unfinished.
	/// </summary>
	void InitDrag(){
		isAllowTapBtnInPcUpgradeMenu = true;
	}
	
	/// <summary>
	/// Skipped when already subscribed, or when all pcs fit on one page (6 or fewer).
	/// </summary>
	public void StartTouch(){
		if(startTouch_num > endTouch_num || canShowPcNums <= maxPcNumEachPage){
			return;
		}
		
		startTouch_num++;
		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}
	
	/// <summary>
	/// Skipped when not subscribed, or when all pcs fit on one page, which matches the StartTouch
	/// condition.
	/// </summary>
	public void EndTouch(){
		if(endTouch_num >= startTouch_num || canShowPcNums <= maxPcNumEachPage){
			return;
		}
		
		endTouch_num++;
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}
	
	/// <summary>
	/// Ignored while unsubscribed, over a popup or child-menu popup, or during a tutorial. It
	/// blocks taps and records the start point and time.
	/// </summary>
	void OnDraggingStart (DragInfo dragInfo){
		//	when the left menu is discussapear ,not allow to drag
		if(endTouch_num >= startTouch_num || showingChildMenuState != 0
			|| IsAnyPopupMenuShowing() || tutorialPfb.isShowingTutorial)
		{
			return;
		}
		
		isAllowTapBtnInPcUpgradeMenu = false;
		isLastDragingToLeft = false;
		
		hitPoint = theDragAnchorCamera.ScreenToWorldPoint(dragInfo.pos);
		touchDownPos = hitPoint;
		touchDownTime = Time.time;
		
		resetPosWaitTime = 0.0f;
	}
	
	/// <summary>
	/// Moves the list by each event's x change; with a last point of 100 and a current point of 80,
	/// the list moves -20 and the direction is recorded as left.
	/// </summary>
	void OnDragging(DragInfo dragInfo){
		if(endTouch_num >= startTouch_num || showingChildMenuState != 0
			|| IsAnyPopupMenuShowing() || tutorialPfb.isShowingTutorial
		){
			return;
		}
		
		Vector3 currPnt = theDragAnchorCamera.ScreenToWorldPoint(dragInfo.pos);
		
		if(currPnt.x < hitPoint.x){		//show the nortmal pos to left --> show the right pos	
			illsMoveDirX(currPnt.x - hitPoint.x);
			isLastDragingToLeft = true;
		}else if(currPnt.x > hitPoint.x){
			illsMoveDirX(currPnt.x - hitPoint.x);
			isLastDragingToLeft = false;
		}
		
		hitPoint = currPnt;
	}
	
	/// <summary>
	/// A release left of the last point goes to the next page (1), and one to the right goes to the
	/// previous page (2); an equal point uses the last direction. A release that counts as a tap on
	/// a pc button skips the page change.
	/// </summary>
	void OnDraggingEnd (DragInfo dragInfo){
		if(showingChildMenuState != 0
			|| IsAnyPopupMenuShowing() || tutorialPfb.isShowingTutorial)
		{
			return;
		}
		Vector3 currPnt = theDragAnchorCamera.ScreenToWorldPoint(dragInfo.pos);
		
		if(currPnt.x < hitPoint.x){
			//will go here there is a huge change position which will show the right page 
			if(IsTouchBtnsRect(currPnt)){
				isAllowTapBtnInPcUpgradeMenu = true;
				return;
			}
			GetiTweenMove(1);
		}else if(currPnt.x > hitPoint.x){
			if(IsTouchBtnsRect(currPnt)){
				isAllowTapBtnInPcUpgradeMenu = true;
				return;
			}
			
			GetiTweenMove(2);
		}else{
			//	the finger just slip , show the pager before release the finger's page
			if(isLastDragingToLeft){
				if(IsTouchBtnsRect(currPnt)){
					isAllowTapBtnInPcUpgradeMenu = true;
					return;
				}
				
				GetiTweenMove(1);
			}else{
				if(IsTouchBtnsRect(currPnt)){
					isAllowTapBtnInPcUpgradeMenu = true;
					return;
				}
				
				GetiTweenMove(2);
			}
		}
		
		isAllowTapBtnInPcUpgradeMenu = true;
		
		// The snap check waits until any started tweens finish.
		Invoke("CheckAndShowLeftRightArrow", resetPosWaitTime);
	}
	
	/// <summary>
	/// Applies the drag step only if the result stays within 20 units beyond either page limit.
	/// </summary>
	void illsMoveDirX(float dragDisX){
		
		if(IsOutOfDragRange(dragDisX)){
			return;
		}
		
		theMoveTrans.position = new Vector3(theMoveTrans.position.x + dragDisX,theMoveTrans.position.y, theMoveTrans.position.z);
	}
	
	/// <summary>
	/// Starts a 0.3 s relative tween unless the end point is out of range, and adds 0.3 to the snap
	/// wait.
	/// </summary>
	bool illiTweenMove(float moveDisX){
		if(IsOutOfDragRange(moveDisX)){
			return false;
		}
		
		resetPosWaitTime += 0.3f;
		
		iTween.MoveBy(theMoveTrans.gameObject, iTween.Hash("x", moveDisX, 
														"easetype", "easeOutQuad", "time", 0.3f));
		return true;
	}
	
	/// <summary>
	/// Target for direction 1 is page1RightLimitX - showingPageNo * spacing, and for direction 2 it
	/// is page1RightLimitX - (showingPageNo - 2) * spacing. With limit 0, spacing 768 and page 2,
	/// these give -1536 and 0. Past the first or last page the move is out of range, no tween
	/// starts and the list snaps back at once.
	/// </summary>
	void GetiTweenMove(int moveDir){
		
		if(IsOutOfDragRange(moveDir)){
			return;
		}
		
		float dragDisX = 0f;
		float showNowAfterTweenPosX = 0f;
		if(moveDir == 1){
			float tempPageX1 = page1RightLimitX - (showingPageNo) * moveEachPageDisX;
			//	drag the pc list to left to right way
			dragDisX = tempPageX1 - theMoveTrans.position.x;
			
			showNowAfterTweenPosX = tempPageX1;
		}else{
			float tempPageX1 = page1RightLimitX - (showingPageNo - 2) * moveEachPageDisX;
			dragDisX = tempPageX1 - theMoveTrans.position.x;
			
			showNowAfterTweenPosX = tempPageX1;
		}
		
		
		
		// When the relative tween starts, an absolute MoveTo to the same target runs too, and the
		// wait grows to 0.6 s in total.
		if(illiTweenMove(dragDisX)){
			resetPosWaitTime += 0.3f;
			
			iTween.MoveTo(theMoveTrans.gameObject, iTween.Hash("x", showNowAfterTweenPosX,
												"easetype", "linear", "time", 0.3f));
		}
	}
	
	/// <summary>
	/// Allows a 20-unit overshoot; with page 1 at x 0 and a left limit of -1536, the resulting x
	/// must stay within -1556 to 20.
	/// </summary>
	bool IsOutOfDragRange(float moveDisX){
		if(theMoveTrans.position.x + moveDisX > page1RightLimitX + 20f
			|| theMoveTrans.position.x + moveDisX < pageEndLeftLimitX - 20f)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Treats the release as a tap when it lands inside a 164 by 165 box centred on a pc button,
	/// within 0.6 s and 20 units in x and y of the touch-down point. A button at (100, 200) covers
	/// x 18 to 182 and y 117.5 to 282.5.
	/// </summary>
	bool IsTouchBtnsRect(Vector3 currPnt){
		
		bool isMoveWater = false;
		for(int i=0;i<canShowPcNums;i++){
			float btnWidth = 164f;
			float btnHeight = 165f;
			
			float btnLeftX = pcArr[i].transform.position.x - btnWidth * 0.5f;
			float btnUpY = pcArr[i].transform.position.y + btnHeight * 0.5f;
			
			if(currPnt.x >= btnLeftX && currPnt.x <= (btnLeftX + btnWidth) 
				&& currPnt.y >= (btnUpY - btnHeight) && currPnt.y <= btnUpY)
			{
				if(Time.time - touchDownTime <= 0.6f 
					&& Mathf.Abs(currPnt.x - touchDownPos.x) <= 20 
					&& Mathf.Abs(currPnt.y - touchDownPos.y) <= 20)
				{
					isMoveWater = true;
					
					isAllowTapBtnInPcUpgradeMenu = true;
					break;
				}else{
					isAllowTapBtnInPcUpgradeMenu = false;
				}
			}
		}
		return isMoveWater;
	}
	
	void allowTapBtnAgain(){
		isAllowTapBtnInPcUpgradeMenu = true;
	}
	
	/// <summary>
	/// Recomputes the page from where the list ended up, moves the dot and snaps the list exactly
	/// onto that page.
	/// </summary>
	void CheckAndShowLeftRightArrow(){
		CheckCurrPageAfterDrag();
		
		if(showingPageNo == 1){
			SetCurrDotPos();
		}else{
			SetCurrDotPos();
		}
		ResetPcListPos();
	}
	
	//	update the pc page's color (DisableToEnable) and the pos of list
	private void CheckCurrPageAfterDrag(){
		if(pcArr[0].transform.position.x > 0f){
			showingPageNo = 1;
		}else{
			float temp = Mathf.Abs(page1RightLimitX - pcArr[0].transform.position.x);
			showingPageNo = (int)temp / (int)moveEachPageDisX +	1;
		}
	}
	
	/// <summary>
	/// Snaps to the page's x; with page 1 at x 0 and a spacing of 768, page 3 is at -1536.
	/// </summary>
	void ResetPcListPos(){
		float tempPageXPos = page1RightLimitX - (showingPageNo - 1) * moveEachPageDisX;
		theMoveTrans.position = new Vector3(tempPageXPos, theMoveTrans.position.y, theMoveTrans.position.z);
	}
}
