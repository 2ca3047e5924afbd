/*
 * Drives a menu where the player picks one of GameDate.PcNums pc entries, sees its Yf progress
 * bar, level texts and skill info, and raises its level with Yf, with gems or with an in-app
 * purchase. InitPcUpgradeMenu does the setup once. After that, choices from pcBtnInPcUpgradeMenu,
 * level changes and purchases all end in UpdatePcUpgradeMenu, which rereads the selection from
 * GameDate and redraws. Popups are tracked two ways: showingChildMenuState covers this menu's own
 * child popups, and two static flags cover the pcLockTipMenu flow;
 * SetBtnsStateForLockPcTipMenuIsShow and SetPcListPos set the buttons and the list position to
 * match. Update steps a tutorial state machine once per frame, and horizontal drags from
 * IT_Gesture move the pc list one whole page at a time.
 */
using UnityEngine;

public class pcUpgradeMenu : MonoBehaviour
{
    public GameObject currDotObj;
    /// <summary>
    /// Page indicator positions, one per page; the index is showingPageNo - 1, and currDotObj is
    /// moved onto the entry for the current page.
    /// </summary>
    public GameObject[] dotArr;
    public GameObject pcLockTipMenuObj;
    public GameObject lessMoneyMenuForBuyPcObj;
    public GameObject pcBoneAniParentObjForUpPart;
    public GameObject iapSuccessMenuObjForUpgradePcToTop;
    public GameObject buyIapForUpToTopMenuObj;
    public GameObject clientTelLabelObj;
    public GameObject topPcLvTipMenuObj;
    public GameObject lessYfTipMenuObj;
    public GameObject needGemNumObjInLessYfTipMenu;
    public GameObject lessGemMenuObj;
    /// <summary>
    /// Page containers of the scrolled list. The x distance between the first two gives the page
    /// width, and the first one's x becomes the page 1 limit, so at least one entry is required and
    /// two are needed for a measured width.
    /// </summary>
    public GameObject[] pcListArr;
    /// <summary>
    /// One button per pc, indexed by pc type minus one; each must carry pcBtnInPcUpgradeMenu, and
    /// the first GameDate.PcNums entries are read.
    /// </summary>
    public GameObject[] pcArr;
    public GameObject closeBtnObj;
    public GameObject upgradePcBtnObj;
    public GameObject upToTopBtnObj;
    public GameObject upToTopBoneAniObj;
    public GameObject lockSptObjInUpPart;
    /// <summary>
    /// Active while a lock flow popup is open or a tutorial step is shown; its tk2dCamera supplies
    /// the camera passed to each tutorial dialog.
    /// </summary>
    public GameObject cameraForLockPcTipMenu;
    /// <summary>
    /// Spine instances handed to the pc buttons by InitPcArrs, separate from the large spines in
    /// selectPcBoneAniObjArr.
    /// </summary>
    private GameObject[] pcBoneAniObjArr;
    /// <summary>
    /// Moved in x by drags and page snaps, and in y by SetPcListPos when a child popup opens or
    /// closes.
    /// </summary>
    public Transform theMoveTrans;
    /// <summary>
    /// One large spine per pc for the upper part; only the selected pc's entry is kept active.
    /// </summary>
    private GameObject[] selectPcBoneAniObjArr;
    private GameObject[] pcSkillBoneAniObjArr;
    public GameObject seltPcNameLabelObj;
    public GameObject seltPcIcoObjInPercentPart;
    public GameObject seltPcCurrYfNumsObj;
    public GameObject seltPcToNextLvNeedYfNumsObj;
    public GameObject seltPcSplashObj;
    public GameObject seltPcYfLineObj;
    public GameObject seltPcSkillInfoSptObj;
    public GameObject seltPcUpInfoTextObj;
    public GameObject seltPcCurrLvTextObj;
    public GameObject seltPcUpgradeLabelObj;
    /// <summary>
    /// Indexed by pc type minus one in PlayVoiceForOnePc.
    /// </summary>
    public AudioClip[] pcVoiceArr;
    public AudioClip buyS;
    public AudioClip lockS;
    /// <summary>
    /// Each of these events is raised by a direct Invoke without a null check, so a listener must
    /// be attached before the matching action runs.
    /// </summary>
    public delegate void closePcUpgradeMenuHandleEvent();
    public event closePcUpgradeMenuHandleEvent closePcUpgradeMenuEvent;
    public delegate void closeChildMenuHandleEvent();
    public event closeChildMenuHandleEvent closeChildMenuEvent;
    public delegate void updateTotalGemsHandleEvent();
    public event updateTotalGemsHandleEvent updateTotalGemsEvent;
    public delegate void GoToShopHandleEvent();
    public event GoToShopHandleEvent GoToShopEvent;
    public delegate void playWindowSoundHandleEvent();
    public event playWindowSoundHandleEvent playWindowSoundEvent;
    private GameObject iapControlObj;
    /// <summary>
    /// Set by the first InitPcUpgradeMenu call; later calls skip the one-time setup and only reset
    /// popup state.
    /// </summary>
    private bool hasInitSign = false;
    /// <summary>
    /// False while the menu opens so the first redraw plays no voice; UpdatePcAndAllowPlayPcVoice
    /// turns it on after that redraw.
    /// </summary>
    private bool isAllowPlayPcVoice;
    /// <summary>
    /// Static, so one value is shared by every instance; a drag start clears it, and a recognised
    /// tap or the start of a page snap sets it again.
    /// </summary>
    public static bool isAllowTapBtnInPcUpgradeMenu = true;
    /// <summary>
    /// Static popup flags for the pcLockTipMenu flow; while either is true, the close and upgrade
    /// buttons are disabled, drags are ignored and UpdatePcUpgradeMenu does not redraw.
    /// </summary>
    public static bool isShowingPcLockTipMenu = false;
    public static bool isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
    /// <summary>
    /// True only after a full redraw finishes; Update waits for it before running the tutorial
    /// check, and it stays false when a redraw stops early because a lock flow popup is open.
    /// </summary>
    private bool isUpdateAllPcPartOk = false;
    /// <summary>
    /// Reloaded from GameDate at each redraw, so the stored choice in GameDate decides what this
    /// field holds.
    /// </summary>
    private LevelMapType seltPcEnumType;
    /// <summary>
    /// Up to this many pcs fit on one page; when there are no more pcs than this, StartTouch and
    /// EndTouch do nothing and the list cannot be dragged.
    /// </summary>
    private int maxPcNumEachPage = 6;
    private int canShowPcNums;
    /// <summary>
    /// Progress bar geometry set in InitPcUpgradeMenu: the width at 100 percent, the shortest width
    /// drawn, and the fixed height.
    /// </summary>
    private int lineLen_maxPercent;
    private float lineMinLen;
    private float lineHeight;
    public int showingChildMenuState = 0; // 0 is not show; 1 is show upgrade success menu; 2 is show Top lv tip menu; 3 is show yf not enough tip menu;
                                            // 4 is show gem not enough tip menu 5 is show iap buy menu for up to top pc lv.
    private float moveEachPageDisX;
    /// <summary>
    /// Rightmost and leftmost x that theMoveTrans may settle at, and drags may pass each by up to
    /// 20 units. Example: page 1 at x 0, width 768 and three containers give a left limit of -1536.
    /// </summary>
    private float page1RightLimitX;
    private float pageEndLeftLimitX;
    /// <summary>
    /// Converts drag screen positions to world space, so drag distances, button boxes and page
    /// limits are all compared in world units.
    /// </summary>
    public Camera theDragAnchorCamera;
    public Camera upPartAnchorCamera;
    /// <summary>
    /// Last drag position in the world space of theDragAnchorCamera; each OnDragging step moves the
    /// list by the x difference from it, then replaces it.
    /// </summary>
    private Vector3 hitPoint;
    // for tap check
    private Vector3 touchDownPos;
    /// <summary>
    /// Time the drag started; IsTouchBtnsRect treats a release within 0.6 seconds and 20 units of
    /// touchDownPos as a tap.
    /// </summary>
    private float touchDownTime;
    // for move drag pos to show arrow
    private float resetPosWaitTime;
    // for start/end touch check
    private int startTouch_num = 0;
    /// <summary>
    /// The gesture handlers are attached only while startTouch_num exceeds endTouch_num; the pair
    /// stops StartTouch and EndTouch from adding or removing the handlers twice in a row.
    /// </summary>
    private int endTouch_num = 0;
    // for drag helpPage to show arrow
    private int showingPageNo;
    /// <summary>
    /// Direction of the last drag step that moved, used when the release point equals the last hit
    /// point.
    /// </summary>
    private bool isLastDragingToLeft;
    /// <summary>
    /// Cached transform set on first init; the menu shows and hides by activating this GameObject.
    /// </summary>
    private Transform myTrans;


    /// <summary>
    /// Level and Yf amounts of the selected pc cached by the last UpdateSeltPcInfoPart; the
    /// upgrade, up-to-top and less Yf handlers compare against these instead of rereading the Yf
    /// amounts.
    /// </summary>
    private int seltPcCurrLv;
    private int seltPcCurrYfNums;
    private int seltPcToNextLvNeedYfNums;
    /// <summary>
    /// Gem price worked out when the less Yf popup opens, charged if the player confirms it.
    /// </summary>
    private int needGemNumsForLessYf;

