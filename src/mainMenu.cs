/*
 * Drives the game's front end inside one Unity scene: a title screen, a scrolling map of big-level
 * buttons, a shop overlay, a pre-game ready screen and the many pop-up menus opened from the map.
 * Which of these is showing is tracked by currSceneIndex and, inside the map, by currBigLvState,
 * and both are written through to GameDate on every change so InitSelf can rebuild the same screen
 * and menu when the scene loads again. Start creates or finds the shared service object, wires
 * each child menu's events back to handlers here, and only then sets hasInitSelf, which Update and
 * the button handlers wait for. Update fetches server data one step per frame, shows map
 * tutorials, animates the player flag to a newly opened level and forwards login-award replies to
 * the activity menu. Button handlers share one set of guards and move between screens through
 * ToNextBtnPress and SetBigLvSceneStateNormal.
 */
using UnityEngine;
using T.Cheat.Type;
using T.Network;

public class mainMenu : MonoBehaviour {
	public GameObject mainMenuSceneObj;
	public GameObject bgObj_showWhenLoading;
	public GameObject startBtnObjInMainMenuScene;
	public GameObject settingBtnObjInMainMenuScene;
	public GameObject moreBtnObjInMainMenuScene;
	public GameObject vipBtnObjInMainMenuScene;
	public GameObject yiXinLabelObjInMainMenuScene;
	public GameObject mainMenuSpineAniObj;
	public GameObject lianXiKeFuBtnObjInMainMenuScene;
	public GameObject lianXiKeFuMenuObjInMainMenu;
	public GameObject bigSelectSceneObj;
	public GameObject bigLvBtnsParentObj;
	public GameObject lianXiKeFuMenuObj;
	public GameObject lianXiKeFuBtnObj;
	public GameObject shopSceneObj_android;
	public GameObject shopSceneObj_ios;
	public GameObject shopBtnObj;
	public GameObject addGemBtnObj;
	public GameObject gameReadySceneObj;
	public GameObject playerFlagObj;
	public GameObject registDockObj;
	public GameObject regisBtnObjInBigLvScene;
	public GameObject settingMenuObj;
	public GameObject settingBtnObj;
	public GameObject tiYanBagMenuObj;
	public GameObject tiYanBagOpenBtnObj;
	public GameObject pieceExchangeMenuObj;
	public GameObject pieceExBtnObj;
	public GameObject achiMenuObj;
	public GameObject achiBtnObj;
	public GameObject achiCompleteCheckObj;
	public GameObject pcUpMenuObj;
	public GameObject pcUpgradeBtnObj;
	public GameObject announcementBtnObj;
	public GameObject growTaskBtnObj;
	public GameObject mailMenuObj;
	public GameObject mailBtnObj;
	public GameObject activitysMenuObj;
	public GameObject activityBtnObj;
	
	public GameObject drawerMenuObj;
	public GameObject drawerBtnObj;
	
	public GameObject backToMainMenuBtnOnlyShowForIos;
	/// <summary>
	/// These four edges are handed to DraggingControl as the map's drag limits; anchorTopObj's x
	/// and anchorLeftObj's y are also reused to place tutorial text, the tiYan bag menu and the map
	/// recentring threshold.
	/// </summary>
	public Transform anchorTopObj;
	public Transform anchorBottomObj;
	public Transform anchorLeftObj;
	public Transform anchorRightObj;
	/// <summary>
	/// The y distance between this and screenAnchorDownTrans is taken as the screen height in
	/// CheckIsNeedResetMapForMovingFlag.
	/// </summary>
	public Transform screenAnchorTopTrans;
	public Transform screenAnchorDownTrans;
	
	public GameObject addPowerBtnObj;
	public GameObject addPowerDockObj;
	public GameObject oreAndTreasureMenuObj;
	
	public AudioClip clickS;
	public AudioClip cancelS;
	public AudioClip popUpS;
	public AudioClip openNewLevelS;
	
	public GameObject QuitApp;
	public GameObject NetError;
	public GameObject NetWithNoResponseError;
	private Transform myTrans;
	
	
	/// <summary>
	/// Stays false until Start has finished InitSelf; Update returns at once and most button
	/// handlers ignore taps while it is false.
	/// </summary>
	private bool hasInitSelf;
	private bool hasInitBigSelectScene;
	/// <summary>
	/// hasInitShopScene and hasInitGameReadyScene make the first visit run the full Init call;
	/// later visits only refresh the shop page or the ready screen.
	/// </summary>
	private bool hasInitShopScene;
	private bool hasInitGameReadyScene;
	
	/// <summary>
	/// Set by AddCoinBtnPress and AddGemBtnPress just before ShopBtnPress, then read and cleared in
	/// ShowShopScene to pick which shop page InitShopMenu opens (2 for coins, 1 otherwise).
	/// </summary>
	private bool isTapRTAddPropBtn;
	private bool isTapRTAddGemBtn;
	
	/// <summary>
	/// Set in InitBigSelectScene when a newly opened level should be reached by the flag animation;
	/// Update consumes it once hasCheckMapPosForMovingFlag is also true, so the map offset is
	/// settled before the flag is placed.
	/// </summary>
	private bool isNeedMovePlayerFlag;
	private bool hasCheckMapPosForMovingFlag;
	/// <summary>
	/// Public and static so other components can see the flag animation is running; it goes true in
	/// InitBigSelectScene and back to false only in AutoTapBigLvBtnPress, and while it is true
	/// nearly every tap handler here returns early.
	/// </summary>
	public static bool isPlayerFlagMoving;
	
	/// <summary>
	/// 1-based number of the level button the flag starts from in the move animation;
	/// InitBigSelectScene clamps it to at least 1.
	/// </summary>
	private int fromBigLvNo;
	
	/// <summary>
	/// Holds one button per big level, index i for level i+1, sized to GameDate.maxBigLevelNum in
	/// InitSelf and filled by InitBigSelectScene.
	/// </summary>
	private GameObject[] btnsArr;
	
	/// <summary>
	/// True only when this Start had to create the service object; it selects the slower start-up
	/// path that waits for the version check and retries DownLoadServiceMsgs.
	/// </summary>
	private bool isFirstTimeLaunchAppForUpdatWebVersionFromService;
	/// <summary>
	/// Moves 0 to 1 in CheckLoaclServiceVersionResponse or straight to 1 in Start, and 1 to 2 in
	/// Update, so DownLoadServiceMsgs is started from Update exactly once.
	/// </summary>
	private int isStartCreateMapSceneState;//0:wait,1:want create map,2:have created map
	/// <summary>
	/// Makes Update refresh the red point signs only once, after the map exists and
	/// HasDownLoadAllServiceMsg first reports true.
	/// </summary>
	private bool hasInitAllRedPointSigns;
	/// <summary>
	/// The hasAsk flags mark which step of the server-data ladder in Update has already been
	/// issued, so each request is sent once.
	/// </summary>
	private bool hasAskMsgForAllAcitivitySign;
	private bool hasAskLoginDaysSign;
	/// <summary>
	/// The hasDownloadInfoSign flags are set by the server callbacks; ActivityBtnPress and
	/// MailBtnPress refuse to open their menus until the matching flag is true.
	/// </summary>
	private bool hasDownloadInfoSign_loginDayNum_loginAwardActivity;
	private bool hasDownloadInfoSign_announcement;
	private bool hasDownloadInfoSign_mail;
	private bool hasDownloadInfoSign_activity;
	/// <summary>
	/// Guards DownLoadServiceMsgs so the activity check and mail request are sent once even though
	/// the method re-invokes itself every 5 seconds while waiting.
	/// </summary>
	private bool isDownLoadServiceMsgDone;
	private bool isNetVersionCheckOver;
	
	public GameObject tActivityManagerObj;
	private GameObject serviceObj;
	/// <summary>
	/// Written by the TLoginAward callbacks and read by Update, which forwards the stored result to
	/// the activity menu and resets it to 0.
	/// </summary>
	private int WaitStateForResponseForGetOneDayLoginAward;//0:normal;1:wait response;2:net resposne success;3:net response wrong   
	private int loginAwardActivityResponseState;//0:登录-活动正确；1：不需要登录次数 ；>1具体计算
	/// <summary>
	/// Award id returned with the last award reply, passed on together with
	/// loginAwardActivityResponseState.
	/// </summary>
	private string loginAwardActivityResponseAwardId=string.Empty;
	
	private bool hasAskMsgForAnnounceSign;
	
	private GameDate.SceneName currSceneIndex;
	private GameDate.SceneName lastSceneIndex;
	private GameDate.BigLvShowState currBigLvState;
	
	private static mainMenu inst;
	/// <summary>
	/// inst is assigned when the component is constructed, so Instance returns the most recently
	/// constructed mainMenu.
	/// </summary>
	mainMenu()
	{
		inst=this;
	}
	
	public static mainMenu Instance
	{
		get{return inst;}
	}

	/// <summary>
	/// Passes 0 to PlatformInterface.advertise only once more than six big levels are passed, so
	/// early players never reach that call from here.
	/// </summary>
	void AD() {
		if (GameDate.GetHasPassedBigLvNums() > 6) {
			PlatformInterface.getInstance().advertise(0);
		}
	}


	/// <summary>
	/// currentTime holds the Time.time of the last AD call and starts at 0, so the first call can
	/// come once Time.time reaches 8.
	/// </summary>
	float currentTime;
	float lastTime;

	void Update () {
		if (!hasInitSelf) {
			return;
		}

		// Only untouched frames on the plain map count; when one comes at least 8 seconds after
		// the last call, AD runs and the rest of this frame's Update is skipped. Touches in
		// between do not restart the 8-second count, since currentTime only moves when AD fires.
		if (Input.touchCount == 0 && currSceneIndex == GameDate.SceneName.BigLv && currBigLvState == GameDate.BigLvShowState.Normal)
		{
			lastTime = Time.time;
			if (lastTime-currentTime>=8)
			{
				currentTime=lastTime;
				
				AD();
				return;
			}
			
		}
		//Android返回键
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			// The back key is ignored while the sign-in reward dock is open, the sign menu state
			// is active or any tutorial is showing, so those screens cannot be dismissed from
			// here.
			if(registDock.instance!=null&&registDock.instance.RewardDock.activeSelf||(currBigLvState == GameDate.BigLvShowState.SignMenu||tutorialPfb.isShowingTutorial))
			{
				return;
			}	
			//返回键监听大于关卡是返回大关卡地图
			if (currSceneIndex == GameDate.SceneName.BigLv
			     && currBigLvState == GameDate.BigLvShowState.Normal
			    && DraggingControl.isAllowTapBtnInBigLvScene
			    && !isPlayerFlagMoving && !machinePfb.isShowingRandomYfMachine && !this.NetError.activeSelf && !NetWithNoResponseError.activeSelf) {
				// On the idle map the back key returns to the title screen; the extra checks keep
				// it from firing during flag movement, an open machine or a visible network error
				// panel.
				PlaySoundOfCancelS ();
				HideBigMenuScene ();
				ShowMainMenuScene ();
				AD();
			} else {
				//在主menu场景下，Android返回键显示提示退出界面
				if (currSceneIndex == GameDate.SceneName.Main 
				     && QuitApp != null && QuitApp.activeSelf==false
				     && (settingMenuObj == null || settingMenuObj.activeSelf==false)
						&& !vipInputRewardControl.isShowingVipInputRewardMenuSign
						&& (registDock.instance == null || !registDock.instance.GetIsShowingRegistMachineForRegist())
						&& !lianXiKeFuMenuObjInMainMenu.activeSelf) {
					
					// When the platform layer reports its own exit flow, that replaces the QuitApp
					// panel.
					if (PlatformInterface.getInstance().isChannelExit()) {
						PlatformInterface.getInstance().channelExit();
					} else {
						QuitApp.SetActive (true);
					}	
				}
			}
			
		}
		else if (Input.GetKeyDown(KeyCode.Home))
		{
		}
		
		// Changing the state to 2 before calling DownLoadServiceMsgs makes this branch run only
		// once, even though DownLoadServiceMsgs may reschedule itself with Invoke.
		if(isStartCreateMapSceneState==1){
			isStartCreateMapSceneState=2;
			DownLoadServiceMsgs();
		}
		
		// Runs once per flag animation: the flag is put on the start button first, then
		// ShowPlayerFlagMoveAni tweens it to the new level.
		if(isNeedMovePlayerFlag&&hasCheckMapPosForMovingFlag){
			isNeedMovePlayerFlag=false;
			
			// fromBigLvNo is 1-based, so for fromBigLvNo 3 the position comes from
			// bigLvBtnPosArr[2].
			Vector2 fromBigBtnPos=posInMainMenu.bigLvBtnPosArr[fromBigLvNo-1];
			Vector3 fromBigBtnPos_WorldPos=new Vector3(fromBigBtnPos.x,fromBigBtnPos.y,0f);
			fromBigBtnPos_WorldPos=GetPlayerFlagPosBy(fromBigBtnPos_WorldPos);
			
			playerFlagObj.transform.position=fromBigBtnPos_WorldPos;
			
			// The 0.5 s delay leaves the flag resting on the old button before the tween starts.
			Invoke("ShowPlayerFlagMoveAni",0.5f);
		}
		
		//检查是否显示tipFullScreen
		if(currSceneIndex==GameDate.SceneName.BigLv
		   &&hasInitBigSelectScene){
			// Called every frame on the map; CheckIsShowTutorial itself decides whether a tutorial
			// is due and returns when one is already showing.
			CheckIsShowTutorial();
		}
		
		//调整tutorialBtn与下一层级btn的位置
		if(!tutorialPfb.isShowingTutorial&&hasInitBigSelectScene){
			
			// CheckIsShowTutorial pulls a level button forward in z for its tutorial; once no
			// tutorial shows, this copies each button's z back from the next button. The goto
			// stops after one correction, so at most one button is restored per frame, walking
			// pairs from button 1 and 2 up to 8 and 9.
			if(btnsArr[1]!=null){
				if(btnsArr[1].transform.position.z!=btnsArr[2].transform.position.z){
					btnsArr[1].transform.position=new Vector3(btnsArr[1].transform.position.x,btnsArr[1].transform.position.y,btnsArr[2].transform.position.z);
					goto EndCheckAndSetPositionZ; 
				} 
			}
			if(btnsArr[2]!=null){
				if(btnsArr[2].transform.position.z!=btnsArr[3].transform.position.z){
					btnsArr[2].transform.position=new Vector3(btnsArr[2].transform.position.x,btnsArr[2].transform.position.y,btnsArr[3].transform.position.z);
					goto EndCheckAndSetPositionZ;
				}
			}
			if(btnsArr[3]!=null){
				if(btnsArr[3].transform.position.z!=btnsArr[4].transform.position.z){
					btnsArr[3].transform.position=new Vector3(btnsArr[3].transform.position.x,btnsArr[3].transform.position.y,btnsArr[4].transform.position.z);
					goto EndCheckAndSetPositionZ;
				}
			}
			if(btnsArr[4]!=null){
				if(btnsArr[4].transform.position.z!=btnsArr[5].transform.position.z){
					btnsArr[4].transform.position=new Vector3(btnsArr[4].transform.position.x,btnsArr[4].transform.position.y,btnsArr[5].transform.position.z);
					goto EndCheckAndSetPositionZ;
				}
			}
			if(btnsArr[5]!=null){
				if(btnsArr[5].transform.position.z!=btnsArr[6].transform.position.z){
					btnsArr[5].transform.position=new Vector3(btnsArr[5].transform.position.x,btnsArr[5].transform.position.y,btnsArr[6].transform.position.z);
					goto EndCheckAndSetPositionZ;
				}
			}
			if(btnsArr[6]!=null){
				if(btnsArr[6].transform.position.z!=btnsArr[7].transform.position.z){
					btnsArr[6].transform.position=new Vector3(btnsArr[6].transform.position.x,btnsArr[6].transform.position.y,btnsArr[7].transform.position.z);
					goto EndCheckAndSetPositionZ;
				}
			}
			if(btnsArr[7]!=null){
				if(btnsArr[7].transform.position.z!=btnsArr[8].transform.position.z){
					btnsArr[7].transform.position=new Vector3(btnsArr[7].transform.position.x,btnsArr[7].transform.position.y,btnsArr[8].transform.position.z);
					goto EndCheckAndSetPositionZ;
				}
			}
			if(btnsArr[8]!=null){
				if(btnsArr[8].transform.position.z!=btnsArr[9].transform.position.z){
					btnsArr[8].transform.position=new Vector3(btnsArr[8].transform.position.x,btnsArr[8].transform.position.y,btnsArr[9].transform.position.z);
				}
			}
		}
		// The server-data ladder below issues one step per frame in order: show the mail button
		// and create the activity manager, then show the activity button and ask for login days,
		// then the announcement step; each step waits for the mail or activity download flag its
		// branch tests.
		EndCheckAndSetPositionZ:
		
		if(hasInitBigSelectScene&&hasDownloadInfoSign_mail&&hasAskMsgForAllAcitivitySign==false){
			hasAskMsgForAllAcitivitySign=true;
			CheckIsShowMailBtn();
			CreateTActivityManagerAndAskList();
		}else if(hasInitBigSelectScene&&hasDownloadInfoSign_mail&&hasDownloadInfoSign_activity&&hasAskLoginDaysSign==false){
			hasAskLoginDaysSign=true;
			ToShowActivitysBtn();
			AskLoginDaysForLoginAwardActivity();
		}else if(hasInitBigSelectScene&&hasDownloadInfoSign_mail&&hasDownloadInfoSign_activity&&hasAskMsgForAnnounceSign==false){
			AskAnnouncement();
		}else if(hasInitBigSelectScene&&hasDownloadInfoSign_mail&&hasDownloadInfoSign_activity&&hasDownloadInfoSign_announcement){
			//获取所有公告数据完成，设置公告按规则显示或者隐藏
			CheckIsShowAnnouncementBtn();
		}
		//检查是否需要添加小红点提示
		if(hasInitBigSelectScene&&HasDownLoadAllServiceMsg()&&hasInitAllRedPointSigns==false){
			// Setting the flag first keeps the red point refresh to a single call per scene load.
			hasInitAllRedPointSigns=true;
			
			((redPointSignControl)(myTrans.GetComponent("redPointSignControl"))).UpdateAllRedPointSigns();
		}
		