    /// <summary>
    /// Latest tutorialPfb instance; CloseTutorial asks it to close and then sets this to null.
    /// </summary>
    private GameObject tutorialObj;
    private int tutorialShowStateForUpgradeFanQie = 0; // -1 is wait to show YfEnoughTipInPcUpgradeMenu tutorial.
                                                        // 0 is showed -1 menu, wait to show ToTapFanQieUpgradeBtnInPcUpgradeChildMenu menu.
                                                        // 1 is showing ToTapFanQieUpgradeBtnInPcUpgradeChildMenu menu, wait to tap upgradePcBtn.
                                                        // 2 is tapped upgradePcBtn, show ShowTipForFanQieUpgradeSuccess menu.
                                                        // 3 is show ShowTipForHowToUpgradePc menu.
                                                        // 4 is show ToTapCloseBtnInPcUpgradeMenu menu.
                                                        // 5 is tutorial finished.

    private void OnDestroy()
    {
        // IT_Gesture events are static, so the drag handlers stay attached after this object is
        // gone unless they are removed here; EndTouch removes them only if they are attached.
        EndTouch();
        // The iap listeners added in InitIapControlPart are removed from the same iapControl
        // object if it still exists.
        if (GameObject.Find("iapControl") != null)
        {
            iapControlObj = GameObject.Find("iapControl");
            iapControlObj.GetComponent<iapControl>().iapSuccessEvent -= new iapControl.iapSuccessHandleEvent(BuyIapSuccess);
            iapControlObj.GetComponent<iapControl>().iapFailEvent -= new iapControl.iapFailHandleEvent(BuyIapFail);
        }
    }

    void Start()
    {
        // Closing the menu or leaving for the shop switches this camera off, and
        // UpdatePcAndAllowPlayPcVoice switches it back on.
        theDragAnchorCamera.gameObject.SetActive(true);
    }
	
	void Update ()
    {
        // The tutorial is advanced only while the menu is set up, no child popup is open and the
        // last redraw finished; state 1 waits for UpgradeBtnPress and state 5 is final, so neither
        // is polled.
        if (hasInitSign == true && showingChildMenuState == 0
            && isUpdateAllPcPartOk == true)
        {
            if (tutorialShowStateForUpgradeFanQie == -1 || tutorialShowStateForUpgradeFanQie == 0
                || tutorialShowStateForUpgradeFanQie == 2 || tutorialShowStateForUpgradeFanQie == 3
                || tutorialShowStateForUpgradeFanQie == 4)
            {
                CheckIsShowTutorial();
            }
        }
	}