		//是否接到领取一日登录奖励响应
		if(WaitStateForResponseForGetOneDayLoginAward==2){
			// The reply callbacks only record state and data; the activity menu is called from
			// here, inside the frame loop, and the state is reset to 0 so each reply is delivered
			// once.
			WaitStateForResponseForGetOneDayLoginAward=0;
			activitysMenuObj.GetComponent<activitysListMenuManager>().GetResponseMsgForGetOneDayLoginAwardEvent(loginAwardActivityResponseState,loginAwardActivityResponseAwardId);
		}else if(WaitStateForResponseForGetOneDayLoginAward==3){
			WaitStateForResponseForGetOneDayLoginAward=0;
			activitysMenuObj.GetComponent<activitysListMenuManager>().GetNetErrorResponseMsgForGetOneDayLoginAward();
		}
	}
	
	
	
	
	/// <summary>
	/// Chooses at most one map tutorial per call by walking the branches in level order; currBigLv
	/// is the first level not yet passed. Nothing in these branches marks a tutorial finished, so
	/// the isShowingTutorial check at the top is the only thing that keeps them from running again
	/// on later frames.
	/// </summary>
	private void CheckIsShowTutorial(){
		if(currBigLvState==GameDate.BigLvShowState.Normal&&!tutorialPfb.isShowingTutorial){
			int currBigLv=GameDate.GetHasPassedBigLvNums()+1;
			// Level 1 has no map tutorial: its sign is marked done at once and the player is sent
			// straight to the ready screen for level 1 through ToNextBtnPress.
			if(currBigLv==1&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToOpenGameReadyMenuForBigLv1)){
				//新手入门，第1关-------------------------------
				tutorialData.SetHasFinishOneTutorialSign(tutorialData.TutorialType.ToOpenGameReadyMenuForBigLv1);
				//直接进入游戏界面
				
				GameDate.bigLevelIndex=1;
				ToNextBtnPress();
			}else if(btnsArr[1]!=null&&currBigLv==2&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv2Btn)){
				//第2关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				// Each level-button branch follows the same setup: parent the tutorial to the
				// button's parent, pull the button to shopBtnObj's z minus 5, place the tutorial
				// one unit behind the button in local z, and point it at the button's world
				// position using the shop button's camera.
				tutorialObj.transform.parent=btnsArr[1].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[1].transform.position=new Vector3(btnsArr[1].transform.position.x,btnsArr[1].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[1].transform.localPosition.x,btnsArr[1].transform.localPosition.y,btnsArr[1].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[1].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量 
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				// The gem-update event is wired before InitOneTutorial so any gems granted by the
				// tutorial refresh the counter through UpdateAllShowGemObjs.
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv2Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			}else if(btnsArr[2]!=null&&currBigLv==3&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv3Btn)){
				//第3关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				tutorialObj.transform.parent=btnsArr[2].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[2].transform.position=new Vector3(btnsArr[2].transform.position.x,btnsArr[2].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[2].transform.localPosition.x,btnsArr[2].transform.localPosition.y,btnsArr[2].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[2].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv3Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			
			}else if(currBigLv==4&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip)&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3)){
				//第4关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				// The pc upgrade branch only runs on level 4 after the GetYfEnoughToUpgradePcTip
				// sign is set; it pulls the button 10 units forward and puts the tutorial text 200
				// units above the button, centred on anchorTopObj's x.
				tutorialObj.transform.parent=pcUpgradeBtnObj.transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				pcUpgradeBtnObj.transform.position=new Vector3(pcUpgradeBtnObj.transform.position.x,pcUpgradeBtnObj.transform.position.y,pcUpgradeBtnObj.transform.position.z-10);
				tutorialObj.transform.localPosition=new Vector3(pcUpgradeBtnObj.transform.localPosition.x,pcUpgradeBtnObj.transform.localPosition.y,pcUpgradeBtnObj.transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=new Vector3(anchorTopObj.transform.position.x,pcUpgradeBtnObj.transform.position.y+200,0);
				
				// The focus point sits 2 units in front of the button so the highlight is drawn
				// over it.
				Vector3 upBtnPos=pcUpgradeBtnObj.transform.position+new Vector3(0,0,-2);
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			}else if(btnsArr[3]!=null&&IsWaitToShowTutorialForToTapBigLv4Btn()){
				//4关前新手入门结束后：提示去打第4关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				// Runs when IsWaitToShowTutorialForToTapBigLv4Btn is true: exactly three levels
				// passed and one of the pc upgrade tutorials finished but not yet the tap-level-4
				// one.
				tutorialObj.transform.parent=btnsArr[3].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[3].transform.position=new Vector3(btnsArr[3].transform.position.x,btnsArr[3].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[3].transform.localPosition.x,btnsArr[3].transform.localPosition.y,btnsArr[3].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[3].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv4Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
				
			}else if(btnsArr[4]!=null&&currBigLv==5&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv5Btn)){
				//第5关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				tutorialObj.transform.parent=btnsArr[4].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[4].transform.position=new Vector3(btnsArr[4].transform.position.x,btnsArr[4].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[4].transform.localPosition.x,btnsArr[4].transform.localPosition.y,btnsArr[4].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[4].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv5Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			
			}else if(btnsArr[5]!=null&&currBigLv==6&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv6Btn)){
				//第6关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				tutorialObj.transform.parent=btnsArr[5].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[5].transform.position=new Vector3(btnsArr[5].transform.position.x,btnsArr[5].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[5].transform.localPosition.x,btnsArr[5].transform.localPosition.y,btnsArr[5].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[5].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv6Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
				
			}else if(btnsArr[6]!=null&&currBigLv==7&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv7Btn)){
				//第7关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				tutorialObj.transform.parent=btnsArr[6].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[6].transform.position=new Vector3(btnsArr[6].transform.position.x,btnsArr[6].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[6].transform.localPosition.x,btnsArr[6].transform.localPosition.y,btnsArr[6].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[6].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv7Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			}else if(btnsArr[7]!=null&&currBigLv==8&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv8Btn)){
				//第8关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				tutorialObj.transform.parent=btnsArr[7].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[7].transform.position=new Vector3(btnsArr[7].transform.position.x,btnsArr[7].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[7].transform.localPosition.x,btnsArr[7].transform.localPosition.y,btnsArr[7].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[7].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv8Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
				
			}else if(btnsArr[8]!=null&&currBigLv==9&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial)&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv9Btn)){
				//第9关-------------------------------
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				// Level 9 has two tutorials: this one waits for the ToTapOkBtnForFinishTutorial
				// sign, while the piece-exchange branch below is reached when that is not done yet
				// or button 9 is missing.
				tutorialObj.transform.parent=btnsArr[8].transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				btnsArr[8].transform.position=new Vector3(btnsArr[8].transform.position.x,btnsArr[8].transform.position.y,shopBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(btnsArr[8].transform.localPosition.x,btnsArr[8].transform.localPosition.y,btnsArr[8].transform.localPosition.z+1);
				
				Vector3 tutoriaTxtAndMaskPos=Vector3.zero;
				
				Vector3 upBtnPos=btnsArr[8].transform.position;
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapBigLv9Btn,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			}else if(currBigLv==9&&!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8)){
				//大关卡地图-点击兑换碎片按钮提示------------------
				
				GameObject tutorialObj=(GameObject)Instantiate(Resources.Load("tutorialPfb"));
				// Unlike the level buttons, the piece exchange button is pulled 5 units forward
				// from its own z rather than relative to the shop button.
				tutorialObj.transform.parent=pieceExBtnObj.transform.parent;
				
				//把btn的z位置移到tapBtns的层级，使得tutorial遮罩能遮住btn
				pieceExBtnObj.transform.position=new Vector3(pieceExBtnObj.transform.position.x,pieceExBtnObj.transform.position.y,pieceExBtnObj.transform.position.z-5);
				tutorialObj.transform.localPosition=new Vector3(pieceExBtnObj.transform.localPosition.x,pieceExBtnObj.transform.localPosition.y,pieceExBtnObj.transform.localPosition.z+1);
				
				// The tutorial text goes 350 units below the button, centred on anchorTopObj's x.
				Vector3 tutoriaTxtAndMaskPos=new Vector3(anchorTopObj.transform.position.x,pieceExBtnObj.transform.position.y-350,0);
				
				Vector3 upBtnPos=pieceExBtnObj.transform.position+new Vector3(0,0,-2);
				Camera theMoveableButtonCamera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
				
				//监听钻石数量
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent+=new tutorialPfb.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8,theMoveableButtonCamera,tutoriaTxtAndMaskPos,upBtnPos);
			}
		}
	}
	
	/// <summary>
	/// Closes any closable tutorial and clears every PlayerPrefs key the app has stored.
	/// </summary>
	private void TempDeleteBtnPress(){
		CloseTutorialForCanClose();
		PlayerPrefs.DeleteAll ();
	}
	/// <summary>
	/// Unlocks every listed pc map and completes the three level-count achievements by setting each
	/// current count to its required number and then setting the complete sign.
	/// </summary>
	private void TempUnlockPcBtnPress(){
		CloseTutorialForCanClose();
		GameDate.SetIsOnePcUnlock(LevelMapType.Luobo);
		GameDate.SetIsOnePcUnlock(LevelMapType.Mogu);
		GameDate.SetIsOnePcUnlock(LevelMapType.Qiezi);
		GameDate.SetIsOnePcUnlock(LevelMapType.Lajiao);
		GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLv20,GameDate.GetOneAchiCompleteNeedNum(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv20)));
		GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLv40,GameDate.GetOneAchiCompleteNeedNum(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv40)));
		GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLv60,GameDate.GetOneAchiCompleteNeedNum(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv60)));
		GameDate.SetOneAchiCompleteSign(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv20));
		GameDate.SetOneAchiCompleteSign(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv40));
		GameDate.SetOneAchiCompleteSign(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv60));
		GameDate.SetIsOnePcUnlock(LevelMapType.Wandou);
		GameDate.SetIsOnePcUnlock(LevelMapType.Tudou);
		GameDate.SetIsOnePcUnlock(LevelMapType.Yangcong);
	}
	/// <summary>
	/// Jumps progress to the last big level, power and gems to their maxima and all tutorials to
	/// finished, then rebuilds the map buttons so the new progress shows at once.
	/// </summary>
	private void FullPowerBtnPress(){
		CloseTutorialForCanClose();
		
		// Writes the passed-level count under its raw PlayerPrefs key instead of through a
		// GameDate setter.
		PlayerPrefs.SetInt("hasPassedBigLvNums_dx",GameDate.maxBigLevelNum);
		GameDate.SetNextWaitToPassLevelIndex(GameDate.maxBigLevelNum);
		GameDate.SetCurrPower(GameDate.MaxPower);
		GameDate.SetTotalGemNum(GameDate.GemMaxLimitNum);
		
		tutorialData.SetAllTutorialFinishForTest();
		
		
		TeachForPlay.ComplateTeachEighth();
		
		// The old buttons must be destroyed and the slots cleared before InitBigSelectScene, which
		// instantiates a fresh button for every slot.
		for (int i=0; i<GameDate.maxBigLevelNum; i++) {
			Destroy(btnsArr[i]);
			btnsArr[i]=null;
		}
		ShowTotalGemNumInBigLvScene();
		InitBigSelectScene();
	}
	
	/// <summary>
	/// The order matters: the service object check decides which start-up path runs, and
	/// hasInitSelf is only set after InitSelf has wired events and restored the screen, so Update
	/// and the handlers stay idle until then.
	/// </summary>
	void Start () {
		// Single touch only, which keeps map dragging and button taps from mixing fingers.
		Input.multiTouchEnabled = false;
		
		hasInitSelf=false;
		
		bgObj_showWhenLoading.SetActive(true);
		
		CrossSceneBGM.instance.InitBGM();
		
		
		announcementBtnObj.SetActive(false);
		growTaskBtnObj.SetActive(false);
		
		// Must run before the branch below: it creates the service object and subscribes
		// GetAllActivityInfosOver on the first launch, and reports which case applies.
		isFirstTimeLaunchAppForUpdatWebVersionFromService=CheckIsCreateServiceObj();
		
		
		// First launch: activity data is not ready yet and the map is held at state 0 until the
		// version check answers; the title screen is forced regardless of what scene was saved.
		if(isFirstTimeLaunchAppForUpdatWebVersionFromService){
			hasDownloadInfoSign_activity=false;
			
			isNetVersionCheckOver=false;
			isStartCreateMapSceneState=0;//0:wait,1:want create map,2:have created map;
			
			// The response handler is subscribed before TVersion.NetVersion is called so a reply
			// cannot arrive with no listener.
			TLoacleFileMananger.Response+=CheckLoaclServiceVersionResponse;
			TVersion.NetVersion();
			currSceneIndex=GameDate.SceneName.Main;
		}else{
			// The service object already existed, so activity data counts as loaded, the version
			// check as over, and map creation can start on the first Update; the saved scene is
			// restored.
			hasDownloadInfoSign_activity=true;
			isNetVersionCheckOver=true;
			
			isStartCreateMapSceneState=1;//服务没重新启动，直接开始创建地图场景
			currSceneIndex = GameDate.GetCurrentSceneIndex ();
		}
		
		// The remaining download and ladder flags are reset on both paths, so the server-data
		// ladder in Update starts from its first step.
		hasInitAllRedPointSigns=false;
		hasDownloadInfoSign_loginDayNum_loginAwardActivity=false;
		hasDownloadInfoSign_mail=false;
		hasAskMsgForAllAcitivitySign=false;
		hasAskMsgForAnnounceSign=false;
		hasDownloadInfoSign_announcement=false;
		
		InitSelf ();
		
		bgObj_showWhenLoading.SetActive(false);
		hasInitSelf=true;
	}
	
	private void waitForNetVersionCheck(){
		if(isStartCreateMapSceneState==0){
			
		}
	}
	
	/// <summary>
	/// Wires every child menu's events to the handlers here, then rebuilds the saved screen: map
	/// with its sub-menu, shop or ready screen, or otherwise the title screen. Finally it sets up
	/// map dragging with the button areas drag must avoid.
	/// </summary>
	private void InitSelf(){
		// Sends the UUID request early when the version check already succeeded and TUuid.Check
		// reports one is needed.
		if (TVersion.NetSuccess && TUuid.Check()) {
			TUuid.NetUUID();
		}
		
		
		
		myTrans=transform;
		// btnsArr is sized to GameDate.maxBigLevelNum here and filled later by InitBigSelectScene.
		btnsArr=new GameObject[GameDate.maxBigLevelNum];
		
		
		// currBigLvState comes from the saved value so the sub-menu that was open before can be
		// reopened below.
		lastSceneIndex=GameDate.GetLastSceneIndex();
		currBigLvState=GameDate.GetCurrBigLvShowState();
		
		// The registDock events route the sign-in menu back here: jumping to a fight goes through
		// ToNextBtnPress and closing returns the map to its normal state.
		registDockObj.GetComponent<registDock>().closeRegistMenuToShowBigLvSceneEvent+=new registDock.closeRegistMenuToShowBigLvSceneHandleEvent(ToNextBtnPress);//签到界面如果跳转到战斗界面时候，直接先关闭签到界面
		registDockObj.GetComponent<registDock>().closeRegistMenuBtnEvent+=new registDock.closeRegistMenuBtnHandleEvent(SetBigLvSceneStateNormal);//先监听关闭只关闭自己menu的事件，然后还要判断跳转到游戏事件
		registDockObj.GetComponent<registDock>().updateTotalGemAndPropsEvent+=new registDock.updateTotalGemAndPropsHandleEvent(UpdateAllShowGemObjs);
		
		addPowerDockObj.GetComponent<addPowerMenu>().closAddPowerMenuBtnToShopEvent+=new addPowerMenu.closeAddPowerMenuBtnToShopHandleEvent(SetBigLvSceneStateShowShop);
		addPowerDockObj.GetComponent<addPowerMenu>().closAddPowerMenuBtnEvent+=new addPowerMenu.closeAddPowerMenuBtnHandleEvent(SetBigLvSceneStateNormal);
		addPowerDockObj.GetComponent<addPowerMenu>().updateTotalGemEvent+=new addPowerMenu.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
		addPowerDockObj.GetComponent<addPowerMenu>().closeChildMenuPlaySoundEvent+=new addPowerMenu.closeChildMenuPlaySoundHandleEvent(PlaySoundOfCancelS);
		
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().setBigLvStateNormalEvent+=new OreAndTreasueMenu.setBigLvStateNormalHandleEvent(SetBigLvSceneStateNormal);
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().setBigLvStateShopEvent+=new OreAndTreasueMenu.setBigLvStateShopHandleEvent(SetBigLvSceneStateShowShop);
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().setBigLvStateGetOreEvent+=new OreAndTreasueMenu.updateBigLvStateGetOreHandleEvent(SetBigLvSceneStateGetOre);
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().setBigLvStateGetTreasureEvent+=new OreAndTreasueMenu.updateBigLvStateGetTreasureHandleEvent(SetBigLvSceneStateGetTreasure);
		
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().updateTotalGemEvent+=new OreAndTreasueMenu.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().closeChildMenuPlaySoundEvent+=new OreAndTreasueMenu.closeChildMenuPlaySoundHandleEvent(PlaySoundOfCancelS);
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().showChildMenuPlaySoundEvent+=new OreAndTreasueMenu.showChildMenuPlaySoundHandleEvent(PlaySoundOfWindowS);
		oreAndTreasureMenuObj.GetComponent<OreAndTreasueControl>().InitOreAndTreasure();
		
		gameReadySceneObj.GetComponent<gameReadyScene>().closGameReadyMenuBtnEvent+=new gameReadyScene.closGameReadyMenuBtnHandleEvent(FromGameReadyToBigLvSceneStateNormal);
		gameReadySceneObj.GetComponent<gameReadyScene>().closeGameReadyMenuToShopEvent+=new gameReadyScene.closeGameReadyMenuToShopHandleEvent(SetGameReadySceneStateToBigLvShowShop);
		gameReadySceneObj.GetComponent<gameReadyScene>().showAddPowerMenuEvent+=new gameReadyScene.showAddPowerMenuHandleEvent(FromGameReadyToBigLvSceneStateAddPower);
		gameReadySceneObj.GetComponent<gameReadyScene>().gameStartBtnEvent+=new gameReadyScene.gameStartBtnHandleEvent(ToNextBtnPress);
		gameReadySceneObj.GetComponent<gameReadyScene>().closeChildMenuPlaySoundEvent+=new gameReadyScene.closeChildMenuPlaySoundHandleEvent(PlaySoundOfCancelS);
		gameReadySceneObj.GetComponent<gameReadyScene>().openChildMenuPlaySoundEvent+=new gameReadyScene.openChildMenuPlaySoundHandleEvent(PlaySoundOfWindowS);
		gameReadySceneObj.GetComponent<gameReadyScene>().updateTotalGemEvent+=new gameReadyScene.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
		
		shopSceneObj_android.GetComponent<shopMenu>().closeMenuPlaySoundEvent+=new shopMenu.closeMenuPlaySoundHandleEvent(BackBtnPressOnDevice);
		shopSceneObj_android.GetComponent<shopMenu>().updateTotalGemEvent+=new shopMenu.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
		shopSceneObj_android.GetComponent<shopMenu>().playWindowSoundEvent+=new shopMenu.playWindowSoundHandleEvent(PlaySoundOfWindowS);
		shopSceneObj_android.GetComponent<shopMenu>().playCancelSoundEvent+=new shopMenu.playCancelSoundHandleEvent(PlaySoundOfCancelS);
		
		pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().closePieceExMenuEvent+=new pieceExchangeMenu.closePieceExMenuHandleEvent(SetBigLvSceneStateNormal);
		pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().openPieceExMenuSoundEvent+=new pieceExchangeMenu.openPieceExMenuSoundHandleEvent(PlaySoundOfWindowS);
		pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().closePieceExChildMenuSoundEvent+=new pieceExchangeMenu.closePieceExChildMenuSoundHandleEvent(PlaySoundOfCancelS);
		
		pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().closPieceExchangeMenuBtnToShopEvent+=new pieceExchangeMenu.closPieceExchangeMenuBtnToShopHandleEvent(SetBigLvSceneStateShowShop);
		pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().updateTotalGemEvent+=new pieceExchangeMenu.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
		
		achiMenuObj.GetComponent<achiListMenu>().closeAchiListMenuEvent+=new achiListMenu.closeAchiListMenuHandleEvent(SetBigLvSceneStateNormal);
		achiCompleteCheckObj.GetComponent<achiCheckObj>().closePopupAchiCompleteMenuEvent+=new achiCheckObj.closePopupAchiCompleteMenuHandleEvent(PlaySoundOfCancelS);
		achiCompleteCheckObj.GetComponent<achiCheckObj>().updateTotalGemAndPropsEvent+=new achiCheckObj.updateTotalGemAndPropsHandleEvent(UpdateAllShowGemObjs);
		
		pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().closePcUpgradeMenuEvent+=new pcUpgradeMenu_new.closePcUpgradeMenuHandleEvent(SetBigLvSceneStateNormal);
		pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().closeChildMenuEvent+=new pcUpgradeMenu_new.closeChildMenuHandleEvent(PlaySoundOfCancelS);
		pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().updateTotalGemsEvent+=new pcUpgradeMenu_new.updateTotalGemsHandleEvent(UpdateAllShowGemObjs);
		pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().GoToShopEvent+=new pcUpgradeMenu_new.GoToShopHandleEvent(SetBigLvSceneStateShowShop);
		
		pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().playWindowSoundEvent+=new pcUpgradeMenu_new.playWindowSoundHandleEvent(PlaySoundOfWindowS);
		
		if (mailMenuObj != null) {
			mailMenuObj.GetComponent<mailListMenu>().closeMailListMenuEvent+=new mailListMenu.closeMailListMenuHandleEvent(SetBigLvSceneStateNormal);
			mailMenuObj.GetComponent<mailListMenu>().GetMailListFinishedEvent+=new mailListMenu.GetMailListFinishedHandleEvent(GetMailListOver);
			mailMenuObj.GetComponent<mailListMenu>().playCancelSoundEvent+=new mailListMenu.playCancelSoundHandleEvent(PlaySoundOfCancelS);
			mailMenuObj.GetComponent<mailListMenu>().updateTotalGemEvent+=new mailListMenu.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
			mailMenuObj.GetComponent<mailListMenu>().playWindowSoundEvent+=new mailListMenu.playWindowSoundHandleEvent(PlaySoundOfWindowS);
			
		}
		if(activitysMenuObj!=null){
			
			activitysMenuObj.GetComponent<activitysListMenuManager>().closeListMenuEvent+=new activitysListMenuManager.closeListMenuHandleEvent(SetBigLvSceneStateNormal);
			activitysMenuObj.GetComponent<activitysListMenuManager>().playCancelSoundEvent+=new activitysListMenuManager.playCancelSoundHandleEvent(PlaySoundOfCancelS);
			activitysMenuObj.GetComponent<activitysListMenuManager>().updateTotalGemEvent+=new activitysListMenuManager.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
			activitysMenuObj.GetComponent<activitysListMenuManager>().playWindowSoundEvent+=new activitysListMenuManager.playWindowSoundHandleEvent(PlaySoundOfWindowS);
			activitysMenuObj.GetComponent<activitysListMenuManager>().closeSelfMenuAndShowShopSceneEvent+=new activitysListMenuManager.closeSelfMenuAndShowShopSceneHandleEvent(SetBigLvSceneStateShowShop);
			activitysMenuObj.GetComponent<activitysListMenuManager>().sendMsgForGetOneDayLoginAwardEvent+=new activitysListMenuManager.sendMsgForGetOneDayLoginAwardHandleEvent(AskGetOneDayLoginAwardActivityAward);
		}
		
		// Despite its name, this flag only ends up in SetIsAllowDrag at the end of InitSelf,
		// turning map dragging on or off.
		bool isNeedShowShopSceneBtns=false;
		
		if(currSceneIndex==GameDate.SceneName.BigLv
		   ||currSceneIndex==GameDate.SceneName.Shop
		   ||currSceneIndex==GameDate.SceneName.GameReady){
			GameDate.SceneName theOutScecnName=currSceneIndex;
			
			ShowBigSelectScene();
			HideMainMenuScene();
			
			// ShowBigSelectScene has just set currSceneIndex to BigLv; putting Shop back lets the
			// shop branch below open the shop over the map.
			if(theOutScecnName==GameDate.SceneName.Shop){
				//暂时重置currSceneIndex为Shop，防止showShop按钮被显示
				currSceneIndex=theOutScecnName;
			}
			
			// Each saved map sub-state reopens its own menu; GetOre, GetTreasure and any state not
			// listed fall back to Normal with dragging allowed, and growTask keeps its state
			// without reopening anything.
			if(currBigLvState==GameDate.BigLvShowState.AddPowerMenu){
				addPowerDockObj.GetComponent<addPowerMenu>().InitAddPowerMenu();
			}else if(currBigLvState==GameDate.BigLvShowState.GetOreMenu||currBigLvState==GameDate.BigLvShowState.GetTreasureMenu){
				currBigLvState=GameDate.BigLvShowState.Normal;
				GameDate.SetCurrBigLvShowState(currBigLvState);
				isNeedShowShopSceneBtns=true;
			}else if(currBigLvState==GameDate.BigLvShowState.SignMenu){
				((registDock)(registDockObj.GetComponent("registDock"))).CheckIsShowRegistMenuInBigLvScene();
			}else if(currBigLvState==GameDate.BigLvShowState.SettingMenu){
				SettingBtnPress();
			}else if(currBigLvState==GameDate.BigLvShowState.PieceExchange){
				InitPieceExMenu();
			}else if(currBigLvState==GameDate.BigLvShowState.Achievement){
				InitAchievementMenu();
			}else if(currBigLvState==GameDate.BigLvShowState.PcUpgrade){
				InitPcUpgradeMenu();
			}else if(currBigLvState==GameDate.BigLvShowState.lianXiKeFu){
				LianXiKeFuBtnPress();
			}else if(currBigLvState==GameDate.BigLvShowState.growTask){   
			}else {
				currBigLvState=GameDate.BigLvShowState.Normal;
				GameDate.SetCurrBigLvShowState(currBigLvState);
				isNeedShowShopSceneBtns=true;
			}
				
			
			if(currSceneIndex==GameDate.SceneName.GameReady){
				ShowGameReadyScene();
				HideShopScene();
				HideBigMenuScene();
			}else if(currSceneIndex==GameDate.SceneName.Shop){
				// The shop keeps dragging off, so the flag is cleared here.
				ShowShopScene();
				isNeedShowShopSceneBtns=false;
			}else{
				HideShopScene();
				//do nothing
			}
			
		}else{
			//其他情况场景均定位为主menu场景
			HideBigMenuScene();
			HideShopScene();
			ShowMainMenuScene();
			
			isNeedShowShopSceneBtns=true;
		}
		
		// Dragging is set up last, after the buttons used for the avoid rectangles have been shown
		// or hidden.
		InitDraggingControl();
		InitDraggingControlAvoidBtns();
		SetIsAllowDrag(isNeedShowShopSceneBtns);
	}
	
	
	/// <summary>
	/// ///////////////////////TServApi////////////
	/// </summary>
	private void CheckLoaclServiceVersionResponse(){
		// Unsubscribes first so the handler runs once; it only advances the map state from 0,
		// leaving 1 or 2 untouched.
		TLoacleFileMananger.Response-=CheckLoaclServiceVersionResponse;
		if(isStartCreateMapSceneState==0){
			isStartCreateMapSceneState=1;
		}
		isNetVersionCheckOver=true;
	}
	/// <summary>
	/// Sends the activity update check and the mail list request once, when the network is ready.
	/// On a first launch it polls every 5 seconds until the version check has succeeded and no UUID
	/// request is still needed; otherwise it gives up silently if the version check failed.
	/// </summary>
	private void DownLoadServiceMsgs(){
		
		
		
		
		if(isFirstTimeLaunchAppForUpdatWebVersionFromService){
			if(TVersion.NetSuccess==false||isNetVersionCheckOver==false){
				Invoke("DownLoadServiceMsgs",5f);
				return;
			}
			// While TUuid.Check reports a UUID is needed, each pass re-sends NetUUID and tries
			// again 5 seconds later.
			if(TUuid.Check()){
				TUuid.NetUUID();
				Invoke("DownLoadServiceMsgs",5f);
				return;
			}
		}else{
			//版本号检查
			if(TVersion.NetSuccess==false){
				return;
			}
		}
		
		// Reached only after the readiness checks, so the flag is set just once, when the requests
		// are really sent.
		if(isDownLoadServiceMsgDone){return;}
		isDownLoadServiceMsgDone=true;
		
		TUpdateActivity.NetIsNeedUpdateActivity(2);
		TUpdateActivity.UpdateActivityResponse+=NeedClearActivityData;
		
		//设置初始化邮箱的回调
		mailMenuObj.GetComponent<mailListMenu>().InitTMailManagerResponse();
		//请求邮件列表
		mailMenuObj.GetComponent<mailListMenu>().AskServiceToGetMailList();
	}
	
	/// <summary>
	/// Handles a single reply: id 2 with state 1 sets GameDate.isNeedClearAcitve01, which
	/// GetAllActivityInfosOver later acts on.
	/// </summary>
	private void NeedClearActivityData(int aid,int astate){
		TUpdateActivity.UpdateActivityResponse-=NeedClearActivityData;
		
		if(aid==2&&astate==1){
			Debug.LogWarning("从服务器这边确认蔬菜奇缘活动数据已更新，需要清除本地计算数据");
			GameDate.isNeedClearAcitve01=true;
		}
	}
	
	/// <summary>
	/// Setting this flag unlocks the first step of the server-data ladder in Update.
	/// </summary>
	private void GetMailListOver(){
		hasDownloadInfoSign_mail=true;
	}
	//从服务器得到数据，检查是否创建service
	private bool CheckIsCreateServiceObj(){
		// Looks the shared service object up by name; if none exists it creates one from the
		// serviceObjPfb resource at the root, names it so later lookups find it, and returns true.
		// Only in that case is GetAllActivityInfosOver subscribed, so activity data is awaited
		// only when this Start created the service.
		if(GameObject.Find("serviceObj")==null){
			//没创建
			//设置初始化服务的回调
			TActivityManager.InitFinishResponse+=GetAllActivityInfosOver;
			
			//创建服务对象
			serviceObj=(GameObject)Instantiate (Resources.Load ("serviceObjPfb"));
			
			serviceObj.name="serviceObj";
			serviceObj.transform.name="serviceObj";
			serviceObj.transform.parent=null;
			serviceObj.transform.localPosition=Vector3.zero;
			
			return true;
		}else{
			//已创建
			
			serviceObj=GameObject.Find("serviceObj");
			
			return false;
		}
		
	}
	
	/// <summary>
	/// Uses the existing TActivityManagerPfb object when one can be found, otherwise creates it
	/// under serviceObj; either way tActivityManagerObj is set, which CheckIsShowActivityBtn needs
	/// before it can show the activity button.
	/// </summary>
	private void CreateTActivityManagerAndAskList(){
		
		if(!GameObject.Find("TActivityManagerPfb")){
			
			tActivityManagerObj=(GameObject)Instantiate (Resources.Load ("TActivityManagerPfb"));
			
			tActivityManagerObj.name="TActivityManagerPfb";
			tActivityManagerObj.transform.name="TActivityManagerPfb";
			tActivityManagerObj.transform.parent=serviceObj.transform;
			tActivityManagerObj.transform.localPosition=Vector3.zero;
			
		}else{
			
			tActivityManagerObj=GameObject.Find("TActivityManagerPfb");
			
		}
		
		
	}
	
	private void AskAnnouncement(){
		
	}
	
	private void GetResponseForAnnounce(){
		
	}
	
	
	#region 下载服务响应********
	
	/// <summary>
	/// Reports true once the announcement has arrived, or once both mail and activity data have;
	/// Update uses it to refresh the red point signs.
	/// </summary>
	private bool HasDownLoadAllServiceMsg(){
		bool isHaveDownloadAllSign=false;
		
		if(hasDownloadInfoSign_announcement||(hasDownloadInfoSign_mail&&hasDownloadInfoSign_activity)){
			isHaveDownloadAllSign=true;
		}
		
		return isHaveDownloadAllSign;
	}
	

	/// <summary>
	/// When the activity data has finished loading and isNeedClearAcitve01 is already set, resets
	/// the Active01 local data: free times to the maximum, today's date stored, reward signs
	/// cleared, start date from the daily mission activity, fake coins reset. It then unsubscribes
	/// and marks activity data loaded. The reset only happens if the flag is true at the moment
	/// this runs.
	/// </summary>
	private void GetAllActivityInfosOver(){
		if(GameDate.isNeedClearAcitve01){
			GameDate.SetActive01Times(GameDate.MaxFreeTimesForActive01);
			
			GameDate.StoreTodayForPlayDayForActive01();
			
			GameDate.ResetAllRewardExchangeHasTakenSignForActive01();
			
			
			//活动时间信息
			DailyMissionActivity ac=TActivityManager.Instance.GetDailyMissionActivity();
			
			// Stores the daily mission activity's start year, month and day as the Active01 open
			// time.
			GameDate.StoreCurrOpenTimeForActive01(ac.STime._year,ac.STime._month,ac.STime._day);
			
			GameDate.ResetTotalFakeCoins01();
			GameDate.ResetFakeCoin01ForOnce();
			
			GameDate.isNeedClearAcitve01=false;
			
			Debug.LogWarning("已经清除活动的本地计算数据");
		}
		
		TActivityManager.InitFinishResponse-=GetAllActivityInfosOver;
		
		ToShowActivitysBtn();
	}
	
	/// <summary>
	/// Sets hasDownloadInfoSign_activity, which lets the ladder in Update move on and
	/// ActivityBtnPress open its menu, then updates the activity button.
	/// </summary>
	private void ToShowActivitysBtn(){
		hasDownloadInfoSign_activity=true;
		CheckIsShowActivityBtn();
	}
	
	
	
	/// <summary>
	/// Clears the login-day flag before the request so ActivityBtnPress refuses to open until
	/// GetLoginAwardUserLoginStateOk reports back.
	/// </summary>
	private void AskLoginDaysForLoginAwardActivity(){
		TLoginAward.LoginResponse+=GetLoginAwardUserLoginStateOk;
		
		hasDownloadInfoSign_loginDayNum_loginAwardActivity=false;
		TLoginAward.NetLoginUser();
	}
	
	private void GetLoginAwardUserLoginStateOk(){
		TLoginAward.LoginResponse-=GetLoginAwardUserLoginStateOk;
		
		hasDownloadInfoSign_loginDayNum_loginAwardActivity=true;
	}
	
	/// <summary>
	/// Wired to the activity menu's award request: both the reply and the no-response handler are
	/// subscribed before NetAward is sent, and the state goes to 1 until one of them answers.
	/// </summary>
	private void AskGetOneDayLoginAwardActivityAward(string oneDayAwardId){
		
		WaitStateForResponseForGetOneDayLoginAward=1;
		
		TLoginAward.Response+=GetResponseForNetAward;
		
		TLoginAward.GetRewardErrorWithNoNetResponse+=GetRewardResponseForNetError;
		
		TLoginAward.NetAward(oneDayAwardId);
	}
	
	/// <summary>
	/// Both handlers are removed here and in GetRewardResponseForNetError, so whichever answer
	/// comes first detaches both and a late second answer is never handled.
	/// </summary>
	private void GetResponseForNetAward(int state,string awardID){
		TLoginAward.Response-=GetResponseForNetAward;
		
		TLoginAward.GetRewardErrorWithNoNetResponse-=GetRewardResponseForNetError;
		
		loginAwardActivityResponseState=state;
		loginAwardActivityResponseAwardId=awardID;
		
		WaitStateForResponseForGetOneDayLoginAward=2;
	}
	
	/// <summary>
	/// A failed request sets the state to 3, which Update forwards to the activity menu as a
	/// network error.
	/// </summary>
	private void GetRewardResponseForNetError(){
		TLoginAward.Response-=GetResponseForNetAward;
		
		TLoginAward.GetRewardErrorWithNoNetResponse-=GetRewardResponseForNetError;
		
		WaitStateForResponseForGetOneDayLoginAward=3;
	}
	
	#endregion
	
	
	/// <summary>
	/// Hands the drag component the map bounds from the four anchor objects: top and bottom y, left
	/// and right x.
	/// </summary>
	private void InitDraggingControl(){
		
		((DraggingControl)(myTrans.GetComponent("DraggingControl"))).InitDraggingControl(true,anchorTopObj.position.y,anchorBottomObj.position.y,anchorLeftObj.position.x,anchorRightObj.position.x);
	}
	/// <summary>
	/// Builds one row per button as x, y, width and height, in the order listed, and stores them as
	/// DraggingControl.avoidBtnsRectArr, the button areas that dragging should avoid.
	/// </summary>
	private void InitDraggingControlAvoidBtns(){
		Vector4 rtAddPowerBtnRect=GetPowerBtnRect();
		Vector4 rtAddGemBtnRect=GetAddGemBtnRect();
		Vector4 regisBtnRect=GetSignBtnRect();
		Vector4 settingBtnRect=GetSettingBtnRect();
		Vector4 pieceExchangeBtnRect=GetPieceExchangeBtnRect();
		Vector4 achiBtnRect=GetAchieveBtnRect();
		Vector4 pcUpgradeBtnRect=GetPcBtnRect();
		Vector4 shopBtnRect=GetShopBtnRect();
		Vector4 growTaskBtnRect=GetGrowTaskBtnRect();
		Vector4 mailBtnRect=GetMailBtnRect();
		Vector4 activityBtnRect=GetActivityBtnRect();
		Vector4 drawerBtnRect=GetDrawerBtnRect();
		
		Vector4 lianxiKefuBtnRect=GetLianXiKeFuBtnRect();
		Vector4 tiyanLibaoBtnRect=GetTiYanLiBaoBtnRect();
		Vector4 backToMainMenuBtnForIosrect=GetBackToMainMenuBtnForIosRect();
		
		((DraggingControl)(myTrans.GetComponent("DraggingControl"))).avoidBtnsRectArr=new float[,]{
			{rtAddPowerBtnRect.x,rtAddPowerBtnRect.y,rtAddPowerBtnRect.z,rtAddPowerBtnRect.w},
			{rtAddGemBtnRect.x,rtAddGemBtnRect.y,rtAddGemBtnRect.z,rtAddGemBtnRect.w},
			{regisBtnRect.x,regisBtnRect.y,regisBtnRect.z,regisBtnRect.w},
			{settingBtnRect.x,settingBtnRect.y,settingBtnRect.z,settingBtnRect.w},
			{pieceExchangeBtnRect.x,pieceExchangeBtnRect.y,pieceExchangeBtnRect.z,pieceExchangeBtnRect.w},
			{achiBtnRect.x,achiBtnRect.y,achiBtnRect.z,achiBtnRect.w},
			{pcUpgradeBtnRect.x,pcUpgradeBtnRect.y,pcUpgradeBtnRect.z,pcUpgradeBtnRect.w},
			{shopBtnRect.x,shopBtnRect.y,shopBtnRect.z,shopBtnRect.w},
			{growTaskBtnRect.x,growTaskBtnRect.y,growTaskBtnRect.z,growTaskBtnRect.w},
			{mailBtnRect.x,mailBtnRect.y,mailBtnRect.z,mailBtnRect.w},
			{activityBtnRect.x,activityBtnRect.y,activityBtnRect.z,activityBtnRect.w},
			{drawerBtnRect.x,drawerBtnRect.y,drawerBtnRect.z,drawerBtnRect.w},
			{lianxiKefuBtnRect.x,lianxiKefuBtnRect.y,lianxiKefuBtnRect.z,lianxiKefuBtnRect.w},
			{tiyanLibaoBtnRect.x,tiyanLibaoBtnRect.y,tiyanLibaoBtnRect.z,tiyanLibaoBtnRect.w},
			{backToMainMenuBtnForIosrect.x,backToMainMenuBtnForIosrect.y,backToMainMenuBtnForIosrect.z,backToMainMenuBtnForIosrect.w}
		};
	}
	
	/// <summary>
	/// Turns map dragging on or off through DraggingControl; nearly every menu open turns it off
	/// and every return to the plain map turns it back on.
	/// </summary>
	private void SetIsAllowDrag(bool isAllowDrag){
		if(isAllowDrag){
			((DraggingControl)(myTrans.GetComponent("DraggingControl"))).StartTouch();
		}else{
			((DraggingControl)myTrans.GetComponent("DraggingControl")).EndTouch();
		}
	}
	
	/// <summary>
	/// Each Get...Rect starts half the width left of the button's position and half the height
	/// above it, then gives the full width and height; for a power button at (100, 200) this gives
	/// (75, 226, 50, 52).
	/// </summary>
	private Vector4 GetPowerBtnRect(){
		Vector4 result=new Vector4(addPowerBtnObj.transform.position.x-25,addPowerBtnObj.transform.position.y+26,50,52);
		
		return result;
	}
	private Vector4 GetAddGemBtnRect(){
		Vector4 result=new Vector4(addGemBtnObj.transform.position.x-25,addGemBtnObj.transform.position.y+26,50,52);
		
		return result;
	}
	private Vector4 GetSignBtnRect(){
		// The sign button's box is 8 units taller than it is wide, while its top edge still sits
		// 52 units above the button's position.
		Vector4 result=new Vector4(regisBtnObjInBigLvScene.transform.position.x-48,regisBtnObjInBigLvScene.transform.position.y+52,96,96+8);
		
		return result;
	}
	private Vector4 GetSettingBtnRect(){
		Vector4 result=new Vector4(settingBtnObj.transform.position.x-52.5f,settingBtnObj.transform.position.y+55.5f,105,111);
		
		return result;
	}
	private Vector4 GetPieceExchangeBtnRect(){
		Vector4 result=new Vector4(pieceExBtnObj.transform.position.x-49.5f,pieceExBtnObj.transform.position.y+52.5f,99,105);
		
		return result;
	}
	private Vector4 GetAchieveBtnRect(){
		Vector4 result=new Vector4(achiBtnObj.transform.position.x-52,achiBtnObj.transform.position.y+65.5f,104,131);
		
		return result;
	}
	private Vector4 GetPcBtnRect(){
		Vector4 result=new Vector4(pcUpgradeBtnObj.transform.position.x-53.5f,pcUpgradeBtnObj.transform.position.y+58,107,116);
		
		return result;
	}
	private Vector4 GetShopBtnRect(){
		Vector4 result=new Vector4(shopBtnObj.transform.position.x-65.5f,shopBtnObj.transform.position.y+62.5f,131,125);
		
		return result;
	}	
	
	private Vector4 GetAnnouncementBtnRect(){
		Vector4 result=new Vector4(announcementBtnObj.transform.position.x-47,announcementBtnObj.transform.position.y+55,94,110);
		
		return result;
	}
	private Vector4 GetGrowTaskBtnRect(){
		Vector4 result=new Vector4(growTaskBtnObj.transform.position.x-59.5f,growTaskBtnObj.transform.position.y+54,119,108);
		
		return result;
	}
	
	private Vector4 GetMailBtnRect(){
		Vector4 result=new Vector4(mailBtnObj.transform.position.x-50.5f,mailBtnObj.transform.position.y+52.5f,101,105);
		
		return result;
	}
	private Vector4 GetActivityBtnRect(){
		Vector4 result=new Vector4(activityBtnObj.transform.position.x-47.5f,activityBtnObj.transform.position.y+53,95,106);
		
		return result;
	}
	private Vector4 GetDrawerBtnRect(){
		Vector4 result=new Vector4(drawerBtnObj.transform.position.x-40,drawerBtnObj.transform.position.y+36.5f,80,73);
		
		return result;
	}	
	private Vector4 GetLianXiKeFuBtnRect(){
		Vector4 result=new Vector4(lianXiKeFuBtnObj.transform.position.x-52.5f,lianXiKeFuBtnObj.transform.position.y+41,105,82);
		
		return result;
	}
	private Vector4 GetTiYanLiBaoBtnRect(){
		Vector4 result=new Vector4(tiYanBagOpenBtnObj.transform.position.x-52.5f,tiYanBagOpenBtnObj.transform.position.y+50,105,100);
		
		return result;
	}
	/// <summary>
	/// This button gets an empty rectangle: every component is left at zero.
	/// </summary>
	private Vector4 GetBackToMainMenuBtnForIosRect(){
		Vector4 result=Vector4.zero;
		
		result=new Vector4();
		return result;
	}
	
	
	/// <summary>
	/// Saves Main as the current scene with Launch as the previous one, hides every map HUD button,
	/// and plays the first title animation once. The title buttons stay hidden until
	/// ShowStartBtnAndChangeSpineAniForMainMenuScene runs 1.2 seconds later.
	/// </summary>
	private void ShowMainMenuScene(){
		currSceneIndex=GameDate.SceneName.Main;
		GameDate.SetCurrentSceneIndex(currSceneIndex);
		lastSceneIndex=GameDate.SceneName.Launch;
		GameDate.SetLastSceneIndex(lastSceneIndex);
		
		// The title screen shares the scene with the map, so each map HUD object has to be
		// switched off by hand here.
		shopBtnObj.SetActive(false);
		lianXiKeFuBtnObj.SetActive(false);
		tiYanBagOpenBtnObj.SetActive(false);
		backToMainMenuBtnOnlyShowForIos.SetActive(false);
		drawerMenuObj.SetActive(false);
		pcUpgradeBtnObj.SetActive(false);
		growTaskBtnObj.SetActive(false);
		mailBtnObj.SetActive(false);
		activityBtnObj.SetActive(false);
		
		addPowerBtnObj.SetActive(false);
		addGemBtnObj.SetActive(false);
		mainMenuSceneObj.SetActive (true);
		
		startBtnObjInMainMenuScene.SetActive(false);
		settingBtnObjInMainMenuScene.SetActive(false);
		lianXiKeFuBtnObjInMainMenuScene.SetActive(false);
		vipBtnObjInMainMenuScene.SetActive(false);
		yiXinLabelObjInMainMenuScene.SetActive(false);
		moreBtnObjInMainMenuScene.SetActive(false);
		
		if(mainMenuSpineAniObj!=null){
			mainMenuSpineAniObj.GetComponent<SpineAnimation>().Play("event1",false,false);
		}
		
		Invoke("ShowStartBtnAndChangeSpineAniForMainMenuScene",1.2f);
	}
	
	/// <summary>
	/// Shows the title buttons: start always, the others only when CorSpecification has a state
	/// other than NULL for their function code or the platform layer allows them; then loops the
	/// second animation.
	/// </summary>
	private void ShowStartBtnAndChangeSpineAniForMainMenuScene(){
		
		startBtnObjInMainMenuScene.SetActive(true);
		if(CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.ABOUT)!=CorSpecification.CorType.NULL){
			settingBtnObjInMainMenuScene.SetActive(true);
		}else{
			settingBtnObjInMainMenuScene.SetActive(false);
		}
		if(CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.CONNECTUS)!=CorSpecification.CorType.NULL){
			lianXiKeFuBtnObjInMainMenuScene.SetActive(true);
		}else{
			lianXiKeFuBtnObjInMainMenuScene.SetActive(false);
		}
		bool canMoreGame = PlatformInterface.getInstance().isMoreGame();
		moreBtnObjInMainMenuScene.SetActive(canMoreGame);
		if(PlatformInterface.getInstance().isRewardEnable()){
			vipBtnObjInMainMenuScene.SetActive(true);
		}else{
			vipBtnObjInMainMenuScene.SetActive(false);
		}
		if(CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.SLOGO)!=CorSpecification.CorType.NULL){
			yiXinLabelObjInMainMenuScene.SetActive(true);
		}else{
			yiXinLabelObjInMainMenuScene.SetActive(false);
		}
		
		if(mainMenuSpineAniObj!=null){
			mainMenuSpineAniObj.GetComponent<SpineAnimation>().Play("event2",true,true);
		}
	}
	
	/// <summary>
	/// Records Main as the previous scene before hiding the title screen.
	/// </summary>
	private void HideMainMenuScene(){
		lastSceneIndex=GameDate.SceneName.Main;
		GameDate.SetLastSceneIndex(lastSceneIndex);
		mainMenuSceneObj.SetActive (false);
	}
	
	/// <summary>
	/// Start from the title screen: ignored before start-up ends, while dragging is in progress, or
	/// while the quit, setting, vip input, sign-in or lianXiKeFu overlays are open.
	/// </summary>
	private void StartBtnPress(){
		
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState){
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.Main
		     ||(QuitApp!=null&&QuitApp.activeSelf==true)
		     ||(settingMenuObj!=null&&settingMenuObj.activeSelf==true)
		   ||vipInputRewardControl.isShowingVipInputRewardMenuSign
		   ||(registDock.instance!=null&&registDock.instance.GetIsShowingRegistMachineForRegist())
		  || lianXiKeFuMenuObjInMainMenu.activeSelf==true){
			return;
		}
		
		
		//检查是否有签到数据
		if(!((registDock)(registDockObj.GetComponent("registDock"))).CheckIsShowRegistMenuInMainScene()){
			// When the sign-in menu is not shown, the player goes straight to the map; when it is
			// shown, the map is reached later through the registDock event wired in InitSelf to
			// ToNextBtnPress.
			ToNextBtnPress();
		}
		
		
	}
	
	/// <summary>
	/// Before the pc upgrade map tutorial is finished, the button only shows on level 4 once the
	/// GetYfEnoughToUpgradePcTip sign is set; after that tutorial it always shows.
	/// </summary>
	private bool IsAllowShowPcUpgradeBtn(){
		bool isAllow=false;
		
		int currBigLvIndex=GameDate.GetHasPassedBigLvNums()+1;
		if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3)==false){
			//pc地图引导显示检查
			//第4关前，第一次打大关结束后和tip引导消失前不显示pc地图
			if(currBigLvIndex==4&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip)==true){
				isAllow=true;
			}
		}else{
			isAllow=true;
		}
		
		return isAllow;
	}
	/// <summary>
	/// Before the piece exchange tutorial is finished, the button only shows while level 9 is the
	/// current level; afterwards it always shows.
	/// </summary>
	private bool IsAllowShowPieceExchangeBtn(){
		bool isAllow=false;
		
		
		int currBigLvIndex=GameDate.GetHasPassedBigLvNums()+1;
		if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8)==false){
			//点击兑换碎片按钮引导
			if(currBigLvIndex==9){
				isAllow=true;
			}
		}else{
			isAllow=true;
		}
		
		return isAllow;
	}
	
	/// <summary>
	/// The announcement button follows the download flag directly.
	/// </summary>
	private void CheckIsShowAnnouncementBtn(){
		announcementBtnObj.SetActive(hasDownloadInfoSign_announcement);
	}
	
	/// <summary>
	/// Only acts on the map; calls from other scenes leave the mail button as it is.
	/// </summary>
	private void CheckIsShowMailBtn(){
		if(currSceneIndex!=GameDate.SceneName.BigLv){
			return;
		}
		
		if(currSceneIndex==GameDate.SceneName.GameReady){
			mailBtnObj.SetActive(false);
		}else{
			mailBtnObj.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Shows the activity button when at least one of the four activities is inside its open time.
	/// Without the activity manager object it hides the button, which can happen when activity data
	/// arrives before the ladder in Update has created the manager.
	/// </summary>
	private void CheckIsShowActivityBtn(){
		
		if(activityBtnObj==null){
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.BigLv){
			return;
		}
		if(currSceneIndex==GameDate.SceneName.BigLv&&tActivityManagerObj==null){
			activityBtnObj.SetActive(false);
			return;
		}
		
		LoginAwardActivity loginAwardAc=tActivityManagerObj.GetComponent<TActivityManager>().GetLoginAwardActivity();
		DailyMissionActivity dailyMissionAc=tActivityManagerObj.GetComponent<TActivityManager>().GetDailyMissionActivity();
		LimitPacketManager limitPacketAc=tActivityManagerObj.GetComponent<TActivityManager>().GetLimitPacketActivity();
		LimitShopMarketActivity limitShopMarketAc=tActivityManagerObj.GetComponent<TActivityManager>().GetLimitShopMarketActivity();
		
		
		// Each activity's start and end times are checked against the current time separately; the
		// button hides only when all four are closed.
		bool isShowAc01=GameDate.IsNowTimeInOpenTime(loginAwardAc.STime,loginAwardAc.ETime);
		bool isShowAc12=GameDate.IsNowTimeInOpenTime(dailyMissionAc.STime,dailyMissionAc.ETime);
		bool isShowAc15=GameDate.IsNowTimeInOpenTime(limitPacketAc.STime,limitPacketAc.ETime);
		bool isShowAc16=GameDate.IsNowTimeInOpenTime(limitShopMarketAc.STime,limitShopMarketAc.ETime);
		
		if(!isShowAc01&&!isShowAc12&&!isShowAc15&&!isShowAc16){
			activityBtnObj.SetActive (false);
		} else {
			activityBtnObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Works out where the next level's flag will sit on the map and, if that point is too far
	/// down, shifts the map up and saves the new offset. Either way it sets
	/// hasCheckMapPosForMovingFlag, which Update waits for before placing the flag.
	/// </summary>
	private void CheckIsNeedResetMapForMovingFlag(){
		//检查当前是否需要待准备通过的大关卡移动到地图中点以下，而不是遮挡在菜单下 
		//将当前玩家的图标重定位到大关卡按钮区
		int nextWaitingBigNo=GameDate.GetNextWaitToPassLevelIndex()-1;
		// The next level index is 1-based, so index 4 reads bigLvBtnPosArr[3].
		Vector2 nextWaitingBtnPos=posInMainMenu.bigLvBtnPosArr[nextWaitingBigNo];
		Vector3 nextBtnPos_WorldPos=new Vector3(nextWaitingBtnPos.x,nextWaitingBtnPos.y-60,0f);
		
		//将玩家图标的当前位置计算大关卡按钮转换后的地图中位置
		float lastAchorY=GameDate.GetBigLvSceneObjLastAnchorOffsetY();
		// Subtracting 60 before GetPlayerFlagPosBy adds 60 back, so the height used is the
		// button's own y plus the parent's y, plus the last saved map offset.
		nextBtnPos_WorldPos=GetPlayerFlagPosBy(nextBtnPos_WorldPos)+new Vector3(0,lastAchorY,0);
		
		//计算高出地图中心后落差是否大于屏幕大小（相当于计算屏幕开始的位置位于距离下锚点的位置3/5处）
		float screenHeight=screenAnchorTopTrans.position.y-screenAnchorDownTrans.position.y;
		float minYPosToSetLoacleAnchor=anchorLeftObj.position.y;
		
		// The map moves when the point lies 0.3 screen heights or more below anchorLeftObj's y;
		// with a screen 1000 high and that y at 0, a point at -400 passes (-400 <= -300).
		if(nextBtnPos_WorldPos.y<=minYPosToSetLoacleAnchor-screenHeight/2*0.6f){
			
			// The shift puts the point 0.1 screen heights below the reference line: in the same
			// example delt is 0 - 100 - (-400) = 300, so the offset grows by 300.
			float delt=minYPosToSetLoacleAnchor-screenHeight*0.1f-nextBtnPos_WorldPos.y;
			
			float newLocalAnchorOffsetY=lastAchorY+delt;
			bigSelectSceneObj.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels = new Vector2(0f, newLocalAnchorOffsetY);
			//保存地图节点锚点的记录，保证在移动地图后能回归
			GameDate.SetBigLvSceneObjLastAnchorOffsetY(newLocalAnchorOffsetY);
		}
		
		hasCheckMapPosForMovingFlag=true;
	}
	
	/// <summary>
	/// Re-shows the power and gem buttons after ShowGameReadyScene or ShowMainMenuScene hid them,
	/// and sets both to z 0 in either case.
	/// </summary>
	private void SetAddPowerBtnAndAddGemBtnPosZ(bool isShowingGameReadyScene){
		
		//恢复按钮的显示
		addPowerBtnObj.SetActive(true);
		addGemBtnObj.SetActive(true);
		
		if(isShowingGameReadyScene==false){
			//设置在顶层
			addPowerBtnObj.transform.position=new Vector3(addPowerBtnObj.transform.position.x,addPowerBtnObj.transform.position.y,0);
			addGemBtnObj.transform.position=new Vector3(addGemBtnObj.transform.position.x,addGemBtnObj.transform.position.y,0);
		}else{
			//设置在低层，不被遮挡gameReadyScene
			addPowerBtnObj.transform.position=new Vector3(addPowerBtnObj.transform.position.x,addPowerBtnObj.transform.position.y,0);
			addGemBtnObj.transform.position=new Vector3(addGemBtnObj.transform.position.x,addGemBtnObj.transform.position.y,0);
		}
	}
	
	/// <summary>
	/// Records BigLv as the current scene, restores the saved map offset, then decides which HUD
	/// buttons appear from CorSpecification states and progress. The level buttons are built only
	/// on the first call, and later calls just refresh the gem count. It always ends by showing the
	/// map and enabling dragging.
	/// </summary>
	private void ShowBigSelectScene(){
		currSceneIndex=GameDate.SceneName.BigLv;
		GameDate.SetCurrentSceneIndex(currSceneIndex);

		bigSelectSceneObj.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels=new Vector2(0f,GameDate.GetBigLvSceneObjLastAnchorOffsetY());
		
		// Any save past level 3 without Wandou unlocked gets it unlocked here.
		if(GameDate.GetHasPassedBigLvNums()>3&&!GameDate.GetIsOnePcUnlock(LevelMapType.Wandou)){
			//临时解决 从第3关跳过第4关直接到4.1的地图问题
			GameDate.SetIsOnePcUnlock(LevelMapType.Wandou);
		}
		
		//初始化控制显示控制
		shopBtnObj.SetActive(true);
		
		if(CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.CONNECTUS)!=CorSpecification.CorType.NULL){
			lianXiKeFuBtnObj.SetActive(true);
		}else{
			lianXiKeFuBtnObj.SetActive(false);
		}
		
		// The tiYan bag button needs at least 8 passed levels, a non-NULL EXPERIENCE state and no
		// earlier purchase.
		if(GameDate.GetHasPassedBigLvNums()>=8&&CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.EXPERIENCE)!=CorSpecification.CorType.NULL&&!GameDate.GetHasBuyTiYanBagSign()){
			tiYanBagOpenBtnObj.SetActive(true);
		}else{
			tiYanBagOpenBtnObj.SetActive(false);
		}
		
		if(CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.ABOUT)!=CorSpecification.CorType.NULL){
			settingBtnObj.SetActive(true);
		}else{
			settingBtnObj.SetActive(false);
		}
		
		if(IsAllowShowPieceExchangeBtn()){
			pieceExBtnObj.SetActive(true);
		}else{
			pieceExBtnObj.SetActive(false);
		}
		
		drawerMenuObj.SetActive(true);
		
		CheckIsShowAnnouncementBtn();
		
		CheckIsShowMailBtn();
		
		CheckIsShowActivityBtn();
		
		backToMainMenuBtnOnlyShowForIos.SetActive(false);
		
		if(IsAllowShowPcUpgradeBtn()){
			pcUpgradeBtnObj.SetActive(true);
		}else{
			pcUpgradeBtnObj.SetActive(false);
		}
		
		SetAddPowerBtnAndAddGemBtnPosZ(false);
		
		// hasInitBigSelectScene is set before InitBigSelectScene runs, so the tutorial check in
		// Update, which also tests it, can start on the next frame.
		if(hasInitBigSelectScene==false){
			ShowTotalGemNumInBigLvScene();
			hasInitBigSelectScene=true;
			InitBigSelectScene();
		}else{
			UpdateTotalGemNumInBigLvScene();
		}
		
		ActiveBigSelectScene ();
	}
	
	/// <summary>
	/// Decides whether a newly opened level gets the flag animation, creates every level button
	/// from the btnPfb resource, and puts the flag on the next level or hands the move over to
	/// Update. It reads the camera of the object named tk2dCamera for the buttons.
	/// </summary>
	private void InitBigSelectScene(){
		Camera theMoveableButtonCamera=GameObject.Find("tk2dCamera").transform.GetComponent<tk2dCamera>().camera;
		
		int nextLv=GameDate.GetNextWaitToPassLevelIndex();
		
		isNeedMovePlayerFlag=false;
		isPlayerFlagMoving=false;
		bool isOpenNewLv=false;
		
		// Passed count equal to the next-wait index means that level was just cleared and the
		// index has not moved on yet; the last level is excluded so the index never goes past
		// maxBigLevelNum.
		if(GameDate.GetHasPassedBigLvNums()==nextLv&&nextLv!=GameDate.maxBigLevelNum){
			//要跳转到下一层主题查看关卡
			
			//检查是否是通关新关卡的情况,引导动画显示
			//如果下一关是未解锁的开始引导关卡，则不显示；
			if(GameDate.GetIsNeedShowAutoAniForOpenNewLv()){
				// If the level being opened still has its map tutorial pending, there is no flag
				// animation: the flag is placed straight on the new level and the open sound
				// plays; otherwise the flag is animated. For example, with nextLv 3 and the pc
				// upgrade tutorial unfinished, level 4 opens without the animation.
				if(nextLv+1==2&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv2Btn)==false
					||(nextLv+1==3&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv3Btn)==false)
					||(nextLv+1==4&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3)==false)
					||(nextLv+1==5&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv5Btn)==false)
					||(nextLv+1==6&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv6Btn)==false)
					||(nextLv+1==7&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv7Btn)==false)
					||(nextLv+1==8&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv8Btn)==false)
					||(nextLv+1==9&&tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8)==false)){
					isNeedMovePlayerFlag=false;
					isOpenNewLv=true;
					
					//播放开启新大关的声音
					PlaySoundOfOpenNewLevel();
				}else{
					isNeedMovePlayerFlag=true;
					isPlayerFlagMoving=true;
				}
				
				// Clears the "show auto animation" request so the animation choice above is made
				// only once per newly cleared level.
				GameDate.SetIsNeedShowAutoAniForOpenNewLvInBigLv();
			}
			
			
			
			//暂时移动到大关卡显示场景
			nextLv++;
			// The advanced index is stored so later loads start from the new level; for example 3
			// passed with index 3 becomes index 4.
			GameDate.SetNextWaitToPassLevelIndex(nextLv);
		}
		
		// The flag starts from the level before the next one: nextLv 4 gives 3, and nextLv 1 would
		// give 0, clamped to 1.
		fromBigLvNo=(nextLv-1)<=0?1:(nextLv-1);
		
		
		
		//一次性申请所有的大关卡按钮/创建大关卡按钮对象 
		for(int i=0;i<GameDate.maxBigLevelNum;i++){
			// Buttons are created for every level, locked or not; a button whose resource fails to
			// load still leaves its null slot in btnsArr.
			GameObject lvBtnObj=(GameObject)Instantiate (Resources.Load ("btnPfb"));
			
			
			if(lvBtnObj!=null){
				lvBtnObj.transform.parent=bigLvBtnsParentObj.transform;
				
				
				((tk2dCameraAnchor)lvBtnObj.GetComponent("tk2dCameraAnchor")).enabled=false;
				
				// The button's camera anchor is disabled first, and then its local position comes
				// from the posInMainMenu table.
				float btnXPos=posInMainMenu.bigLvBtnPosArr[i].x;
				float btnYPos=posInMainMenu.bigLvBtnPosArr[i].y;
				
				lvBtnObj.transform.localPosition=new Vector3(btnXPos,btnYPos,0f);
				
				
				((btnPfb)lvBtnObj.GetComponent("btnPfb")).InitOneBtn(theMoveableButtonCamera,i+1);
				((btnPfb)lvBtnObj.GetComponent("btnPfb")).tapOneLevelBtnEvent+=new btnPfb.tapOneSelectBtnHandleEvent(TapLvBtn);
			}
			
			//parent 不用destory
			btnsArr[i]=lvBtnObj;
		}
		
		// Without an animation the flag is placed at once, and the map is only recentred when a
		// level opened; with an animation, recentring must run so Update can start the move.
		if(isNeedMovePlayerFlag==false){
			Vector2 nextBtnPos=posInMainMenu.bigLvBtnPosArr[nextLv-1];
			Vector3 nextBtnPos_WorldPos=new Vector3(nextBtnPos.x,nextBtnPos.y,0f);
			nextBtnPos_WorldPos=GetPlayerFlagPosBy(nextBtnPos_WorldPos);
			
			playerFlagObj.transform.position=nextBtnPos_WorldPos;
			
			//如果开启了新大关，检查当前是否需要待准备通过的大关卡移动到地图中点以下，而不是遮挡在菜单下 
			if(isOpenNewLv){
				CheckIsNeedResetMapForMovingFlag();
			}
		}else{
			//移动地图后重定位新大关卡到地图中间
			CheckIsNeedResetMapForMovingFlag();
		}
	}
	
	/// <summary>
	/// Turns a button's table position into the flag's world position by adding the buttons' parent
	/// world position, 60 up and 1 nearer in z; a parent at (0,-200,10) and a button at (120,300,0)
	/// give (120,160,9).
	/// </summary>
	private Vector3 GetPlayerFlagPosBy(Vector3 oneBigLvBtnPos){
		Vector3 bigLvBtnsParentObjPos=bigLvBtnsParentObj.transform.position;
		
		Vector3 playerFlagCurrWorldPos=new Vector3(bigLvBtnsParentObjPos.x+oneBigLvBtnPos.x,
		                                           bigLvBtnsParentObjPos.y+oneBigLvBtnPos.y+60,
		                                           bigLvBtnsParentObjPos.z+oneBigLvBtnPos.z-1);
		
		return playerFlagCurrWorldPos;
	}
	/// <summary>
	/// The target is the next-wait level, 1-based, so index 4 targets bigLvBtnPosArr[3].
	/// </summary>
	private void ShowPlayerFlagMoveAni(){
		//获取上一个关卡记录的位置
		int nextLv=GameDate.GetNextWaitToPassLevelIndex();
		nextLv--;
		Vector2 targetBtnPos=posInMainMenu.bigLvBtnPosArr[nextLv];
		Vector3 targetBtnPos_WorldPos=new Vector3(targetBtnPos.x,targetBtnPos.y,0f);
		targetBtnPos_WorldPos=GetPlayerFlagPosBy(targetBtnPos_WorldPos);
		
		// The linear 1.8 s tween finishes before AutoTapBigLvBtnPress runs at 2 s.
		iTween.MoveTo(playerFlagObj,iTween.Hash("position",targetBtnPos_WorldPos,"time",1.8f,"easetype","linear"));
		
		Invoke("AutoTapBigLvBtnPress",2f);
	}
	/// <summary>
	/// Ends the flag animation and opens the new level: isPlayerFlagMoving is cleared first,
	/// because TapLvBtn ignores taps while it is true.
	/// </summary>
	private void AutoTapBigLvBtnPress(){
		
		CloseTutorialForCanClose();
		
		PlaySoundOfOpenNewLevel();
		
		isPlayerFlagMoving=false;
		int nextLv=GameDate.GetNextWaitToPassLevelIndex();
		TapLvBtn (nextLv);
	}
	
	private void PlaySoundOfOpenNewLevel(){
		GameDate.PlaySound(audio, openNewLevelS);
	}
	
	/// <summary>
	/// Showing the map always re-enables dragging.
	/// </summary>
	private void ActiveBigSelectScene(){
		bigSelectSceneObj.SetActive (true);
		SetIsAllowDrag (true);
	}
	
	/// <summary>
	/// When going to the ready screen only the level buttons are hidden, leaving the map behind it;
	/// HideGameReadyScene shows them again. This is why ToNextBtnPress switches currSceneIndex to
	/// GameReady before calling this.
	/// </summary>
	private void HideBigMenuScene(){
		lastSceneIndex=GameDate.SceneName.BigLv;
		GameDate.SetLastSceneIndex(lastSceneIndex);
		
		if(currSceneIndex==GameDate.SceneName.GameReady){
			bigLvBtnsParentObj.SetActive(false);
		}else{
			bigSelectSceneObj.SetActive (false);
		}
		SetIsAllowDrag (false);
	}
	
	/// <summary>
	/// Receives the 1-based level number from each btnPfb tap event and from AutoTapBigLvBtnPress;
	/// outside the map it does nothing, otherwise it records the level, closes any tutorial and
	/// opens the ready screen.
	/// </summary>
	public void TapLvBtn(int btnIndex){
		if(DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine){
			return;
		}
		if (currSceneIndex == GameDate.SceneName.BigLv) {
			GameDate.bigLevelIndex = btnIndex;
		} else {
			return;
		}
		
		CloseTutorial();
		
		ToNextBtnPress ();
	}
	
	/// <summary>
	/// Looks the tutorial up by the name tutorialPfb and closes it only when the static showing
	/// flag is set.
	/// </summary>
	private void CloseTutorial(){
		if(tutorialPfb.isShowingTutorial){
			
			if(GameObject.Find("tutorialPfb")!=null){
			((tutorialPfb)GameObject.Find("tutorialPfb").GetComponent("tutorialPfb")).CloseTutorial();
		}
		}
	}
	
	/// <summary>
	/// Used by most buttons so a tap first dismisses a tutorial that allows closing; tutorials that
	/// do not allow closing stay up.
	/// </summary>
	private void CloseTutorialForCanClose(){
		if(tutorialPfb.IsShowingCanCloseTutorial){
			CloseTutorial();
		}
	}
	#region LianXi
	/// <summary>
	/// Opens the lianXiKeFu menu from the plain map only, after the shared guards, and saves the
	/// state so a reload reopens it through InitSelf.
	/// </summary>
	private void LianXiKeFuBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.BigLv||currBigLvState!=GameDate.BigLvShowState.Normal){
			return;
		}
		
		currBigLvState=GameDate.BigLvShowState.lianXiKeFu;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);
		ShowLianXiKeFuMenu();
	}
	
	private void ShowLianXiKeFuMenu(){
		lianXiKeFuMenuObj.SetActive(true);
	}
	
	/// <summary>
	/// Hides the menu and returns the map to Normal, which also restores dragging.
	/// </summary>
	private void CloseLianXiKeFuBtnPress(){
		lianXiKeFuMenuObj.SetActive(false);
		SetBigLvSceneStateNormal();
	}
	#endregion
	
	#region tiYanBag
	/// <summary>
	/// After a purchase the button is hidden and the menu reference dropped instead of opening;
	/// otherwise the menu opens from the plain map with dragging off.
	/// </summary>
	private void TiYanBagOpenBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(GameDate.GetHasBuyTiYanBagSign()){
			//已经购买过
			tiYanBagOpenBtnObj.SetActive(false);
			
			tiYanBagMenuObj=null;
			
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.BigLv||currBigLvState!=GameDate.BigLvShowState.Normal){
			return;
		}
		
		currBigLvState=GameDate.BigLvShowState.tiYanLiBao;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);
		ShowTiYanLiBaoMenu();
	}
	/// <summary>
	/// The menu is created lazily from the buyTiYanBagMenuPfb resource the first time, placed at
	/// anchorTopObj's x, anchorLeftObj's y and z -250, and its events are wired once; later opens
	/// reuse it.
	/// </summary>
	private void ShowTiYanLiBaoMenu(){
		if(tiYanBagMenuObj==null){
			tiYanBagMenuObj=(GameObject)Instantiate(Resources.Load("buyTiYanBagMenuPfb"));
			tiYanBagMenuObj.transform.parent=null;
			tiYanBagMenuObj.transform.name="buyTiYanBagMenu";
			
			tiYanBagMenuObj.transform.position=new Vector3(anchorTopObj.transform.position.x,anchorLeftObj.transform.position.y,-250f);
			
			CorSpecification.CorType showingType=CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.EXPERIENCE);
			Camera tk2camera=shopBtnObj.GetComponent<tk2dButton>().viewCamera;
			tiYanBagMenuObj.GetComponent<buyTiYanBagMenu>().InitTiYanBag(showingType,tk2camera);
			
			tiYanBagMenuObj.GetComponent<buyTiYanBagMenu>().closeBuySpecialBagMenuBtnPressEvent+=new buyTiYanBagMenu.closeBuySpecialBagMenuBtnPressHandleEvent(CloseTiYanLiBaoMenuDone);
			tiYanBagMenuObj.GetComponent<buyTiYanBagMenu>().closeMenuPlaySoundEvent+=new buyTiYanBagMenu.closeMenuPlaySoundHandleEvent(PlaySoundOfCancelS);
			tiYanBagMenuObj.GetComponent<buyTiYanBagMenu>().playWindowSoundEvent+=new buyTiYanBagMenu.playWindowSoundHandleEvent(PlaySoundOfWindowS);
			tiYanBagMenuObj.GetComponent<buyTiYanBagMenu>().updateTotalGemEvent+=new buyTiYanBagMenu.updateTotalGemHandleEvent(UpdateAllShowGemObjs);
			
			tiYanBagMenuObj.GetComponent<buyTiYanBagMenu>().closeTiYanMenuBtnToShopEvent+=new buyTiYanBagMenu.closeTiYanMenuBtnToShopHandleEvent(SetBigLvSceneStateShowShop);
		}
		tiYanBagMenuObj.SetActive(true);
	}
	/// <summary>
	/// Without a purchase the menu is only hidden for reuse; after a purchase the reference is
	/// dropped, so any later open would create a new one.
	/// </summary>
	private void CloseTiYanLiBaoMenuDone(){
		
		if(GameDate.GetHasBuyTiYanBagSign()==false){
			tiYanBagOpenBtnObj.SetActive(true);
			
			tiYanBagMenuObj.SetActive(false);
		}else{
			tiYanBagOpenBtnObj.SetActive(false);
			
			tiYanBagMenuObj=null;
		}
		
		SetBigLvSceneStateNormal();
	}
	#endregion
	
	#region shopScene
	/// <summary>
	/// Opens the shop from the map; the add-coin and add-gem buttons also come through here after
	/// setting their page flags.
	/// </summary>
	private void ShopBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.BigLv){
			return;
		}
		
		GameDate.PlaySound(audio,clickS);
		
		ShowShopScene();
	}
	
	/// <summary>
	/// Switches to the shop scene and resets the map state to Normal. The first visit only
	/// positions the shop and opens page 1; later visits choose the page from the tap flags, page 2
	/// for the coin button and page 1 otherwise. Dragging is always turned off.
	/// </summary>
	private void ShowShopScene(){		

		currSceneIndex=GameDate.SceneName.Shop;
		GameDate.SetCurrentSceneIndex(currSceneIndex);
		currBigLvState=GameDate.BigLvShowState.Normal;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		if(hasInitShopScene==false){
			hasInitShopScene=true;
			
			// On the ThreeAndFour screen scale the shop is shifted 100 pixels down through its
			// camera anchor offset.
			if(ScreenScale.Instance.scaleType==ScreenScale.ScaleType.ThreeAndFour){
				shopSceneObj_android.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels = new Vector2 (0f, -100f);
			}else{
				shopSceneObj_android.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels = new Vector2 (0f, 0f);
			}
			
			InitShopScene ();
		}else{
			// Read before ActiveShopScene runs, so it tells whether the shop was already showing.
			bool isWasShowingShopScene=shopSceneObj_android.activeSelf;
			
			if(currBigLvState==GameDate.BigLvShowState.Normal&&isTapRTAddPropBtn){
				isTapRTAddPropBtn=false;
				shopSceneObj_android.GetComponent<shopMenu>().InitShopMenu (2);
			}else if(isWasShowingShopScene||currBigLvState==GameDate.BigLvShowState.AddPowerMenu||currBigLvState==GameDate.BigLvShowState.GetOreMenu||currBigLvState==GameDate.BigLvShowState.GetTreasureMenu||(currBigLvState==GameDate.BigLvShowState.Normal&&isTapRTAddGemBtn)){
				isTapRTAddGemBtn=false;
				shopSceneObj_android.GetComponent<shopMenu>().InitShopMenu (1);
			}else{
				shopSceneObj_android.GetComponent<shopMenu>().InitShopMenu (1);
			}
		}
		
		SetIsAllowDrag (false);
		ActiveShopScene ();
	}
	
	//初始化商店页面
	private void InitShopScene(){
		shopSceneObj_android.GetComponent<shopMenu>().InitShopMenu (1);
	}

	private void ActiveShopScene(){
		shopSceneObj_android.SetActive (true);
	}
	
	/// <summary>
	/// The shop button comes back only when the current scene is already BigLv, and dragging
	/// resumes only in the Normal state; callers must set the scene first.
	/// </summary>
	private void HideShopScene(){
		shopSceneObj_android.SetActive (false);
		if(currSceneIndex==GameDate.SceneName.BigLv){
			shopBtnObj.SetActive(true);
		}
		if(currBigLvState==GameDate.BigLvShowState.Normal){
			SetIsAllowDrag(true);
		}
	}
	#endregion
	
	#region Piece
	/// <summary>
	/// Opens piece exchange from the plain map or while it is already open, once the quit panel is
	/// closed and the shared guards pass.
	/// </summary>
	private void PieceExchangeBtnPress(){
		
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if((QuitApp != null && QuitApp.activeSelf==true)||(currSceneIndex!=GameDate.SceneName.BigLv
		                                                   ||(currBigLvState!=GameDate.BigLvShowState.Normal&&currBigLvState!=GameDate.BigLvShowState.PieceExchange))){
			return;
		}

        //(图层置顶让遮太能遮住最顶部其他图层元素)
        if (tutorialPfb.isShowingTutorial && pieceExBtnObj != null)
        {
            // While a tutorial shows, a button still pulled forward has its z set back to the
            // setting button's and the tutorial is closed, ending the piece exchange tutorial on
            // this tap.
            if (pieceExBtnObj.transform.position.z != settingBtnObj.transform.position.z)
            {
                pieceExBtnObj.transform.position = new Vector3(pieceExBtnObj.transform.position.x, pieceExBtnObj.transform.position.y, settingBtnObj.transform.position.z);
                CloseTutorial();
            }
        }
		
		currBigLvState=GameDate.BigLvShowState.PieceExchange;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);
		InitPieceExMenu();
	}
	
	private void InitPieceExMenu(){
		pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().InitPieceExchangeMenu();
	}
	
	#endregion
	
	#region chengjiu
	/// <summary>
	/// Opens the achievement list from the plain map or while it is already open; opening clears
	/// the new-achievement sign before the menu is built.
	/// </summary>
	private void AchiBtnPress(){
		CloseTutorialForCanClose ();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}

		if((QuitApp != null && QuitApp.activeSelf==true)||(currSceneIndex!=GameDate.SceneName.BigLv
		                                                   ||(currBigLvState!=GameDate.BigLvShowState.Normal&&currBigLvState!=GameDate.BigLvShowState.Achievement))){
			return;
		}
		
		currBigLvState=GameDate.BigLvShowState.Achievement;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);
		
		GameDate.SetIsNewAchievementCompleteSign(false);
		
		InitAchievementMenu();
	}
	
	private void InitAchievementMenu(){
		achiMenuObj.GetComponent<achiListMenu>().InitAchiListMenu();
	}
	
	#endregion
	
	#region pcUpgrade
	/// <summary>
	/// Opens the pc upgrade menu from the plain map or while it is already open; if the button is
	/// still pulled forward for its tutorial, its z is reset to the shop button's and the tutorial
	/// is closed.
	/// </summary>
	private void PcUpgradeBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.BigLv
		   ||(currBigLvState!=GameDate.BigLvShowState.Normal&&currBigLvState!=GameDate.BigLvShowState.PcUpgrade)){
			return;
		}
		
		//(图层置顶让遮太能遮住最顶部其他图层元素)
		if(tutorialPfb.isShowingTutorial&&pcUpgradeBtnObj!=null){
			if(pcUpgradeBtnObj.transform.position.z!=shopBtnObj.transform.position.z){
				pcUpgradeBtnObj.transform.position=new Vector3(pcUpgradeBtnObj.transform.position.x,pcUpgradeBtnObj.transform.position.y,shopBtnObj.transform.position.z);
				CloseTutorial();
			}
		}
		
		currBigLvState=GameDate.BigLvShowState.PcUpgrade;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);		
		
		InitPcUpgradeMenu();
	}
	
	private void InitPcUpgradeMenu(){
		pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().InitPcUpgradeMenu();
	}
	#endregion
	
	#region AddCoin
	/// <summary>
	/// Takes fewer guards than the other buttons; ShopBtnPress then applies the full set and the
	/// map-only check.
	/// </summary>
	private void AddCoinBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||isPlayerFlagMoving){
			return;
		}
		isTapRTAddPropBtn=true;
		ShopBtnPress();
	}
	#endregion
	
	#region AddGem
	/// <summary>
	/// Marks the gem route so ShowShopScene picks page 1, then opens the shop through ShopBtnPress.
	/// </summary>
	private void AddGemBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}

		isTapRTAddGemBtn=true;
		ShopBtnPress();
	}
	#endregion
	
	#region gameReadyScene
	
	#region 力量管理
	/// <summary>
	/// Opens the power menu from the plain map. The pop-up sound plays before the scene and state
	/// check, so a tap outside the plain map still sounds.
	/// </summary>
	private void AddPowerBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		GameDate.PlaySound(audio,popUpS);
		
		if(currSceneIndex!=GameDate.SceneName.BigLv||currBigLvState!=GameDate.BigLvShowState.Normal){
			return;
		}
		
		
		currBigLvState=GameDate.BigLvShowState.AddPowerMenu;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);
		
		addPowerDockObj.GetComponent<addPowerMenu>().InitAddPowerMenu();
	}
	#endregion
	
	
	
	/// <summary>
	/// Hides all map HUD buttons except power and gems, re-showing those two through
	/// SetAddPowerBtnAndAddGemBtnPosZ. The ready screen is rebuilt the first time and whenever its
	/// lastShowBigLvNo differs from the chosen level; otherwise only its pc level display is
	/// refreshed.
	/// </summary>
	private void ShowGameReadyScene(){
		currSceneIndex=GameDate.SceneName.GameReady;
		GameDate.SetCurrentSceneIndex(currSceneIndex);
		
		shopBtnObj.SetActive(false);
		lianXiKeFuBtnObj.SetActive(false);
		tiYanBagOpenBtnObj.SetActive(false);
		drawerMenuObj.SetActive(false);
		pcUpgradeBtnObj.SetActive(false);
		announcementBtnObj.SetActive(false);
		growTaskBtnObj.SetActive(false);
		mailBtnObj.SetActive(false);
		activityBtnObj.SetActive(false);
		backToMainMenuBtnOnlyShowForIos.SetActive(false);

		SetAddPowerBtnAndAddGemBtnPosZ(true);
		
		if(hasInitGameReadyScene == false||gameReadySceneObj.GetComponent<gameReadyScene>().lastShowBigLvNo!=GameDate.bigLevelIndex){
			hasInitGameReadyScene = true;
			InitGameReadyScene ();
		}
		ActiveGameReadyScene ();
	}
	
	private void InitGameReadyScene(){
		gameReadySceneObj.GetComponent<gameReadyScene>().InitGameReadyScene ();
	}
	
	private void ActiveGameReadyScene(){
		gameReadySceneObj.GetComponent<gameReadyScene>().UpdateSelectPcLvDsp ();
		gameReadySceneObj.SetActive (true);
	}
	
	/// <summary>
	/// Hiding the ready screen brings back the level buttons that HideBigMenuScene hid for it.
	/// </summary>
	private void HideGameReadyScene(){
		gameReadySceneObj.SetActive (false);
		
		//恢复大关卡菜单的显示
		if(bigLvBtnsParentObj.activeSelf==false){
			bigLvBtnsParentObj.SetActive(true);
		}
	}
	
	#endregion
	
	#region ToNextScene
	/// <summary>
	/// Wired in InitSelf to the shop's close event; it unwinds one layer per call, from the shop,
	/// the ready screen or the innermost map sub-menu. Nothing happens after the ready screen's
	/// start was tapped, during flag movement, or while a tutorial that cannot be closed is
	/// showing.
	/// </summary>
	private void BackBtnPressOnDevice(){
		if(gameReadySceneObj != null && gameReadySceneObj.GetComponent<gameReadyScene>().hasTapStartBtn){
			return;
		}


		//有引导时候关闭引导显示
        if (tutorialPfb.isShowingTutorial && GameObject.Find("tutorialPfb") != null)
        {
			if(tutorialPfb.IsShowingCanCloseTutorial){
				CloseTutorial();
			}else{
				return;
			}
			
		}
		
		// A closable tutorial was closed just above; if the flag still reports a tutorial or the
		// flag is moving, this press stops here.
		if (tutorialPfb.isShowingTutorial || isPlayerFlagMoving) {
			return;
		}
		
		
		if (currSceneIndex == GameDate.SceneName.Shop) {
			PlaySoundOfCancelS();
			
			// ShowBigSelectScene must run before HideShopScene: it sets currSceneIndex to BigLv,
			// which HideShopScene needs to re-show the shop button.
			ShowBigSelectScene();
			HideShopScene();
			GameDate.SetCurrentSceneIndex(currSceneIndex);
			if(currSceneIndex==GameDate.SceneName.BigLv){
				shopBtnObj.SetActive(true);
			}
			lastSceneIndex=GameDate.SceneName.Main;
			GameDate.SetLastSceneIndex(lastSceneIndex);
			
			//检查是否显示签到红点
			((redPointSignControl)(myTrans.GetComponent("redPointSignControl"))).UpdateAllRedPointSigns();
		} else if (currSceneIndex == GameDate.SceneName.GameReady) {
			PlaySoundOfCancelS();
			// In the ready screen's Normal state, an open four-rect animation closes first, then
			// the special bag menu, and only then does the press return to the map; in
			// ShowPcChooseMenu it only closes the pc choice.
			gameReadyScene.GameReadyShowState theGrShowState=gameReadySceneObj.GetComponent<gameReadyScene>().grShowState;
			if(theGrShowState==gameReadyScene.GameReadyShowState.Normal){
				
				if(gameReadySceneObj.GetComponent<gameReadyScene>().CheckIsPlayingFourRectSpine()){
					gameReadySceneObj.GetComponent<gameReadyScene>().CloseFourRectSpineBtnPress();
				}else if(buySpecialBagMenu.isShowingBuySpecialBagMenu){
					if(GameObject.Find("buySpecialBagMenuPfb")!=null){
						GameObject.Find("buySpecialBagMenuPfb").GetComponent<buySpecialBagMenu>().CloseBtnPress();
					}
				}else{
					ShowBigSelectScene ();
					HideGameReadyScene ();
					lastSceneIndex=GameDate.SceneName.Main;
					GameDate.SetLastSceneIndex(lastSceneIndex);
					
				}
			}else if(theGrShowState==gameReadyScene.GameReadyShowState.ShowPcChooseMenu){
				gameReadySceneObj.GetComponent<gameReadyScene>().ClosePcChooseMenuBtnPress();
			}
		} else if (currSceneIndex == GameDate.SceneName.BigLv) {
			// On the plain map the press goes back to the title screen; with a sub-menu open it
			// closes that menu. SetBigLvSceneStateNormal is called here for the sign, power, ore
			// or treasure and setting menus, while the other menus reset the state through their
			// close events wired in InitSelf.
			if (currBigLvState == GameDate.BigLvShowState.Normal) {
				PlaySoundOfCancelS();
				HideBigMenuScene ();
				ShowMainMenuScene ();
			}else if(currBigLvState==GameDate.BigLvShowState.SignMenu){
				((registDock)(registDockObj.GetComponent("registDock"))).CloseRegistMenu();
				SetBigLvSceneStateNormal();
			}else if(currBigLvState==GameDate.BigLvShowState.AddPowerMenu){
				((addPowerMenu)(addPowerDockObj.GetComponent("addPowerMenu"))).CloseAddMenuBtnPress();
				SetBigLvSceneStateNormal();
			}else if(currBigLvState == GameDate.BigLvShowState.GetOreMenu||currBigLvState == GameDate.BigLvShowState.GetTreasureMenu){
				if(oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().isOpenTMenuObj.activeSelf){
					oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().CloseToOpenTreasureBtnPress();
				}else if(oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().oneValueMenuObj.activeSelf){
					oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().CloseOneValueBtnPress();
				}else if(oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().lessMoneyForTMenuObj.activeSelf){
					oreAndTreasureMenuObj.GetComponent<OreAndTreasueMenu>().closeLessMenuBtnPress();
				}
				SetBigLvSceneStateNormal();
			}else if(currBigLvState==GameDate.BigLvShowState.SettingMenu){
				((settingPfb)(settingMenuObj.GetComponent("settingPfb"))).CloseBtnPress();
				SetBigLvSceneStateNormal();
			}else if(currBigLvState==GameDate.BigLvShowState.PieceExchange){
				// showStateInPeMenu picks the close call: 0 closes the list, 1 closes the gem
				// exchange and 2 presses OK.
				int thePeMenuShowState=pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().showStateInPeMenu;
				if(thePeMenuShowState==0){
					pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().ClosePieceListExMenuBtnPress();
				}else if(thePeMenuShowState==1){
					pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().CloseExchangePieceWithGemBtnPress();
				}else if(thePeMenuShowState==2){
					pieceExchangeMenuObj.GetComponent<pieceExchangeMenu>().OkBtnPress();
				}
			}else if(currBigLvState==GameDate.BigLvShowState.Achievement){
				achiMenuObj.GetComponent<achiListMenu>().CloseBtnPress();
			}else if(currBigLvState==GameDate.BigLvShowState.PcUpgrade){
				// showingChildMenuState picks the matching close call, from 0 for the menu itself
				// to 4 for the less-gem tip; other values do nothing.
				int showingChildMenuState=pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().showingChildMenuState;
				if(showingChildMenuState==0){
					pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().CloseBtnPress();
				}else if(showingChildMenuState==1){
					pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().CloseBtnPressInIapSuccessMenu();
				}else if(showingChildMenuState==2){
					pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().CloseBtnPressInTopPcLvTipMenu();
				}else if(showingChildMenuState==3){
					pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().CloseBtnPressInLessYfTipMenu();
				}else if(showingChildMenuState==4){
					pcUpMenuObj.GetComponent<pcUpgradeMenu_new>().CloseBtnPressInLessGemMenu();
				}
			}else if(currBigLvState==GameDate.BigLvShowState.lianXiKeFu){
				CloseLianXiKeFuBtnPress();
			}else if(currBigLvState==GameDate.BigLvShowState.mail){
				int showingChildMenuState=mailMenuObj.GetComponent<mailListMenu>().showingChildMenuState;
				if(showingChildMenuState==0){
					mailMenuObj.GetComponent<mailListMenu>().CloseBtnPress();
				}else if(showingChildMenuState==1){
					mailMenuObj.GetComponent<mailListMenu>().CloseOneMailMenuByTapBackBtnInDevice();
				}else if(showingChildMenuState==2){
					mailMenuObj.GetComponent<mailListMenu>().CloseGetRewardMenu();
				}
			}else if(currBigLvState==GameDate.BigLvShowState.activity){
				// On each activity page only the plain page state closes the whole list; the login
				// page also closes its reward or error pop-up, and other states ignore the press.
				AListShowState currListShowingPageState=activitysMenuObj.GetComponent<activitysListMenuManager>().currListShowingPageState;
				
				if(currListShowingPageState==AListShowState.ShowActivityPage_login){
					LoginPageShowState currLoginPageShowState=activitysMenuObj.GetComponent<activitysListMenuManager>().currLoginPageShowState;
					if(currLoginPageShowState==LoginPageShowState.StayOnlyLoginPageMenu){
						activitysMenuObj.GetComponent<activitysListMenuManager>().CloseActivitysListMenuBtnPress();
					}else if(currLoginPageShowState==LoginPageShowState.ShowGetOneDayLoginRewardMenu){
						activitysMenuObj.GetComponent<activitysListMenuManager>().CloseGetLoginRewardMenu();
					}else if(currLoginPageShowState==LoginPageShowState.ShowErrorTipMenuForCantGetOneDayLoginAward){
						activitysMenuObj.GetComponent<activitysListMenuManager>().CloseErrorTipMenu();
					}
				}else if(currListShowingPageState==AListShowState.ShowActivityPage_dailyMisson){
					DailyMissionPageShowState currDailyMissionPageShowState=activitysMenuObj.GetComponent<activitysListMenuManager>().currDailyMissionPageShowState;
					if(currDailyMissionPageShowState==DailyMissionPageShowState.StayOnlyDailyMissionPageMenu){
						activitysMenuObj.GetComponent<activitysListMenuManager>().CloseActivitysListMenuBtnPress();
					}
				}else if(currListShowingPageState==AListShowState.ShowActivityPage_limitShop){
					LimitShopPageShowState currLmtShopPageShowState=activitysMenuObj.GetComponent<activitysListMenuManager>().currLmtShopPageShowState;
					if(currLmtShopPageShowState==LimitShopPageShowState.StayOnlyLimitShopPageMenu){
						activitysMenuObj.GetComponent<activitysListMenuManager>().CloseActivitysListMenuBtnPress();
					}
				}
			}
		}
	}
	/// <summary>
	/// Forwards to the platform's more-games action only when the platform reports it available.
	/// </summary>
	private void MoreGameBtnPressInMainMenu(){
		if(!PlatformInterface.getInstance().isMoreGame()) return;
		PlatformInterface.getInstance().clickMoreGame();
	}
	#region 在主菜单内的点击按钮回调
	/// <summary>
	/// Opens the lianXiKeFu menu on the title screen when no other title overlay is open; while it
	/// is open the back key and StartBtnPress ignore input.
	/// </summary>
	private void LianXiKeFuBtnInMainMenuPress(){
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||isPlayerFlagMoving){
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.Main
		   ||(QuitApp != null && QuitApp.activeSelf==true)
		   ||vipInputRewardControl.isShowingVipInputRewardMenuSign
		   ||(registDock.instance!=null&&registDock.instance.GetIsShowingRegistMachineForRegist())
			||lianXiKeFuMenuObjInMainMenu.activeSelf==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.Main){
			return;
		}
		
		//开启界面
		lianXiKeFuMenuObjInMainMenu.SetActive(true);
	}
	
	private void CloseLianXiKeFuBtnInMainMenuPress(){
		
		if(lianXiKeFuMenuObjInMainMenu.activeSelf){
			lianXiKeFuMenuObjInMainMenu.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens settings from the title screen, creating them from the settingPfb resource when no
	/// settings object is held. Closing clears the reference through
	/// CloseSettingPfbInMainMenuSceneDone, so the next open builds them again.
	/// </summary>
	private void SettingBtnPressInMainMenu(){
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||isPlayerFlagMoving){
			return;
		}
		if(currSceneIndex!=GameDate.SceneName.Main
		   ||(QuitApp != null && QuitApp.activeSelf==true)
		   ||vipInputRewardControl.isShowingVipInputRewardMenuSign
		   ||(registDock.instance!=null&&registDock.instance.GetIsShowingRegistMachineForRegist())
			||lianXiKeFuMenuObjInMainMenu.activeSelf==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.Main){
			return;
		}
		
		//开启界面
		if(settingMenuObj==null){
			settingMenuObj=(GameObject)Instantiate (Resources.Load ("settingPfb"));
			((settingPfb)(settingMenuObj.GetComponent ("settingPfb"))).InitSetting();
			((settingPfb)(settingMenuObj.GetComponent ("settingPfb"))).closSettingMenuBtnEvent+=new settingPfb.closeSettingMenuBtnHandleEvent(CloseSettingPfbInMainMenuSceneDone);
		}
		settingMenuObj.SetActive(true);
	}
	
	/// <summary>
	/// Dropping the reference also makes the back key and StartBtnPress treat settings as closed,
	/// since both test settingMenuObj for null.
	/// </summary>
	private void CloseSettingPfbInMainMenuSceneDone(){
		settingMenuObj=null;
	}
	
	#endregion
	
	
	/// <summary>
	/// Opens settings from the plain map or while they are already open; when this method creates
	/// them, their close event returns the map to Normal and the object is kept for reuse.
	/// </summary>
	private void SettingBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.BigLv
		   ||(currBigLvState!=GameDate.BigLvShowState.Normal&&currBigLvState!=GameDate.BigLvShowState.SettingMenu)){
			return;
		}
		
		currBigLvState=GameDate.BigLvShowState.SettingMenu;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);		
		
		//开启界面
		if(settingMenuObj==null){
			settingMenuObj=(GameObject)Instantiate (Resources.Load ("settingPfb"));
			((settingPfb)(settingMenuObj.GetComponent ("settingPfb"))).InitSetting();
			((settingPfb)(settingMenuObj.GetComponent ("settingPfb"))).closSettingMenuBtnEvent+=new settingPfb.closeSettingMenuBtnHandleEvent(SetBigLvSceneStateNormal);
		}
		settingMenuObj.SetActive(true);
	}
	#region drawer
	/// <summary>
	/// Ignores taps while the drawer is mid-change or the level-4 tutorial is pending, then flips
	/// the static drawerMenu.IsDrawerShowing; scene and state come from the saved GameDate values
	/// rather than the fields.
	/// </summary>
	private void DrawerBtnPress(){
		if(drawerMenu.IsDrawerChangingState){
			return;
		}
		
		if(IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine){
			return;
		}
		
		if(GameDate.GetCurrentSceneIndex()!=GameDate.SceneName.BigLv){
			return;
		}
		
		if(GameDate.GetCurrBigLvShowState()!=GameDate.BigLvShowState.Normal){
			return;
		}
		
		
		drawerMenu.IsDrawerShowing=drawerMenu.IsDrawerShowing==false;
	}
	#endregion
	private void AnnouncementBtnPress(){
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
	}
	
	private void GrowTaskBtnPress(){
		CloseTutorialForCanClose ();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
	}
	
	/// <summary>
	/// Opens mail from the plain map when the quit panel is closed and the shared guards pass.
	/// </summary>
	private void MailBtnPress(){
		
		if(QuitApp != null && QuitApp.activeSelf==true){
			return;
		}
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.BigLv||currBigLvState!=GameDate.BigLvShowState.Normal){
			return;
		}
		
		// With a working network but no mail list yet, the no-response panel is shown and dragging
		// stops; without a network the network error panel is shown instead.
		if(TVersion.NetSuccess){
			//可以正常联网
			
			CloseTutorialForCanClose ();
			
			if(hasDownloadInfoSign_mail==false){
				NetWithNoResponseError.SetActive(true);
				SetIsAllowDrag(false);
			}else{
				currBigLvState=GameDate.BigLvShowState.mail;
				GameDate.SetCurrBigLvShowState(currBigLvState);
				
				SetIsAllowDrag(false);
				if(mailMenuObj!=null){
					mailMenuObj.GetComponent<mailListMenu>().InitMailListMenu();
				}
			}
		}else{
			//不能正常联网
			NetError.SetActive(true);
			SetIsAllowDrag(false);
		}
	}
	
	/// <summary>
	/// Same pattern as MailBtnPress, but both version flags must be true and both the activity data
	/// and the login-day reply must have arrived before the menu opens.
	/// </summary>
	private void ActivityBtnPress(){
		if(QuitApp != null && QuitApp.activeSelf==true){
			return;
		}
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.BigLv||(currBigLvState!=GameDate.BigLvShowState.Normal&&currBigLvState!=GameDate.BigLvShowState.activity)){
			return;
		}
		
		if(TVersion.VersionSuccess&&TVersion.NetSuccess){
			//可以正常联网
			
			CloseTutorialForCanClose ();
			
			if(hasDownloadInfoSign_activity==false||hasDownloadInfoSign_loginDayNum_loginAwardActivity==false){
				NetWithNoResponseError.SetActive(true);
				SetIsAllowDrag(false);
			}else{
				currBigLvState=GameDate.BigLvShowState.activity;
				GameDate.SetCurrBigLvShowState(currBigLvState);
				
				SetIsAllowDrag(false);
				if(activitysMenuObj!=null){
					activitysMenuObj.GetComponent<activitysListMenuManager>().InitSelf();
				}
			}
		}else{
			//不能正常联网
			NetError.SetActive(true);
			SetIsAllowDrag(false);
		}
	}
	
	/// <summary>
	/// Moves one step forward: title to map, map to ready screen, and ready screen into the game.
	/// Taps during a drag are ignored, and the click sound plays for every step.
	/// </summary>
	private void ToNextBtnPress(){
		CloseTutorialForCanClose();
		
		if(DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState){
			return;
		}
		
		GameDate.PlaySound(audio,clickS);
		
		// Entering the map from the title screen always starts in the Normal state.
		if(currSceneIndex==GameDate.SceneName.Main){
			//进入大关卡地图
			currBigLvState=GameDate.BigLvShowState.Normal;
			GameDate.SetCurrBigLvShowState(currBigLvState);
			
			ShowBigSelectScene();
			HideMainMenuScene();
		}else if(currSceneIndex==GameDate.SceneName.BigLv){
			// ShowGameReadyScene must come first so HideBigMenuScene sees GameReady and hides only
			// the level buttons.
			ShowGameReadyScene();
			HideBigMenuScene();
		}else if(currSceneIndex==GameDate.SceneName.GameReady){
			// Starting a game costs one power, for example 5 becomes 4, and the time of the spend
			// is stored before the load is scheduled.
			currSceneIndex=GameDate.SceneName.Game;
			GameDate.SetCurrBigLvShowState(currBigLvState);
			lastSceneIndex=GameDate.SceneName.GameReady;
			GameDate.SetLastSceneIndex(lastSceneIndex);
			int currPowerNum=GameDate.GetCurrPower();
			currPowerNum--;
			GameDate.SetCurrPower(currPowerNum);
			GameDate.SetStoreWholeTimeForLastRecoverPowerInGameReadyScene();
			
			// This event is sent only when the level played is the next one still to be passed.
			if(GameDate.bigLevelIndex>0&&GameDate.GetNextWaitToPassLevelIndex()==GameDate.bigLevelIndex){
				//发送用户每个关卡使用青菜从耗尽总数的关卡
				BuriedPoint.CollectStageDrainPoint(GameDate.bigLevelIndex);
			}
			
			//埋点，玩家每个关卡使用几个蔬菜
			GameDate.StoreBuriedPointForCollectStageUseVegetablesPoint();
			
			// The 0.3 s delay gives the click sound time to play before the loading scene replaces
			// this one.
			Invoke("JumpToGame",0.3f);
		}
	}
	
	/// <summary>
	/// Saves Normal state, Launch as previous scene and Game as current scene, marks the caller as
	/// mainMenu, then loads the loading scene asynchronously.
	/// </summary>
	private void JumpToGame(){
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		
		GameDate.SetLastSceneIndex(GameDate.SceneName.Launch);
		
		
		//游戏场景序号
		GameDate.SetCurrentSceneIndex(GameDate.SceneName.Game);
		GameDate.nowLevel = "mainMenu";
		Application.LoadLevelAsync("loading");
	}
	#endregion
	
	#region SetBigLvStateAndShopSceneState
	/// <summary>
	/// Public entry used by most menu close events to return the map to Normal. It acts only on the
	/// map or shop and only when not already Normal, so a second close event is a no-op. The scene
	/// is forced to BigLv, dragging resumes, and the pc upgrade button and red points are
	/// refreshed.
	/// </summary>
	public void SetBigLvSceneStateNormal(){
		if(currSceneIndex==GameDate.SceneName.BigLv||currSceneIndex==GameDate.SceneName.Shop){
			if(currBigLvState!=GameDate.BigLvShowState.Normal){
				
				PlaySoundOfCancelS();
				
				currSceneIndex=GameDate.SceneName.BigLv;
				GameDate.SetCurrentSceneIndex(currSceneIndex);
				currBigLvState=GameDate.BigLvShowState.Normal;
				GameDate.SetCurrBigLvShowState(currBigLvState);				
				SetIsAllowDrag(true);
				
				//检查是否显示pc升级按钮(隐藏直接将按钮关掉即可)
				if(IsAllowShowPcUpgradeBtn()){
					pcUpgradeBtnObj.SetActive(true);
				}else{
					pcUpgradeBtnObj.SetActive(false);
				}
				
				//检查是否显示签到红点
				((redPointSignControl)(myTrans.GetComponent("redPointSignControl"))).UpdateAllRedPointSigns();
			}
		}
	}
	#region fromShopToBigLv
	/// <summary>
	/// Acts whenever a map sub-menu state is active; the state is reloaded from GameDate and
	/// ShopBtnPress then opens the shop, which sets the state back to Normal.
	/// </summary>
	private void SetBigLvSceneStateShowShop(){
		if(currSceneIndex==GameDate.SceneName.BigLv){
			if(currBigLvState==GameDate.BigLvShowState.AddPowerMenu||currBigLvState!=GameDate.BigLvShowState.Normal){
				currBigLvState=GameDate.GetCurrBigLvShowState();
				ShopBtnPress();
			}
		}
	}
	/// <summary>
	/// The scene and state are set to BigLv and Normal before ShopBtnPress, whose guards require
	/// the map scene.
	/// </summary>
	private void SetGameReadySceneStateToBigLvShowShop(){
		HideGameReadyScene();
		
		PlaySoundOfCancelS();
		
		currSceneIndex=GameDate.SceneName.BigLv;
		GameDate.SetCurrentSceneIndex(currSceneIndex);
		currBigLvState=GameDate.BigLvShowState.Normal;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(true);
		ShowBigSelectScene();
		ShopBtnPress();
	}
	#endregion
	
	#region FromBigLvToGetRewardMenu
	/// <summary>
	/// The ore and treasure menus can only take over from the plain map; requests in any other
	/// state are ignored, so one reward menu cannot open over another.
	/// </summary>
	private void SetBigLvSceneStateGetOre(){
		if(currSceneIndex==GameDate.SceneName.BigLv&&currBigLvState==GameDate.BigLvShowState.Normal){
			//大地图状态才允许ok，在getReward中不允许
			GameDate.PlaySound(audio, clickS);
			
					currBigLvState=GameDate.BigLvShowState.GetOreMenu;
					GameDate.SetCurrBigLvShowState(currBigLvState);
					
					SetIsAllowDrag(false);
		}
	}
	private void SetBigLvSceneStateGetTreasure(){
		if(currSceneIndex==GameDate.SceneName.BigLv&&currBigLvState==GameDate.BigLvShowState.Normal){
			//大地图状态才允许ok，在getReward中不允许
			GameDate.PlaySound(audio, clickS);
			
					currBigLvState=GameDate.BigLvShowState.GetTreasureMenu;
					GameDate.SetCurrBigLvShowState(currBigLvState);
					
					SetIsAllowDrag(false);
		}
	}
	#endregion
	
	#region FromGameReadyToBigLv
	/// <summary>
	/// Returns from the ready screen to the plain map; ShowBigSelectScene records BigLv as the
	/// current scene again.
	/// </summary>
	private void FromGameReadyToBigLvSceneStateNormal(){
		HideGameReadyScene ();
		
		PlaySoundOfCancelS();
		currBigLvState = GameDate.BigLvShowState.Normal;
		GameDate.SetCurrBigLvShowState(currBigLvState);

		SetIsAllowDrag (true);
		
		ShowBigSelectScene ();
	}
	/// <summary>
	/// The state is set to Normal first because AddPowerBtnPress only opens the power menu from the
	/// plain map.
	/// </summary>
	private void FromGameReadyToBigLvSceneStateAddPower(){
		HideGameReadyScene ();
		
		currSceneIndex=GameDate.SceneName.BigLv;
		GameDate.SetCurrentSceneIndex(currSceneIndex);
		currBigLvState = GameDate.BigLvShowState.Normal;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag (false);
		

		ShowBigSelectScene ();
		AddPowerBtnPress();
	}
	#endregion
	
	#region BigLvScene
	/// <summary>
	/// Sets the SignMenu state before asking registDock to show the sign-in menu; the back key and
	/// the Escape check in Update both treat this state specially.
	/// </summary>
	private void RegistBtnPress(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(currSceneIndex!=GameDate.SceneName.BigLv||currBigLvState!=GameDate.BigLvShowState.Normal){
			return;
		}
		
		
		currBigLvState=GameDate.BigLvShowState.SignMenu;
		GameDate.SetCurrBigLvShowState(currBigLvState);
		
		SetIsAllowDrag(false);		
		
		((registDock)(registDockObj.GetComponent("registDock"))).CheckIsShowRegistMenuInBigLvScene();
	}
	
	//只给iOS使用
	private void backToMainMenuBtnPress_onlyShowForIos(){
		CloseTutorialForCanClose();
		
		if(hasInitSelf==false||DraggingControl.isAllowTapBtnInBigLvScene==false||DraggingControl.theDragStateType!=DraggingControl.DragStateType.NormalState||isPlayerFlagMoving||machinePfb.isShowingRandomYfMachine||IsWaitToShowTutorialForToTapBigLv4Btn()==true){
			return;
		}
		
		if(backToMainMenuBtnOnlyShowForIos.activeSelf){
			backToMainMenuBtnOnlyShowForIos.SetActive(false);
			return;
		}
	}
	#endregion
	#endregion
	
	/// <summary>
	/// Shows the raw total gem count on the gem button the first time the map is built; later
	/// refreshes go through UpdateTotalGemNumInBigLvScene.
	/// </summary>
	private void ShowTotalGemNumInBigLvScene(){
		addGemBtnObj.GetComponent<numsAndIcoDsp>().SetIcoAndNumObj(false,false,true,false,GameDate.GetTotalGemNum());
	}
	/// <summary>
	/// The shown count is capped at GameDate.GemMaxLimitNum: with a limit of 9999 and 12000 gems,
	/// 9999 is shown.
	/// </summary>
	private void UpdateTotalGemNumInBigLvScene(){
		int updateNum=GameDate.GetTotalGemNum();
		updateNum=updateNum>GameDate.GemMaxLimitNum?GameDate.GemMaxLimitNum:updateNum;
		
		addGemBtnObj.GetComponent<numsAndIcoDsp>().UpdateNumsObj(updateNum);
	}
	/// <summary>
	/// Public target of every child menu's gem-update event, so purchases and rewards anywhere
	/// refresh the map counter.
	/// </summary>
	public void UpdateAllShowGemObjs(){
		UpdateTotalGemNumInBigLvScene();
	}
	
	#region 播放音乐
	/// <summary>
	/// Public so other components can play the shared cancel sound through this object's
	/// AudioSource.
	/// </summary>
	public void PlaySoundOfCancelS(){
		GameDate.PlaySound(audio,cancelS);
	}
	private void PlaySoundOfWindowS(){
		GameDate.PlaySound(audio,popUpS);
	}
	#endregion
	
/// <summary>
/// True only when exactly three levels are passed, one of the two pc upgrade tutorials is done and
/// the tap-level-4 tutorial is not; while true most map buttons ignore taps so the player is
/// steered to level 4.
/// </summary>
private bool IsWaitToShowTutorialForToTapBigLv4Btn(){
	if(GameDate.GetHasPassedBigLvNums()==3){
		if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu)
			||tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess)){
			if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapBigLv4Btn)==false){
				return true;
			}
		}
	}
	return false;
}
}