    /// <summary>
    /// Advances tutorialShowStateForUpgradeFanQie by at most one step per call and spawns the
    /// matching tutorialPfb, and does nothing while any tutorial is on screen. Each shown step
    /// disables the buttons the player should not tap and activates cameraForLockPcTipMenu; a step
    /// is done when tutorialData reports its sign as finished.
    /// </summary>
    void CheckIsShowTutorial()
    {
        if (tutorialPfb.isShowingTutorial == false)
        {
            int theRoundId = GameDate.GetNextWaitToPassLevelIndex();
            // Entry from state -1: the pc of type 1 is below max level, the next level index is 4,
            // the prerequisite tip is done and this one is not. If any of these fail at -1, no
            // later branch matches either, and the final else sets state 5; because -1 is set only
            // on first init, the sequence then stays over for this component.
            if (GameDate.GetOnePcLv(1) < GameDate.PcMaxLv
                && theRoundId == 4
                && tutorialShowStateForUpgradeFanQie == -1
                && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip) == true
                && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu) == false)
            {
                // The list goes back to its normal y before the tip appears, and the tip is
                // parented next to pcLockTipMenuObj, 5 units lower in z.
                SetPcListPos(false);
                cameraForLockPcTipMenu.SetActive(true);
                tutorialShowStateForUpgradeFanQie = 0;
                closeBtnObj.GetComponent<tk2dButton>().enabled = false;
                upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
                tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
                tutorialObj.transform.localPosition = new Vector3(pcLockTipMenuObj.transform.localPosition.x,
                                                                    pcLockTipMenuObj.transform.localPosition.y,
                                                                    pcLockTipMenuObj.transform.localPosition.z - 5);
                // targetPos lies 150 units below the lock tip menu and textPos is offset from the
                // needed Yf number; both are passed to InitOneTutorial with the dialog camera.
                Vector3 targetPos = new Vector3(pcLockTipMenuObj.transform.position.x, pcLockTipMenuObj.transform.position.y - 150, 0);
                Vector3 textPos = seltPcToNextLvNeedYfNumsObj.transform.position + new Vector3(40, 80, 0);
                Camera theDialogCamera = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
                // Gem changes made inside the tutorial are passed on through
                // UpdateTotalGemLabelInBigSelectScene to updateTotalGemsEvent.
                tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
                tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu, theDialogCamera, targetPos, textPos);
            }
            else if (tutorialShowStateForUpgradeFanQie == 0
                && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu) == false
                && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu) == false)
            {
                // State 0 moves to 1 and points at the upgrade button. This branch matches only
                // while both the previous tip and this one are unfinished; otherwise the final
                // else sets state 5.
                if (tutorialPfb.isShowingTutorial == false || tutorialObj == null)
                {
                    cameraForLockPcTipMenu.SetActive(true);
                    closeBtnObj.GetComponent<tk2dButton>().enabled = false;
                    upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
                    tutorialShowStateForUpgradeFanQie = 1;
                    tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                    tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
                    // The upgrade button is moved 5 units lower in z and the tutorial is placed 1
                    // unit above the button's new z; UpgradeBtnPress adds 2 to the button's z when
                    // this step is tapped.
                    upgradePcBtnObj.transform.localPosition = upgradePcBtnObj.transform.localPosition
                                                                                + new Vector3(0, 0, -5);
                    tutorialObj.transform.localPosition = new Vector3(upgradePcBtnObj.transform.localPosition.x,
                                                                        upgradePcBtnObj.transform.localPosition.y,
                                                                        upgradePcBtnObj.transform.localPosition.z + 1);
                    Vector3 targetPos = new Vector3(upgradePcBtnObj.transform.position.x, upgradePcBtnObj.transform.position.y - 180, 0);
                    Vector3 textPos = upgradePcBtnObj.transform.position + new Vector3(0, 0, -2);
                    Camera theDialogCamera = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
                    tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
                    tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu, theDialogCamera, targetPos, textPos);
                }
            }
            else if (tutorialShowStateForUpgradeFanQie == 2)
            {
                // State 2 shows the upgrade success tip once; after that sign is finished and no
                // tutorial is showing, a later call moves to state 3.
                if (tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess) == false)
                {
                    if (tutorialPfb.isShowingTutorial == false || tutorialObj == null)
                    {
                        SetPcListPos(false);
                        cameraForLockPcTipMenu.SetActive(true);
                        closeBtnObj.GetComponent<tk2dButton>().enabled = false;
                        upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
                        upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
                        tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                        tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
                        tutorialObj.transform.localPosition = new Vector3(pcLockTipMenuObj.transform.localPosition.x,
                                                                            pcLockTipMenuObj.transform.localPosition.y,
                                                                            pcLockTipMenuObj.transform.localPosition.z - 5);
                        // pnt1 is the lock tip menu's position with z set to 0; the second point
                        // passed for this tip is zero.
                        Vector3 pnt1 = new Vector3(pcLockTipMenuObj.transform.position.x, pcLockTipMenuObj.transform.position.y, 0);
                        Vector3 targetPos = Vector3.zero;
                        Camera theDialogCamera = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
                        tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
                        tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess, theDialogCamera, pnt1, targetPos);
                    }
                }
                else if (tutorialPfb.isShowingTutorial == false || tutorialObj == null)
                {
                    tutorialShowStateForUpgradeFanQie = 3;
                }
            }
            else if (tutorialShowStateForUpgradeFanQie == 3)
            {
                // State 3 shows the how-to-upgrade tip after the success tip is done and moves to
                // state 4 once it is finished; while the success tip is still unfinished, it stays
                // in state 3.
                if (tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess) == true
                    && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToUpgradePc) == false)
                {
                    if (tutorialPfb.isShowingTutorial == false || tutorialObj == null)
                    {
                        cameraForLockPcTipMenu.SetActive(true);
                        closeBtnObj.GetComponent<tk2dButton>().enabled = false;
                        upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
                        upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
                        tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                        tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
                        tutorialObj.transform.localPosition = new Vector3(pcLockTipMenuObj.transform.localPosition.x,
                                                                            pcLockTipMenuObj.transform.localPosition.y,
                                                                            pcLockTipMenuObj.transform.localPosition.z - 5);
                        Vector3 pnt1 = new Vector3(pcLockTipMenuObj.transform.position.x, pcLockTipMenuObj.transform.position.y, 0);
                        Vector3 targetPos = Vector3.zero;
                        Camera theDialogCamera = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
                        tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
                        tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ShowTipForHowToUpgradePc, theDialogCamera, pnt1, targetPos);
                    }
                }
                else if (tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToUpgradePc) == true)
                {
                    if (tutorialPfb.isShowingTutorial == false || tutorialObj == null)
                    {
                        tutorialShowStateForUpgradeFanQie = 4;
                    }
                }
            }
            else if (tutorialShowStateForUpgradeFanQie == 4)
            {
                // State 4 enables only the close button, moves it 2 units lower in z and points
                // the tutorial at it; pressing close in this state moves to state 5.
                if (tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToUpgradePc) == true
                    && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu) == false)
                {
                    if (tutorialPfb.isShowingTutorial == false || tutorialObj == null)
                    {
                        cameraForLockPcTipMenu.SetActive(true);
                        closeBtnObj.GetComponent<tk2dButton>().enabled = true;
                        upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
                        upgradePcBtnObj.GetComponent<tk2dButton>().enabled = false;
                        tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
                        tutorialObj.transform.parent = pcLockTipMenuObj.transform.parent;
                        closeBtnObj.transform.localPosition = closeBtnObj.transform.localPosition + new Vector3(0, 0, -2);
                        tutorialObj.transform.localPosition = new Vector3(pcLockTipMenuObj.transform.localPosition.x,
                                                                            pcLockTipMenuObj.transform.localPosition.y,
                                                                            pcLockTipMenuObj.transform.localPosition.z - 5);
                        Vector3 pnt1 = new Vector3(pcLockTipMenuObj.transform.position.x, pcLockTipMenuObj.transform.position.y, 0);
                        Vector3 targetPos = closeBtnObj.transform.position + new Vector3(0, 0, -2);
                        Camera theDialogCamera = cameraForLockPcTipMenu.GetComponent<tk2dCamera>().camera;
                        tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);
                        tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu, theDialogCamera, pnt1, targetPos);
                    }
                }
            }
            else
            {
                // Reached from -1 when the entry checks fail, from 0 when either of its tips is
                // already finished, or from any state not listed above.
                tutorialShowStateForUpgradeFanQie = 5;
            }
        }
    }

    /// <summary>
    /// Acts only when a tutorial is showing and one was spawned here; clearing the reference lets
    /// the state checks treat the slot as free.
    /// </summary>
    void CloseTutorial()
    {
        if (tutorialPfb.isShowingTutorial == true && tutorialObj != null)
        {
            tutorialObj.GetComponent<tutorialPfb>().CloseTutorial();
            tutorialObj = null;
        }
    }

    /// <summary>
    /// The first call does one-time setup in a fixed order: iap listeners, stored selection, page
    /// width, the tutorial Yf top-up, spine and button creation, page limits, the dot and the drag
    /// flag. Every call then hides all child popups, clears the popup flags, syncs the buttons,
    /// schedules the delayed redraw and attaches the drag handlers.
    /// </summary>
    public void InitPcUpgradeMenu()
    {
		// set isAllowPlayPcVoice.
        isAllowPlayPcVoice = false;

        if(hasInitSign == false)
        {
            hasInitSign = true;
			// set isUpdateAllPcPartOk
            isUpdateAllPcPartOk = false;
            // init stateval
            myTrans = transform;
            iapControlObj = null;
            InitIapControlPart();

            seltPcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
            // -1 arms the tutorial entry check in CheckIsShowTutorial; since it is set only here,
            // later openings keep whatever state was reached.
            tutorialShowStateForUpgradeFanQie = -1;
            // canShowPcNums bounds every loop over pcArr and decides whether dragging is enabled.
            canShowPcNums = GameDate.PcNums;
            showingPageNo = 1;
            // init val for percent part
            lineLen_maxPercent = 127;
            lineMinLen = 10;
            lineHeight = 16;
            //init pcList pos
            if (pcListArr != null &&pcListArr.Length >= 2)
            {
                moveEachPageDisX = pcListArr[1].transform.position.x - pcListArr[0].transform.position.x;
            }
            else
            {
                moveEachPageDisX = 256 * 3;
            }
            // When the tutorial entry conditions hold, the selection is forced to Fanqie, and the
            // gap between its needed and current Yf is added to the FanqieYF total. Example:
            // current 30 and needed 100 adds 70.
            if (GameDate.GetOnePcLv(1) < GameDate.PcMaxLv
                && GameDate.GetNextWaitToPassLevelIndex() == 4 
                && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu) == false
                && tutorialShowStateForUpgradeFanQie == -1)
            {
                seltPcEnumType = LevelMapType.Fanqie;
                // GameDate stores the selection as a pc type number, so the enum is converted
                // first.
                int thePcType = GameDate.GetOnePcType(seltPcEnumType);
                GameDate.SetLastStoreSeltPcEnumTypeInPcUpgradeMenu(thePcType);

                if (GameDate.GetOnePcCurrYangFen(seltPcEnumType) < GameDate.GetOnePcUpToNextLvNeedYangFen(seltPcEnumType))
                {
                    int val = GameDate.GetOnePcUpToNextLvNeedYangFen(seltPcEnumType) - GameDate.GetOnePcCurrYangFen(seltPcEnumType);
                    GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, val);
                }
            }
            // Spines and buttons are created before any redraw, because redraws index these
            // arrays.
            InitPcBoneAniArrForUpPart();
            InitPcArrs();
            CheckIsShowClientTelSpt();
            // Page 1 sits at the first container's x, and each further container is one page width
            // to the left.
            page1RightLimitX = pcListArr[0].transform.position.x; pageEndLeftLimitX = page1RightLimitX - (pcListArr.Length - 1) * moveEachPageDisX;
            SetCurrDotPos();
            InitDrag();
        }
        // Every opening hides all child popups and clears both lock flags;
        // SetBtnsStateForLockPcTipMenuIsShow then turns close and upgrade back on and hides the
        // lock tip camera.
        myTrans.gameObject.SetActive(true);
        iapSuccessMenuObjForUpgradePcToTop.SetActive(false);
        buyIapForUpToTopMenuObj.SetActive(false);
        topPcLvTipMenuObj.SetActive(false);
        lessYfTipMenuObj.SetActive(false);
        lessGemMenuObj.SetActive(false);
        showingChildMenuState = 0;
        isShowingPcLockTipMenu = false;
        isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
        // The redraw waits 0.1 seconds and runs with voices off, so opening the menu plays no
        // voice; the voice flag is turned on after it.
        Invoke("UpdatePcAndAllowPlayPcVoice", 0.1f);
        // The drag handlers are attached on every opening and removed by CloseBtnPress and
        // OnDestroy.
        StartTouch();
    }

    void CheckIsShowClientTelSpt()
    {
        if (GameDate.IsAllowShowClientTelphoneSpt() == true)
        {
            clientTelLabelObj.SetActive(true);
        }
        else
        {
            clientTelLabelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Puts the current-page dot on dotArr entry showingPageNo - 1 and keeps the dot's own z, so
    /// page 2 uses dotArr[1].
    /// </summary>
    void SetCurrDotPos()
    {
        int theDotNo = showingPageNo - 1;
        currDotObj.transform.position = new Vector3(dotArr[theDotNo].transform.position.x, dotArr[theDotNo].transform.position.y, currDotObj.transform.position.z);
    }

    /// <summary>
    /// Purchase results arrive through iapControl events, so the listeners are added once, at first
    /// init; without an iapControl object, iapControlObj stays null.
    /// </summary>
    void InitIapControlPart()
    {
        if (GameObject.Find("iapControl") != null)
        {
            iapControlObj = GameObject.Find("iapControl");
            iapControlObj.GetComponent<iapControl>().iapSuccessEvent += new iapControl.iapSuccessHandleEvent(BuyIapSuccess);
            iapControlObj.GetComponent<iapControl>().iapFailEvent += new iapControl.iapFailHandleEvent(BuyIapFail);
        }
        else
        {
            iapControlObj = null;
        }
    }

    /// <summary>
    /// Redraws first and only then allows voices, so the redraw that opens the menu is silent and
    /// later choices play a voice.
    /// </summary>
    void UpdatePcAndAllowPlayPcVoice()
    {
        UpdatePcUpgradeMenu();
        isAllowPlayPcVoice = true;
        if (theDragAnchorCamera.gameObject.activeSelf == false)
        {
            theDragAnchorCamera.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Close and upgrade are enabled only when neither popup flag is set, and the lock tip camera
    /// is active exactly when one is; the up-to-top button follows whether the selected pc is
    /// unlocked, whatever popups are open.
    /// </summary>
    void SetBtnsStateForLockPcTipMenuIsShow(bool isShowLockPcTipMenu, bool isShowLessMoneyMenuForBuyPcOrShowBuyPcSuccessMenu)
    {
        bool theState = GameDate.GetIsOnePcUnlock(seltPcEnumType);

        bool theTapValSign = true;
        if (isShowLockPcTipMenu == true || isShowLessMoneyMenuForBuyPcOrShowBuyPcSuccessMenu == true)
        {
            theTapValSign = false;
        }
        else
        {
            theTapValSign = true;
        }
        closeBtnObj.GetComponent<tk2dButton>().enabled = theTapValSign;
        upgradePcBtnObj.GetComponent<tk2dButton>().enabled = theTapValSign;
        upToTopBtnObj.GetComponent<tk2dButton>().enabled = theState;
        cameraForLockPcTipMenu.SetActive(!theTapValSign);
    }

    /// <summary>
    /// Creates one spine per pc under the upper part's parent; spine index i belongs to pc type i +
    /// 1, whose local position GameDate supplies.
    /// </summary>
    void InitPcBoneAniArrForUpPart()
    {
        int theCount = GameDate.PcNums;
        selectPcBoneAniObjArr = new GameObject[theCount];
        for (int i = 0; i < theCount; i++)
        {
            selectPcBoneAniObjArr[i] = Instantiate(GameDate.GetPcSpineFromLoadSpinePfb(i)) as GameObject;
            selectPcBoneAniObjArr[i].transform.parent = pcBoneAniParentObjForUpPart.transform;

            Vector3 thePos = GameDate.GetOnePcBoneAniLocalPosInGameReadyMenu(i + 1);
            selectPcBoneAniObjArr[i].transform.transform.localPosition = thePos;
        }
    }

    /// <summary>
    /// Gives each pc button its type (i + 1) and a spine. The choose, lock and sound events are
    /// hooked, and the spine is created, only the first time that button is set up, so handlers are
    /// not added twice.
    /// </summary>
    void InitPcArrs()
    {
        pcBoneAniObjArr = new GameObject[GameDate.PcNums];
        for (int i = 0; i < GameDate.PcNums; i++)
        {
            int thePcType = i + 1;
            pcArr[i].SetActive(true);
            if (pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().hasInitSign == false)
            {
                //add listener.
                pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().chooseOnePcEvent +=
                    new pcBtnInPcUpgradeMenu.chooseOnePcHandleEvent(UpdatePcUpgradeMenu);
                pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().chooseOnePcLockForAchiUnCompleteEvent +=
                    new pcBtnInPcUpgradeMenu.chooseOnePcLockForAchiUnCompleteHandleEvent(ShowLockPcTipMenuForUncompleteAchievement);
                pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().chooseOnePcLockForIapEvent +=
                    new pcBtnInPcUpgradeMenu.chooseOnePcLockForIapHandleEvent(ShowLockPcTipMenuForIap);
                pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().chooseOnePcLockForTutorialEvent +=
                    new pcBtnInPcUpgradeMenu.chooseOnePcLockForTutorialHandleEvent(ShowLockPcTipMenuForTutorial);
                pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().playLockPcSoundEvent +=
                    new pcBtnInPcUpgradeMenu.playLockPcSoundHandleEvent(PlaySoundOfLockS);
                pcBoneAniObjArr[i] = Instantiate(
                    GameDate.GetPcSpineFromLoadSpinePfb(i)) as GameObject;
            }
            pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().InitPcBtn(thePcType, pcBoneAniObjArr[i]);
        }
    }

    /// <summary>
    /// Central redraw, called by pc buttons, by level changes and by the delayed opening refresh.
    /// It refuses while a tutorial step other than 1 or 5 is showing, while any child popup is
    /// active, or while a lock flow popup is open; in the last case isUpdateAllPcPartOk stays
    /// false, which holds the tutorial check in Update.
    /// </summary>
    void UpdatePcUpgradeMenu()
    {
        if (tutorialPfb.isShowingTutorial == true
            && tutorialShowStateForUpgradeFanQie != 1 && tutorialShowStateForUpgradeFanQie != 5)
        {
            return;
        }
        if (iapSuccessMenuObjForUpgradePcToTop.activeSelf == true || topPcLvTipMenuObj.activeSelf == true
        || lessYfTipMenuObj.activeSelf == true || lessGemMenuObj.activeSelf == true || buyIapForUpToTopMenuObj.activeSelf == true)
        {
            return;
        }
        // update prepare.
        isUpdateAllPcPartOk = false;
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true)
        {
            return;
        }
        // The selection is reread from GameDate, so a new choice stored there is picked up here.
        seltPcEnumType = GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu();
        bool theState = GameDate.GetIsOnePcUnlock(seltPcEnumType);
        if (isAllowPlayPcVoice == true && theState == true)
        {
            // A voice plays only for an unlocked pc, 0.1 seconds later.
            Invoke("PlayVoiceForOnePc", 0.1f);
        }
        // update seltPc part.
        UpdateSeltPcInfoPart();
        // update allPc part.
        UpdateAllPcPart();
        // update finish.
        isUpdateAllPcPartOk = true;
    }

    /// <summary>
    /// Pc types start at 1, so the voice clip index is the type minus one.
    /// </summary>
    void PlayVoiceForOnePc()
    {
        int theIndex = GameDate.GetOnePcType(seltPcEnumType) - 1;
        GameDate.PlaySound(audio, pcVoiceArr[theIndex]);
    }

    /// <summary>
    /// Redraws the upper part for seltPcEnumType: name and Yf icon sprites, the Yf numbers and
    /// progress bar, skill info, the selected spine with its lock mark, and the button and texts
    /// that depend on unlock state. It also refreshes the cached level and Yf numbers that the
    /// button handlers compare against.
    /// </summary>
    void UpdateSeltPcInfoPart()
    {
        bool theState = GameDate.GetIsOnePcUnlock(seltPcEnumType);
        // part11.
        int thePcType = GameDate.GetOnePcType(seltPcEnumType);
        string theSptName = GameDate.GetPcNameSptInShopAndReady(thePcType);
        seltPcNameLabelObj.GetComponent<tk2dSprite>().spriteId =
            seltPcNameLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName(theSptName);
        // part12.
        string thePcYfSptName = GameDate.GetOnePcYfSptName(seltPcEnumType);
        seltPcIcoObjInPercentPart.GetComponent<tk2dSprite>().spriteId =
            seltPcIcoObjInPercentPart.GetComponent<tk2dSprite>().GetSpriteIdByName(thePcYfSptName);
        seltPcCurrLv = GameDate.GetOnePcLv(thePcType);
        // At max level the numbers are hidden, and the bar is drawn at full width with scale 1.
        if (seltPcCurrLv == GameDate.PcMaxLv)
        {
            seltPcCurrYfNumsObj.SetActive(false);
            seltPcToNextLvNeedYfNumsObj.SetActive(false);
            seltPcSplashObj.SetActive(false);
            seltPcYfLineObj.SetActive(true);
            seltPcYfLineObj.GetComponent<tk2dSlicedSprite>().dimensions =
                new Vector2(lineLen_maxPercent * 1f, lineHeight);
            seltPcYfLineObj.GetComponent<tk2dSlicedSprite>().scale =
                new Vector3(1, 1, 1);
        }
        else
        {
            seltPcCurrYfNumsObj.SetActive(true);
            seltPcToNextLvNeedYfNumsObj.SetActive(true);
            seltPcSplashObj.SetActive(true);
            seltPcCurrYfNums = GameDate.GetOnePcCurrYangFen(seltPcEnumType);
            seltPcCurrYfNumsObj.GetComponent<numsDsp>().SetNumsArr(seltPcCurrYfNums);
            seltPcToNextLvNeedYfNums = GameDate.GetOnePcUpToNextLvNeedYangFen(seltPcEnumType);
            seltPcToNextLvNeedYfNumsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(seltPcToNextLvNeedYfNums);
            // Integer division makes the fraction move in steps of 0.1. Example: 37 of 100 gives
            // 370 / 100 = 3, so theV is 0.3 and the bar is 127 * 0.3 = 38.1 wide; 150 of 100 gives
            // 1.5, which is clamped to 1.
            float theV = ((seltPcCurrYfNums * 10) / seltPcToNextLvNeedYfNums) * 0.1f;
            theV = theV > 1 ? 1 : theV;
            float theLen = lineLen_maxPercent * theV;
            // Widths below lineMinLen are raised to it, and with zero Yf the bar is hidden
            // entirely.
            if (theLen < lineMinLen)
            {
                theLen = lineMinLen;
                if (seltPcCurrYfNums == 0)
                {
                    seltPcYfLineObj.SetActive(false);
                }
                else
                {
                    seltPcYfLineObj.SetActive(true);
                    seltPcYfLineObj.GetComponent<tk2dSlicedSprite>().dimensions =
                        new Vector2(theLen, lineHeight);
                    seltPcYfLineObj.GetComponent<tk2dSlicedSprite>().scale =
                        new Vector3(theV, 1, 1);
                }
            }
            else
            {
                seltPcYfLineObj.SetActive(true);
                seltPcYfLineObj.GetComponent<tk2dSlicedSprite>().dimensions =
                    new Vector2(theLen, lineHeight);
                seltPcYfLineObj.GetComponent<tk2dSlicedSprite>().scale =
                    new Vector3(1, 1, 1);
            }
        }
        // part2.
        string theClewSptName = GameDate.GetOnePcSkillInfoSptName(seltPcEnumType);
        seltPcSkillInfoSptObj.GetComponent<tk2dSprite>().spriteId =
            seltPcSkillInfoSptObj.GetComponent<tk2dSprite>().GetSpriteIdByName(theClewSptName);
        // part3.
        int theCount = GameDate.PcNums;
        // Only the selected pc's spine stays active and plays its first skill; the lock sprite
        // follows that pc's unlock state.
        for (int i = 0; i < theCount; i++)
        {
            if (i == thePcType - 1)
            {
                selectPcBoneAniObjArr[i].SetActive(true);
                selectPcBoneAniObjArr[i].GetComponent<HeroAnimatorControl>().PlaySkill1();
                if (theState == false)
                {
                    lockSptObjInUpPart.SetActive(true);
                }
                else
                {
                    lockSptObjInUpPart.SetActive(false);
                }
            }
            else
            {
                selectPcBoneAniObjArr[i].SetActive(false);
            }
        }
        // part4.
        if (theState == true)
        {
            // Unlocked: the up-to-top button is usable, its sprite is made fully transparent while
            // upToTopBoneAniObj shows, and the level and upgrade texts come from the pc's real
            // level.
            upToTopBtnObj.GetComponent<tk2dButton>().enabled = true;
            upToTopBtnObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            upToTopBtnObj.GetComponent<tk2dSprite>().spriteId =
                upToTopBtnObj.GetComponent<tk2dSprite>().GetSpriteIdByName("bt_sj01");
            upToTopBoneAniObj.SetActive(true);
            seltPcUpgradeLabelObj.GetComponent<tk2dSprite>().spriteId =
                seltPcUpgradeLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_an07");
            // show lv percent and upgradeInfoText on yfLine.
            seltPcCurrLv = GameDate.GetOnePcLv(thePcType);
            seltPcCurrLvTextObj.GetComponent<TextMesh>().text = GameDate.GetOneUnlockPcCurrLvText(seltPcCurrLv);
            string theUpInfoText = GameDate.GetOnePcUpgradeToNextLvInfoText(seltPcEnumType);
            seltPcUpInfoTextObj.GetComponent<TextMesh>().text = theUpInfoText;
        }
        else
        {
            // Locked: the button is disabled and opaque, the animation is hidden, and the label is
            // picked by lock reason; a locked pc that matches no reason keeps the previous label.
            // The cached level is set to 0.
            upToTopBtnObj.GetComponent<tk2dButton>().enabled = false;
            upToTopBtnObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            upToTopBtnObj.GetComponent<tk2dSprite>().spriteId =
                upToTopBtnObj.GetComponent<tk2dSprite>().GetSpriteIdByName("bt_sj03");
            upToTopBoneAniObj.SetActive(false);
            if (IsLockPcForAchi() == true || IsLockPcForWaitFinishTutorial() == true)
            {
                seltPcUpgradeLabelObj.GetComponent<tk2dSprite>().spriteId =
                    seltPcUpgradeLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_an27");
            }
            else if(IsLockPcForIap() == true)
            {
                seltPcUpgradeLabelObj.GetComponent<tk2dSprite>().spriteId =
                    seltPcUpgradeLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_an28");
            }
            // show lock IpgradeInfoText.
            seltPcCurrLv = 0;
            seltPcCurrLvTextObj.GetComponent<TextMesh>().text = GameDate.GetOneLockPcCurrLvText();
            string theUpInfoText = GameDate.GetOneLockPcUpgradeToNextLvInfoText();
            seltPcUpInfoTextObj.GetComponent<TextMesh>().text = theUpInfoText;
        }
    }

    /// <summary>
    /// True for a locked LuoBo pc while the ToTapOkBtnForFinishTutorial tutorial is unfinished.
    /// </summary>
    bool IsLockPcForWaitFinishTutorial()
    {
        bool theUnlockSign = GameDate.GetIsOnePcUnlock(seltPcEnumType);
        int theTapPcType = GameDate.GetOnePcType(seltPcEnumType);
        if (theUnlockSign == false &&
            GameDate.IsPcLuoBo(theTapPcType) == true &&
            tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial) == false)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for a locked TuDou, YangCong or WanDou pc; for these, the upgrade button opens the
    /// achievement variant of the lock tip.
    /// </summary>
    bool IsLockPcForAchi()
    {
        bool theUnlockSign = GameDate.GetIsOnePcUnlock(seltPcEnumType);
        int theTapPcType = GameDate.GetOnePcType(seltPcEnumType);
        if (theUnlockSign == false &&
            (GameDate.IsPcTuDou(theTapPcType) == true || GameDate.IsPcYangCong(theTapPcType) == true 
            || GameDate.IsPcWanDou(theTapPcType) == true))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for a locked MoGu, QieZi or LaJiao pc; for these, the upgrade button opens the purchase
    /// variant of the lock tip.
    /// </summary>
    bool IsLockPcForIap()
    {
        bool theUnlockSign = GameDate.GetIsOnePcUnlock(seltPcEnumType);
        int theTapPcType = GameDate.GetOnePcType(seltPcEnumType);
        if (theUnlockSign == false &&
            (GameDate.IsPcMoGu(theTapPcType) == true || GameDate.IsPcQieZi(theTapPcType) == true 
            || GameDate.IsPcLaJiao(theTapPcType) == true))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Marks as chosen exactly the buttons whose type equals the selected pc type, and all others
    /// as not chosen.
    /// </summary>
    void UpdateAllPcPart()
    {
        int theSeltPcType = GameDate.GetOnePcType(seltPcEnumType);
        for (int i = 0; i < canShowPcNums; i++)
        {
            bool isChoose = (pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().thePcType == theSeltPcType ? true : false);
            pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().SetPcStateChooseOrNot(isChoose);
        }
    }

    /// <summary>
    /// Called by pcLockTipMenu after a pc is unlocked: redraws the selected pc and has each button
    /// refresh its lock look, without the guards in UpdatePcUpgradeMenu.
    /// </summary>
    void UpdatePcsStateAfterUnlockOneIapPc()
    {
        UpdateSeltPcInfoPart();
        for (int i = 0; i < canShowPcNums; i++)
        {
            pcArr[i].GetComponent<pcBtnInPcUpgradeMenu>().UpdatePcStateLockOrNot();
        }
    }

    /// <summary>
    /// Opens the tutorial variant of pcLockTipMenu. It is ignored during an unfinished upgrade
    /// tutorial, while any child popup is open, or when a lock flow popup is already up; otherwise
    /// the lock flag is set first, so the buttons are disabled before the popup shows.
    /// </summary>
    void ShowLockPcTipMenuForTutorial(int tapPcType)
    {
        if (tutorialPfb.isShowingTutorial == true 
            && tutorialShowStateForUpgradeFanQie != 5)
        {
            return;
        }
        if (iapSuccessMenuObjForUpgradePcToTop.activeSelf == true || topPcLvTipMenuObj.activeSelf == true
        || lessYfTipMenuObj.activeSelf == true || lessGemMenuObj.activeSelf == true || buyIapForUpToTopMenuObj.activeSelf == true)
        {
            return;
        }
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true)
        {
            return;
        }
        isShowingPcLockTipMenu = true;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
        pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowPcLockForTutorialUnCompleteTipMenu(tapPcType);
        // The pcLockTipMenu callbacks are wired only on its first showing, guarded by its
        // hasInitSelf, so later openings through any of the three Show methods do not add handlers
        // again.
        if (pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf == false)
        {
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf = true;
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().InitIapControlPart();
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().playWindowSoundEvent +=
                new pcLockTipMenu.playWindowSoundHandleEvent(PlaySoundOfPopupChildMenu);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().closePopupMenuEvent +=
                new pcLockTipMenu.closePopupMenuHandleEvent(CloseLockPcTipMenu);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().UpdatePcStateAfterUnlockOnePcEvent +=
                new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent(UpdatePcsStateAfterUnlockOneIapPc);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowLessMoneyMenuEvent +=
                new pcLockTipMenu.ShowLessMoneyMenuHandleEvent(ShowLessMoneyMenuForBuyPc);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent +=
                new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent(CloseLockPcTipMenuButOpenOtherMenuDown);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent +=
                new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent(CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
        }
    }

    /// <summary>
    /// Same guards and wiring as ShowLockPcTipMenuForTutorial, but opens the achievement variant.
    /// </summary>
    void ShowLockPcTipMenuForUncompleteAchievement(int tapPcType)
    {
        if (tutorialPfb.isShowingTutorial == true
            && tutorialShowStateForUpgradeFanQie != 5)
        {
            return;
        }
        if (iapSuccessMenuObjForUpgradePcToTop.activeSelf == true || topPcLvTipMenuObj.activeSelf == true
        || lessYfTipMenuObj.activeSelf == true || lessGemMenuObj.activeSelf == true || buyIapForUpToTopMenuObj.activeSelf == true)
        {
            return;
        }
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true)
        {
            return;
        }
        isShowingPcLockTipMenu = true;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
        pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowPcLockForAchiUnCompleteTipMenu(tapPcType);
        if (pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf == false)
        {
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf = true;
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().InitIapControlPart();
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().playWindowSoundEvent +=
                new pcLockTipMenu.playWindowSoundHandleEvent(PlaySoundOfPopupChildMenu);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().closePopupMenuEvent +=
                new pcLockTipMenu.closePopupMenuHandleEvent(CloseLockPcTipMenu);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().UpdatePcStateAfterUnlockOnePcEvent +=
                new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent(UpdatePcsStateAfterUnlockOneIapPc);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowLessMoneyMenuEvent +=
                new pcLockTipMenu.ShowLessMoneyMenuHandleEvent(ShowLessMoneyMenuForBuyPc);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent +=
                new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent(CloseLockPcTipMenuButOpenOtherMenuDown);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent +=
                new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent(CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
        }
    }

    /// <summary>
    /// Raised by pcLockTipMenu; the lock flags are switched separately through its other callbacks.
    /// </summary>
    void ShowLessMoneyMenuForBuyPc()
    {
        lessMoneyMenuForBuyPcObj.SetActive(true);
    }

    /// <summary>
    /// Clears the less money flag, hides that popup and returns the list to its normal y.
    /// </summary>
    void CancelBtnPressInLessMenu()
    {
        CloseLessMoneyMenuOrBuyPcSuccessMenuDone();
        lessMoneyMenuForBuyPcObj.SetActive(false);
        showingChildMenuState = 0;
        SetPcListPos(false);
    }

    /// <summary>
    /// After the same cleanup, hides the whole menu and its drag camera, sets the big level view to
    /// Normal and raises GoToShopEvent.
    /// </summary>
    void OkBtnPressInLessMenu() // from lessmoneyMenu.
    {
        CloseLessMoneyMenuOrBuyPcSuccessMenuDone();
        lessMoneyMenuForBuyPcObj.SetActive(false);
        showingChildMenuState = 0;
        SetPcListPos(false);

        if (theDragAnchorCamera.gameObject.activeSelf == true)
        {
            theDragAnchorCamera.gameObject.SetActive(false);
        }

        myTrans.gameObject.SetActive(false);
        GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
            GoToShopEvent.Invoke();
    }

    /// <summary>
    /// Same guards and wiring as ShowLockPcTipMenuForTutorial, but opens the purchase variant.
    /// </summary>
    void ShowLockPcTipMenuForIap(int tapPcType)
    {
        if (tutorialPfb.isShowingTutorial == true
            && tutorialShowStateForUpgradeFanQie != 5)
        {
            return;
        }
        if (iapSuccessMenuObjForUpgradePcToTop.activeSelf == true || topPcLvTipMenuObj.activeSelf == true
        || lessYfTipMenuObj.activeSelf == true || lessGemMenuObj.activeSelf == true || buyIapForUpToTopMenuObj.activeSelf == true)
        {
            return;
        }
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true)
        {
            return;
        }
        isShowingPcLockTipMenu = true;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
        pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowPcLockForIapTipMenu(tapPcType);
        if (pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf == false)
        {
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().hasInitSelf = true;
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().InitIapControlPart();
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().playWindowSoundEvent +=
                new pcLockTipMenu.playWindowSoundHandleEvent(PlaySoundOfPopupChildMenu);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().closePopupMenuEvent +=
                new pcLockTipMenu.closePopupMenuHandleEvent(CloseLockPcTipMenu);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().UpdatePcStateAfterUnlockOnePcEvent +=
                new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent(UpdatePcsStateAfterUnlockOneIapPc);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ShowLessMoneyMenuEvent +=
                new pcLockTipMenu.ShowLessMoneyMenuHandleEvent(ShowLessMoneyMenuForBuyPc);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent +=
                new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent(CloseLockPcTipMenuButOpenOtherMenuDown);
            pcLockTipMenuObj.GetComponent<pcLockTipMenu>().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent +=
                new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent(CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
        }
    }

    void PlaySoundOfPopupChildMenu()
    {
        playWindowSoundEvent.Invoke();
    }

    /// <summary>
    /// Called when the less money or buy success popup closes; the buttons come back on only if the
    /// lock tip flag is also clear.
    /// </summary>
    void CloseLessMoneyMenuOrBuyPcSuccessMenuDone()
    {
        isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
    }

    /// <summary>
    /// Passes control from the lock tip popup to the less money or buy success popup by clearing
    /// one flag and setting the other in the same step, so the buttons stay disabled throughout.
    /// </summary>
    void CloseLockPcTipMenuButOpenOtherMenuDown()
    {
        isShowingPcLockTipMenu = false;
        isShowingLessMoneyMenuOrBuyPcSuccessMenu = true;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
    }

    /// <summary>
    /// Called when pcLockTipMenu closes itself; also raises closeChildMenuEvent.
    /// </summary>
    void CloseLockPcTipMenu()
    {
        isShowingPcLockTipMenu = false;
        SetBtnsStateForLockPcTipMenuIsShow(isShowingPcLockTipMenu, isShowingLessMoneyMenuOrBuyPcSuccessMenu);
        closeChildMenuEvent.Invoke();
    }

    /// <summary>
    /// Closes the menu unless a lock flow popup is up or the tutorial is waiting for the upgrade
    /// tap. The drag handlers are removed before closePcUpgradeMenuEvent is raised, and in tutorial
    /// state 4 the close finishes the tutorial and removes its overlay.
    /// </summary>
    public void CloseBtnPress()
    {
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true
            || tutorialShowStateForUpgradeFanQie == 1)
        {
            return;
        }
        EndTouch();
        closePcUpgradeMenuEvent.Invoke();
        if (tutorialShowStateForUpgradeFanQie == 4)
        {
            tutorialShowStateForUpgradeFanQie = 5;
            cameraForLockPcTipMenu.SetActive(false);
            CloseTutorial();
        }

        if (theDragAnchorCamera.gameObject.activeSelf == true)
        {
            theDragAnchorCamera.gameObject.SetActive(false);
        }

        myTrans.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks one outcome, checked in order: max level opens the top level tip, a locked pc opens
    /// the matching lock tip, enough cached Yf pays for the level, and otherwise the less Yf popup
    /// opens. Example: 120 Yf against 100 needed subtracts 100, leaving 20, and raises the level by
    /// one.
    /// </summary>
    void UpgradeBtnPress()
    {
        // Taps are ignored while a tutorial other than the upgrade step is on screen.
        if (tutorialPfb.isShowingTutorial == true && tutorialObj != null
            && tutorialShowStateForUpgradeFanQie != 1 && tutorialShowStateForUpgradeFanQie != 5)
        {
            return;
        }
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true)
        {
            return;
        }
        int thePcType = GameDate.GetOnePcType(seltPcEnumType); // for check top lv sign.
        // The level is reread from GameDate, while the Yf amounts come from the last redraw.
        seltPcCurrLv = GameDate.GetOnePcLv(thePcType);

        if (seltPcCurrLv == GameDate.PcMaxLv)
        {
            showingChildMenuState = 2;
            topPcLvTipMenuObj.SetActive(true);
            SetPcListPos(true);
        }
        else if (IsLockPcForAchi() == true)
        {
            ShowLockPcTipMenuForUncompleteAchievement(thePcType);
        }
        else if (IsLockPcForWaitFinishTutorial() == true)
        {
            ShowLockPcTipMenuForTutorial(thePcType);
        }
        else if (IsLockPcForIap() == true)
        {
            ShowLockPcTipMenuForIap(thePcType);
        }
        else if (seltPcCurrYfNums >= seltPcToNextLvNeedYfNums) // pc upgrade success.
        {
            // Yf is spent by passing the negative of the needed amount.
            GameDate.UpdateOnePcCurrYangFen(seltPcEnumType, (seltPcToNextLvNeedYfNums * -1));
            UpgradePcLv();
        }
        else // yf num not enough show lessYfTip menu
        {
            ShowLessYfTipMenu();
        }

        // When this tap answers tutorial step 1, the list returns to its normal y, the button's z
        // goes up by 2, the overlay closes, and step 2 is checked at once instead of waiting for
        // Update.
        if (tutorialPfb.isShowingTutorial == true && tutorialObj != null
            && tutorialShowStateForUpgradeFanQie == 1)
        {
            SetPcListPos(false);
            upgradePcBtnObj.transform.localPosition = upgradePcBtnObj.transform.localPosition
                                                                        + new Vector3(0, 0, 2);
            CloseTutorial();
            tutorialShowStateForUpgradeFanQie = 2;
            CheckIsShowTutorial();
        }
    }

    /// <summary>
    /// Raises the cached level by one, stores it and records the level-up point. The redraw that
    /// follows skips while any child popup is active, so callers must close their popup first.
    /// </summary>
    void UpgradePcLv()
    {
        int thePcType = GameDate.GetOnePcType(seltPcEnumType);
        seltPcCurrLv++;
        GameDate.SetOnePcLv(thePcType, seltPcCurrLv);
        GameDate.StoreBuriedPointForCollectVegetablesLevelUpPoint(seltPcEnumType, seltPcCurrLv);
        UpdatePcUpgradeMenu();
    }

    /// <summary>
    /// Uses the cached level from the last redraw: at max level it shows the top level tip (state
    /// 2), otherwise the purchase offer (state 5).
    /// </summary>
    void UpToTopBtnPress()
    {
        if (isShowingPcLockTipMenu == true || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true)
        {
            return;
        }
        if (seltPcCurrLv == GameDate.PcMaxLv)
        {
            showingChildMenuState = 2;
            topPcLvTipMenuObj.SetActive(true);
            SetPcListPos(true);
        }
        else
        {
            ShowMenuForBuyIapOfUpToTopPcLv();
        }
    }

    /// <summary>
    /// iapControl events fire for every product, so results for other products are ignored; a
    /// failure for this product closes the offer.
    /// </summary>
    void BuyIapFail()
    {
        if (iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.UpToTopPcLv)
        {
            return;
        }
        CloseBtnPressInUpToTopM();
    }

    void BuyIapSuccess() // after buy iap restore and purchase.
    {
        // Acts only when the product matches and iapControl still reports a reward as pending.
        if ((iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.UpToTopPcLv)
            || (iapControl.isWaittingAddIapReward == false))
        {
            return;
        }
        // The offer popup is hidden first, because the redraw inside BuyIapSuccessForUpgradeToTop
        // is skipped while any child popup is active.
        CloseBtnPressInUpToTopM();
        BuyIapSuccessForUpgradeToTop(); // after buy iap finish update pc spt which upToTop pcLv.
    }

    /// <summary>
    /// Sets the pc straight to max level, stores it, and records the level point and the purchase
    /// tracking points, passing 4 to the item collectors and the current stage index to the stage
    /// collectors. It then redraws, and only after that shows the success popup.
    /// </summary>
    void BuyIapSuccessForUpgradeToTop()
    {
        int thePcType = GameDate.GetOnePcType(seltPcEnumType);
        seltPcCurrLv = GameDate.PcMaxLv;
        GameDate.SetOnePcLv(thePcType, seltPcCurrLv);
        GameDate.StoreBuriedPointForCollectVegetablesLevelUpPoint(seltPcEnumType, seltPcCurrLv);
        // collect buried point for iap.
        BuriedPoint.CollectPriceItemPoint(4);
        BuriedPoint.CollectFirstPriceItemPoint(4);
        int thePassStageTime = GameDate.GetNextWaitToPassLevelIndex();
        BuriedPoint.CollectIapGameStagePoint(thePassStageTime);
        BuriedPoint.CollectFirstIapGameStagePoint(thePassStageTime);
        UpdatePcUpgradeMenu();
        ShowMenuForBuyIapSuccessOfUpgradePcToTop();
    }

    void ShowMenuForBuyIapSuccessOfUpgradePcToTop()
    {
        // State 1 keeps drags and the tutorial check paused until CloseBtnPressInIapSuccessMenu.
        showingChildMenuState = 1;
        iapSuccessMenuObjForUpgradePcToTop.SetActive(true);
        SetPcListPos(true);
    }

    void ShowLessYfTipMenu()
    {
        // Asks GameDate for the gem price of the Yf still lacking, using the cached amounts, then
        // keeps it for OkBtnPressInLessYfTipMenu and shows it in the popup (state 3).
        needGemNumsForLessYf = GameDate.GetNeedGemNumForLessPcYfToUpgradePc(seltPcEnumType, seltPcCurrYfNums, seltPcToNextLvNeedYfNums);
        showingChildMenuState = 3;
        lessYfTipMenuObj.SetActive(true);
        SetPcListPos(true);
        needGemNumObjInLessYfTipMenu.GetComponent<numsDsp>().SetNumsArrFromHighToLow(needGemNumsForLessYf);
    }
    /// <summary>
    /// Each close handler of this kind resets showingChildMenuState to 0, hides its popup and
    /// restores the list y, which lets Update resume the tutorial check.
    /// </summary>
    public void CloseBtnPressInTopPcLvTipMenu()
    {
        showingChildMenuState = 0;
        topPcLvTipMenuObj.SetActive(false);
        SetPcListPos(false);
    }

    public void CloseBtnPressInIapSuccessMenu()
    {
        showingChildMenuState = 0;
        iapSuccessMenuObjForUpgradePcToTop.SetActive(false);
        SetPcListPos(false);
    }

    /// <summary>
    /// Moves theMoveTrans to y 0 while a child popup is shown and to y -2045 otherwise, keeping x
    /// and z.
    /// </summary>
    void SetPcListPos(bool isShowChildMenu)
    {
        float theY = Mathf.Abs(theMoveTrans.localPosition.y); 
        if (isShowChildMenu == true)
        {
            theY = 0;
        }
        else
        {
            theY = -2045;
        }
        theMoveTrans.localPosition = new Vector3(theMoveTrans.localPosition.x, theY, theMoveTrans.localPosition.z);
    }

    void PlaySoundOfBuyS()
    {
        GameDate.PlaySound(audio, buyS);
    }

    void PlaySoundOfLockS()
    {
        GameDate.PlaySound(audio, lockS);
    }

    void ShowMenuForBuyIapOfUpToTopPcLv()
    {
        // State 5 pauses drags and the tutorial check until CloseBtnPressInUpToTopM.
        showingChildMenuState = 5;
        buyIapForUpToTopMenuObj.SetActive(true);
        SetPcListPos(true);
    }

    void OkBtnPressInUpToTopM()
    {
        // Starts the purchase; the result comes back later through BuyIapSuccess or BuyIapFail.
        iapControlObj.GetComponent<iapControl>().BuyIap(iapControl.IapProductNo.UpToTopPcLv);
    }

    /// <summary>
    /// Also called by both purchase result handlers to hide the offer.
    /// </summary>
    void CloseBtnPressInUpToTopM()
    {
        showingChildMenuState = 0;
        buyIapForUpToTopMenuObj.SetActive(false);
        SetPcListPos(false);
    }

    /// <summary>
    /// Pays gems for the Yf still lacking. Example: 50 gems and a price of 30 stores 20, refreshes
    /// the gem label and raises the level. The popup is closed before UpgradePcLv so that the
    /// redraw is not skipped.
    /// </summary>
    void OkBtnPressInLessYfTipMenu() // from lessYfMenu.
    {
        // The gem total is cut to an int before the comparison.
        int theCurrGemNums = (int)GameDate.GetTotalGemNum();
        if (theCurrGemNums >= needGemNumsForLessYf)
        {
            PlaySoundOfBuyS();
            theCurrGemNums -= needGemNumsForLessYf;
            GameDate.SetTotalGemNum(theCurrGemNums);
            updateTotalGemsEvent.Invoke();
            CloseBtnPressInLessYfTipMenu();
            UpgradePcLv();
        }
        else
        {
            // Not enough gems: the less Yf popup is replaced by the less gem popup (state 4).
            // Example: 20 gems against a price of 30 ends here.
            showingChildMenuState = 4;
            lessGemMenuObj.SetActive(true);
            lessYfTipMenuObj.SetActive(false);
            SetPcListPos(true);
        }
    }

    /// <summary>
    /// Handler for tutorialPfb gem changes; it only forwards them.
    /// </summary>
    void UpdateTotalGemLabelInBigSelectScene()
    {
        updateTotalGemsEvent.Invoke();
    }

    public void CloseBtnPressInLessYfTipMenu()
    {
        showingChildMenuState = 0;
        lessYfTipMenuObj.SetActive(false);
        SetPcListPos(false);
    }

    /// <summary>
    /// Leaves for the shop: sets the big level view to Normal, raises GoToShopEvent, closes the
    /// less gem popup, then hides the drag camera and the menu.
    /// </summary>
    void GotoShopBtnPressInLessGemMenu()
    {
        GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
        GoToShopEvent.Invoke();
        CloseBtnPressInLessGemMenu();
        if (theDragAnchorCamera.gameObject.activeSelf == true)
        {
            theDragAnchorCamera.gameObject.SetActive(false);
        }
        myTrans.gameObject.SetActive(false);
    }

    public void CloseBtnPressInLessGemMenu()
    {
        showingChildMenuState = 0;
        lessGemMenuObj.SetActive(false);
        SetPcListPos(false);
    }

    // for drag part.
    void InitDrag()
    {
        isAllowTapBtnInPcUpgradeMenu = true;
    }

    /// <summary>
    /// Attaches the three drag handlers unless they are already attached or every pc fits on one
    /// page. Example: with 6 pcs and 6 per page, nothing is attached, so the list never moves.
    /// </summary>
    public void StartTouch()
    {
        if (startTouch_num > endTouch_num || canShowPcNums <= maxPcNumEachPage)
        {
            return;
        }
        startTouch_num++;
        IT_Gesture.onDraggingStartE += OnDraggingStart;
        IT_Gesture.onDraggingE += OnDragging;
        IT_Gesture.onDraggingEndE += OnDraggingEnd;
    }

    /// <summary>
    /// Removes the handlers only if StartTouch attached them, so the two counters are equal
    /// afterwards.
    /// </summary>
    public void EndTouch()
    {
        if (endTouch_num >= startTouch_num || canShowPcNums <= maxPcNumEachPage)
        {
            return;
        }
        endTouch_num++;
        IT_Gesture.onDraggingStartE -= OnDraggingStart;
        IT_Gesture.onDraggingE -= OnDragging;
        IT_Gesture.onDraggingEndE -= OnDraggingEnd;
    }

    /// <summary>
    /// Starts a drag only when the handlers are attached and no popup or tutorial is active, and
    /// records the start point and time for tap detection.
    /// </summary>
    void OnDraggingStart(DragInfo dragInfo)
    {
        if (endTouch_num >= startTouch_num || showingChildMenuState != 0 || isShowingPcLockTipMenu == true 
            || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true || tutorialPfb.isShowingTutorial == true)
        {
            return;
        }
        isAllowTapBtnInPcUpgradeMenu = false;
        //for drag check
        isLastDragingToLeft = false;
        // From here until OnDraggingEnd or IsTouchBtnsRect allows them again, button taps are
        // blocked.
        hitPoint = theDragAnchorCamera.ScreenToWorldPoint(dragInfo.pos);
        // for detect btn is clicking
        touchDownPos = hitPoint;
        touchDownTime = Time.time;
        resetPosWaitTime = 0;
    }

    /// <summary>
    /// Moves the list by the x change since the previous event, so it follows the finger step by
    /// step; when x is unchanged, neither the direction nor the list changes.
    /// </summary>
    void OnDragging(DragInfo dragInfo)
    {
        if (endTouch_num >= startTouch_num || showingChildMenuState != 0 || isShowingPcLockTipMenu == true 
            || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true || tutorialPfb.isShowingTutorial == true)
        {
            return;
        }
        //- Drag world position
        Vector3 downPoint = theDragAnchorCamera.ScreenToWorldPoint(dragInfo.pos);
        // *****Move left or right to detect isLastDragToLeft because drag x is same to hitPoint x
        if (downPoint.x < hitPoint.x)
        {
            illsMoveDirX(downPoint.x - hitPoint.x);
            isLastDragingToLeft = true;
        }
        else if(downPoint.x > hitPoint.x)
        {
            illsMoveDirX(downPoint.x - hitPoint.x);
            isLastDragingToLeft = false;
        }
        hitPoint = downPoint;
    }

    /// <summary>
    /// Snaps to a neighbouring page. A final move to the left, or a release without movement after
    /// dragging left, goes to the next page; anything else goes to the previous page. A release
    /// that IsTouchBtnsRect counts as a tap on a pc button returns without snapping.
    /// </summary>
    void OnDraggingEnd(DragInfo dragInfo)
    {
        if (showingChildMenuState != 0 || isShowingPcLockTipMenu == true 
            || isShowingLessMoneyMenuOrBuyPcSuccessMenu == true || tutorialPfb.isShowingTutorial == true)
        {
            return;
        }
        Vector3 downPoint = theDragAnchorCamera.ScreenToWorldPoint(dragInfo.pos);
        // *****Move left or right to detect isLastDragToLeft because drag x is same to hitPoint x
        if (downPoint.x < hitPoint.x)
        {
            if (IsTouchBtnsRect(downPoint) == true)
            {
                return;
            }
            GetiTweenMove(1); // isLastDragToLeft
        }
        else if (downPoint.x > hitPoint.x)
        {
            if (IsTouchBtnsRect(downPoint) == true)
            {
                return;
            }
            GetiTweenMove(2);
        } 
        else if (isLastDragingToLeft == true)
        {
            if (IsTouchBtnsRect(downPoint) == true)
            {
                return;
            }
            GetiTweenMove(1); // isLastDragToLeft
        }
        else 
        {
            if (IsTouchBtnsRect(downPoint) == true)
            {
                return;
            }
            GetiTweenMove(2);
        }
        // Taps are allowed again as soon as the snap starts, and the page check waits for
        // resetPosWaitTime so it sees the tweened position.
        isAllowTapBtnInPcUpgradeMenu = true;
        Invoke("CheckAndShowLeftRightArrow", resetPosWaitTime);
    }

    /// <summary>
    /// Skips any step that would take the list more than 20 units past either page limit; the step
    /// is dropped rather than clamped, so a fast drag can stop short of the edge.
    /// </summary>
    void illsMoveDirX(float dragDisX)
    {
        if (IsOutOfDragRange(dragDisX) == true)
        {
            return;
        }
        theMoveTrans.position = new Vector3(theMoveTrans.position.x + dragDisX,
                                            theMoveTrans.position.y,
                                            theMoveTrans.position.z);
    }

    /// <summary>
    /// Starts a 0.3 second eased relative move if it stays in range, adds its time to
    /// resetPosWaitTime and returns true; otherwise it does nothing and returns false.
    /// </summary>
    bool illiTweenMove(float moveDisX)
    {
        if (IsOutOfDragRange(moveDisX) == true)
        {
            return false;
        }
        resetPosWaitTime += 0.3f;
        iTween.MoveBy(theMoveTrans.gameObject, iTween.Hash("x", moveDisX, "easetype", "easeOutQuad", "time", 0.3f));

        return true;
    }

    /// <summary>
    /// Works out the target x for the next page (1) or the previous page (2) from showingPageNo.
    /// Example: with a page 1 limit of 0, width 768 and page 2 showing, direction 1 targets -1536
    /// and direction 2 targets 0.
    /// </summary>
    void GetiTweenMove(int moveDir) // 1 is move left; 2 is move right.
    {
        if (IsOutOfDragRange(moveDir) == true)
        {
            return;
        }
        float theMoveDisX = 0;
        float theShowX = 0;
        if (moveDir == 1)
        {
            float theDstDirPosX = page1RightLimitX - showingPageNo * moveEachPageDisX;
            theMoveDisX = theDstDirPosX - theMoveTrans.position.x;
            theShowX = theDstDirPosX;
        }
        else
        {
            float theDstDirPosX = page1RightLimitX - (showingPageNo - 2) * moveEachPageDisX;
            theMoveDisX = theDstDirPosX - theMoveTrans.position.x;
            theShowX = theDstDirPosX;
        }
        // An eased relative move and a linear MoveTo to the exact target run together for 0.3
        // seconds each, so resetPosWaitTime becomes 0.6. If the move is out of range, nothing
        // starts: dragging right on page 1 targets 768 past the limit, so the page check runs at
        // once and ResetPcListPos puts the list back on page 1.
        if (illiTweenMove(theMoveDisX) == true)
        {
            resetPosWaitTime += 0.3f;
            iTween.MoveTo(theMoveTrans.gameObject,
                          iTween.Hash("x", theShowX,
                            "easetype", "linear",
                            "time", 0.3f));
        }
    }

    /// <summary>
    /// True when the current x plus the given offset lands more than 20 units right of the page 1
    /// limit or more than 20 units left of the last page limit.
    /// </summary>
    bool IsOutOfDragRange(float moveDisX)
    {
        if (theMoveTrans.position.x + moveDisX > page1RightLimitX + 20f
            || theMoveTrans.position.x + moveDisX < pageEndLeftLimitX - 20f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the release point against a 164 by 165 box centred on each pc button. Inside a box, a
    /// release within 0.6 seconds and 20 units of the touch-down point counts as a tap, returns
    /// true and allows taps; otherwise it counts as a drag and taps stay blocked. Example: a button
    /// at (100, 50) covers x 18 to 182 and y -32.5 to 132.5.
    /// </summary>
    bool IsTouchBtnsRect(Vector3 currPnt)
    {
        bool theState = false;
        for (int i = 0; i < canShowPcNums; i++)
        {
            float theWidth = 164;
            float theHeight = 165;
            float startX = pcArr[i].transform.position.x - theWidth * 0.5f;
            float startY = pcArr[i].transform.position.y + theHeight * 0.5f;
            if (currPnt.x >= startX && currPnt.x <= startX + theWidth
                && currPnt.y >= startY - theHeight && currPnt.y <= startY)
            {
                if (Time.time - touchDownTime <= 0.6f // click.
                    && Mathf.Abs(currPnt.x - touchDownPos.x) <= 20
                    && Mathf.Abs(currPnt.y - touchDownPos.y) <= 20)
                {
                    theState = true;
                    isAllowTapBtnInPcUpgradeMenu = true;
                    break;
                }
                else // drag.
                {
                    isAllowTapBtnInPcUpgradeMenu = false;
                }
            }
        }
        return theState;
    }

    void allowTapBtnAgain()
    {
        isAllowTapBtnInPcUpgradeMenu = true;
    }

    // check show left right arrow
    void CheckAndShowLeftRightArrow()
    {
        // Runs after the snap tweens: finds the page from the first button's x, moves the dot, and
        // sets the list exactly on that page's x.
        CheckCurrPageAfterDrag();
        if (showingPageNo == 1)
        {
            SetCurrDotPos();
        }
        else
        {
            SetCurrDotPos();
        }
        ResetPcListPos();
    }

    /// <summary>
    /// Any first-button x above 0 counts as page 1. Otherwise the page is the whole number of page
    /// widths between the page 1 limit and that x, plus one. Example: a distance of 800 with width
    /// 768 gives 800 / 768 = 1, so page 2.
    /// </summary>
    void CheckCurrPageAfterDrag()
    {
        if (pcArr[0].transform.position.x > 0)
        {
            showingPageNo = 1;
        }
        else
        {
            float theXDis = Mathf.Abs(page1RightLimitX - pcArr[0].transform.position.x);
            showingPageNo = (int)theXDis / (int)moveEachPageDisX + 1;
        }
    }

    void ResetPcListPos()
    {
        // Example: page 3 with width 768 puts the list at the page 1 limit minus 1536.
        float theX = page1RightLimitX - (showingPageNo - 1) * moveEachPageDisX;
        theMoveTrans.position = new Vector3(theX, theMoveTrans.position.y, theMoveTrans.position.z);
    }
}
