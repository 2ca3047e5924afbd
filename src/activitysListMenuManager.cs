/*
 * Runs the activity list window in the BigLv scene. It keeps one tab button for each activity that
 * is currently open, shows one activity page at a time, and relays popups, sounds, gem updates and
 * login-award network messages between the four page menus and outside listeners through events.
 * InitSelf opens the window: it fetches the activities, then CheckAndShowInTimePageBtn builds or
 * refreshes the tabs and opens a page through ShowOneAcPage. While the window is shown, Update
 * waits for the shortest remaining activity time, and CheckIsCloseAnyActivity then hides expired
 * tabs and rebuilds the row.
 */
using UnityEngine;
using System.Collections;

public class activitysListMenuManager : MonoBehaviour {
	//控制child menu分支
	public GameObject pageBtnParentObj;
	/// <summary>
	/// Toggled to hide or show the tab row and arrows. Its tk2dCamera's Camera is handed to each
	/// tab button when the tab is created, and ShowOneAcPage turns it off while swapping pages and
	/// back on at the end.
	/// </summary>
	public GameObject pageCameraObj;
	public GameObject loginPageMenuObj;
	public GameObject dailyMissionPageMenuObj;
	public GameObject lmtPacketPageMenuObj;
	public GameObject lmtShopPageMenuObj;
	public GameObject closeListMenuBtnObj;
	public GameObject lessMoneyMenuForGemObj;
	public GameObject leftArrowObj_pageBtns;
	public GameObject rightArrowObj_pageBtns;
	public GameObject willMoreThanMaxNumMenuObj;
	public GameObject willMoreThanTextObj;
	public GameObject NetWithNoResponseErrorObj;
	//menu状态(当前显示的活动页的状态);
	public AListShowState currListShowingPageState;
	/// <summary>
	/// Sub-states of each page; any value other than Normal means a popup over that page is open,
	/// which blocks page switches and the timed tab re-check. These fields are public, and the
	/// popup Show methods here act only when the matching value is already set.
	/// </summary>
	public LoginPageShowState currLoginPageShowState;
	public DailyMissionPageShowState currDailyMissionPageShowState;
	public LimitPacketPageShowState currLmtPacketPageShowState;
	public LimitShopPageShowState currLmtShopPageShowState;
	//活动的引用
	public LoginAwardActivity theLoginActivity;
	public DailyMissionActivity theDailMissionActivity;
	public LimitPacketManager theLmtPacketActivity;
	public LimitShopMarketActivity theLmtShopActivity;
	/// <summary>
	/// hasInitSelf makes the activity lookup and layout setup in InitSelf run once; isShowingSelf
	/// gates the timed check in Update and is cleared on close.
	/// </summary>
	private bool hasInitSelf;
	private bool isShowingSelf;
	//======活动页面标签缓存
	private ArrayList acPageBtnArrList;
	private Vector3 firstPageBtnLocalPos;
	private float disWidth_pageBtn;
	/// <summary>
	/// lastCheckBtnExistTime is the Time.time of the last tab refresh; disTimeForCheckBtnExist is
	/// the smallest positive remaining activity time found since then, or zero when none was
	/// positive.
	/// </summary>
	private float lastCheckBtnExistTime;
	private float disTimeForCheckBtnExist;
	//instance
	private static activitysListMenuManager inst;
	/// <summary>
	/// The constructor stores the instance, so Instance returns the most recently constructed
	/// component rather than one looked up in the scene.
	/// </summary>
	private activitysListMenuManager(){inst = this;}
	public static activitysListMenuManager Instance
	{
		get
		{
			return inst;
		}
	}
	/// <summary>
	/// Outside listeners subscribe to these events; the methods further down raise them directly.
	/// </summary>
	public delegate void closeListMenuHandleEvent();
	public event closeListMenuHandleEvent closeListMenuEvent;
	public delegate void playCancelSoundHandleEvent();
	public event playCancelSoundHandleEvent playCancelSoundEvent;
	public delegate void updateTotalGemHandleEvent();
	public event updateTotalGemHandleEvent updateTotalGemEvent;
	public delegate void playWindowSoundHandleEvent();
	public event playWindowSoundHandleEvent playWindowSoundEvent;
	//close self and call shopScene to show
	public delegate void closeSelfMenuAndShowShopSceneHandleEvent();
	public event closeSelfMenuAndShowShopSceneHandleEvent closeSelfMenuAndShowShopSceneEvent;
	//send msg with netWork
	public delegate void sendMsgForGetOneDayLoginAwardHandleEvent(string oneAwardId);
	public event sendMsgForGetOneDayLoginAwardHandleEvent sendMsgForGetOneDayLoginAwardEvent;
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Polls only while shown and only when a positive interval is known. Example: a refresh at
	/// time 50 with a shortest remaining time of 120 triggers CheckIsCloseAnyActivity at 170 or
	/// later. If a popup is open then, that check returns without resetting the clock, so it
	/// retries every frame until the popup closes. If no activity had positive remaining time, the
	/// interval stays zero and no timed check runs.
	/// </summary>
	void Update ()
	{
		if (isShowingSelf) {//show的时候才会检测;看时间间隔
			if (disTimeForCheckBtnExist > 0) {
				if (Time.time - lastCheckBtnExistTime >= disTimeForCheckBtnExist) {
					CheckIsCloseAnyActivity();	
				}	
			}
		}
	}

	/// <summary>
	/// On the first call the activities are fetched before the tabs are built, because the
	/// open-time checks read their STime and ETime.
	/// </summary>
	public void InitSelf()
	{
		Debug.Log("activity list menu initSelf()...");
		if(!hasInitSelf)
		{
			Debug.Log("activity list menu initSelf()...1");
			hasInitSelf = true;
			InitVabs();
			theLoginActivity = mainMenu.Instance.tActivityManagerObj.GetComponent<TActivityManager>().GetLoginAwardActivity();
			theDailMissionActivity = mainMenu.Instance.tActivityManagerObj.GetComponent<TActivityManager>().GetDailyMissionActivity();
			theLmtPacketActivity = mainMenu.Instance.tActivityManagerObj.GetComponent<TActivityManager>().GetLimitPacketActivity();
			theLmtShopActivity = mainMenu.Instance.tActivityManagerObj.GetComponent<TActivityManager>().GetLimitShopMarketActivity();
		}
		else{
			Debug.Log("activity list menu initSelf()...2");
			pageBtnParentObj.SetActive(true);
		}
		// Reset to None so the first ShowOneAcPage from the tab refresh is not skipped as the same
		// page.
		currListShowingPageState = AListShowState.None;
		pageCameraObj.SetActive(false);
		lessMoneyMenuForGemObj.SetActive(false);
		willMoreThanMaxNumMenuObj.SetActive(false);
		NetWithNoResponseErrorObj.SetActive(false);
		CheckAndShowInTimePageBtn();
		// Set last, so Update starts timing from the refresh just done.
		isShowingSelf = true;
	}
	
	/// <summary>
	/// Tab layout: the first tab sits at x -180 and each next one sits 120 further right, so slots
	/// 0 to 3 fall at -180, -60, 60 and 180.
	/// </summary>
	private void InitVabs()
	{
		//>pagebtn
		firstPageBtnLocalPos = new Vector3(-180f, 10f, -0.2f);
		disWidth_pageBtn = 120f;
	}

	//close btn
	public void CloseActivitysListMenuBtnPress()
	{
		// The menu state is reset before closeListMenuEvent listeners run.
		CloseActivitysListMenu();
		closeListMenuEvent();
	}

	private void CloseActivitysListMenu()
	{
		// Stops the timed check, ends touch handling on the login and packet pages, hides all
		// pages and the tab camera, and returns every state to None or Normal. The tab buttons are
		// kept for the next InitSelf.
		isShowingSelf = false;
		if(loginPageMenuObj != null)
		{
			loginPageMenuObj.GetComponent<loginActivityMenu>().EndTouchWhenClose();
		}
		if(lmtPacketPageMenuObj != null)
		{
			lmtPacketPageMenuObj.GetComponent<limitPacketActivityMenu>().EndTouchWhenClose();
		}
		loginPageMenuObj.SetActive(false);
		dailyMissionPageMenuObj.SetActive(false);
		lmtPacketPageMenuObj.SetActive(false);
		lmtShopPageMenuObj.SetActive(false);
		pageCameraObj.SetActive(false);
		currListShowingPageState = AListShowState.None;
		currLoginPageShowState = LoginPageShowState.Normal;
		currDailyMissionPageShowState = DailyMissionPageShowState.Normal;
		currLmtPacketPageShowState = LimitPacketPageShowState.Normal;
		currLmtShopPageShowState = LimitShopPageShowState.Normal;
	}

	public void ShowLessMoneyMenu()
	{//显示“钱不够”菜单
		// Shows only when the shop page is open and its sub-state was already set to
		// ShowLessMoneyMenu; otherwise the call does nothing.
		if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop
		   && currLmtShopPageShowState == LimitShopPageShowState.ShowLessMoneyMenu)
		{
			lessMoneyMenuForGemObj.SetActive(true);
		}
	}

	private void CancelBtnPressInLessMenu()
	{
		// Cancel hides the popup and tells the shop menu it is done, which leaves the shop page
		// open.
		if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop
		   && currLmtShopPageShowState == LimitShopPageShowState.ShowLessMoneyMenu)
		{
			lessMoneyMenuForGemObj.SetActive(false);
			lmtShopPageMenuObj.GetComponent<limitShopActivityMenu>().CloseLessMoneyMenuDone();
		}
	}

	private void OkBtnPressInLessMenu()
	{
		// OK hides the popup and leaves the window for the shop scene through
		// CloseActivityListMenuAndShowShopScene.
		if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop
		   && currLmtShopPageShowState == LimitShopPageShowState.ShowLessMoneyMenu)
		{
			lessMoneyMenuForGemObj.SetActive(false);
			CloseActivityListMenuAndShowShopScene();
		}
	}
	
	public void ShowWillMoreThanMaxPropNumMenu(int propId)
	{//显示“道具将会超过最大数”菜单
		// Accepted from either the packet page or the shop page, each with its own sub-state set
		// to ShowWillMoreThanMaxPropNumMenu.
		if((currListShowingPageState == AListShowState.ShowActivityPage_limitPacket 
		    && currLmtPacketPageShowState == LimitPacketPageShowState.ShowWillMoreThanMaxPropNumMenu)
		    || (currListShowingPageState == AListShowState.ShowActivityPage_limitShop
		    && currLmtShopPageShowState == LimitShopPageShowState.ShowWillMoreThanMaxPropNumMenu))
		{
			willMoreThanMaxNumMenuObj.SetActive(true);
			//set textMesh
			string desStr = GameDate.GetOnePropWillMoreThanMaxNumTextForActivity(propId);
			// The text length minus 6 is passed to SetOneTextMesh; a 20-character text gives 14.
			int diffLength = desStr.Length - 6;
			GameDate.SetOneTextMesh(willMoreThanTextObj.GetComponent<TextMesh>(), desStr, diffLength);
		}
	}

	private void CloseWillMoreThanMenuBtnPress()
	{
		// Hides the popup and notifies whichever of the two pages opened it, chosen by the current
		// page state.
		if((currListShowingPageState == AListShowState.ShowActivityPage_limitPacket 
		    && currLmtPacketPageShowState == LimitPacketPageShowState.ShowWillMoreThanMaxPropNumMenu)
		    || (currListShowingPageState == AListShowState.ShowActivityPage_limitShop
		    && currLmtShopPageShowState == LimitShopPageShowState.ShowWillMoreThanMaxPropNumMenu))
		{
			willMoreThanMaxNumMenuObj.SetActive(false);
			if(currListShowingPageState == AListShowState.ShowActivityPage_limitPacket)
			{
				lmtPacketPageMenuObj.GetComponent<limitPacketActivityMenu>().CloseWillMoreThanMaxPropMenuDone();
			}
			else if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop)
			{
				lmtShopPageMenuObj.GetComponent<limitShopActivityMenu>().CloseWillMoreThanMaxPropMenuDone();
			}
		}
	}

	public void ShowNetWithNoResponseErrorMenu()
	{
		// Needs the login page open with its sub-state at ShowNetWithNoResponseError.
		if(currListShowingPageState == AListShowState.ShowActivityPage_login
		   && currLoginPageShowState == LoginPageShowState.ShowNetWithNoResponseError)
		{
			NetWithNoResponseErrorObj.SetActive(true);
		}
	}

	private void CloseNetWithNoResponseBtnPress()
	{
		if(currListShowingPageState == AListShowState.ShowActivityPage_login
		   && currLoginPageShowState == LoginPageShowState.ShowNetWithNoResponseError)
		{
			NetWithNoResponseErrorObj.SetActive(false);
			loginPageMenuObj.GetComponent<loginActivityMenu>().CloseNetErrorMenuDone();
		}
	}

	public void CloseGetLoginRewardMenu()
	{
		// This method and the login calls after it go straight to the login page component without
		// checking which page is open.
		loginPageMenuObj.GetComponent<loginActivityMenu>().CloseGetRewardMenu();
	}
	//close error tip menu
	public void CloseErrorTipMenu()
	{
		loginPageMenuObj.GetComponent<loginActivityMenu>().CloseErrorTipMenu();
	}
	
	public void SendMsgForGetOneLoginAward(string oneDayLoginAwardId)
	{
		sendMsgForGetOneDayLoginAwardEvent(oneDayLoginAwardId);
	}
	public void GetResponseMsgForGetOneDayLoginAwardEvent(int state, string awardID)
	{
		loginPageMenuObj.GetComponent<loginActivityMenu>().GetResponseForNetAward(state, awardID);
	}
	public void GetNetErrorResponseMsgForGetOneDayLoginAward()
	{
		loginPageMenuObj.GetComponent<loginActivityMenu>().GetNetErrorResponseForNetAward();
	}
	
	public void HidePageBtnsAndArrowBtns()
	{//隐藏标签与箭头
		// Both this method and the next toggle only the tab camera object; the pages stay as they
		// are.
		pageCameraObj.SetActive(false);
	}
	
	public void ShowPageBtnsAndArrowBtns()
	{//显示标签与箭头
		pageCameraObj.SetActive(true);
	}

	//>sound
	public void PlayWindowSound()
	{
		// These methods only raise events; the sound and gem display are handled by their
		// listeners.
		playWindowSoundEvent();
	}
	
	public void PlayCancelSound()
	{
		playCancelSoundEvent();
	}
	
	public void UpdateTotalGem()
	{
		updateTotalGemEvent();
	}

	public void CloseActivityListMenuAndShowShopScene()
	{//1关闭(包括隐藏页面标签);2切换到商店界面;
		// Setting the big-level state to Normal also makes ShowOneAcPage refuse pages until that
		// state returns to activity.
		CloseActivitysListMenu();
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		closeSelfMenuAndShowShopSceneEvent();
	}

	//check，大厅UI入口;
	//show page btn and left right Btns
	private void CheckAndShowInTimePageBtn()
	{
		// Builds or refreshes the tab row and picks a page. The interval is cleared here and then
		// rebuilt as a side effect of the open-time checks called below, so afterwards it holds
		// the shortest positive remaining time among the activities checked.
		lastCheckBtnExistTime = Time.time;
		disTimeForCheckBtnExist = 0;
		Camera theCamera = pageCameraObj.GetComponent<tk2dCamera>().camera;
		// First build: tabs are made in activity-number order, one for each open activity, so the
		// first tab belongs to the lowest-numbered open activity.
		if(acPageBtnArrList == null)
		{
			acPageBtnArrList = new ArrayList();
			int cacheBtnNum = 0;
			for(int i=0; i<GameDate.MaxActivityNum; i++)
			{
				int acNo = i + 1;
				TActivityType theActivityType = GetOneActivityType(acNo);
				if(CheckIsAllowShowOnePageBtn(acNo))
				{
					GameObject one = Instantiate(Resources.Load("activityPageBtnPfb")) as GameObject;
					one.transform.parent = pageBtnParentObj.transform;
					// cacheBtnNum counts only the tabs created, so a closed activity leaves no gap
					// in the row.
					one.transform.localPosition = firstPageBtnLocalPos + new Vector3(cacheBtnNum * disWidth_pageBtn, 0f, 0f);
					// Each tab calls ShowOneAcPage with its activity type when pressed, so tab
					// presses pass the same guards as the refresh.
					one.GetComponent<activityPageBtnPfb>().showActivityPageBtnPressEvent += new activityPageBtnPfb.showActivityPageBtnPressHandleEvent(ShowOneAcPage);
					one.GetComponent<activityPageBtnPfb>().InitActivityPageBtn(theActivityType, theCamera);
					// New tabs start untapped; SetAllPageBtnTapState marks the current one when a
					// page is shown.
					one.GetComponent<activityPageBtnPfb>().SetBtnActiveState(false);
					acPageBtnArrList.Add(one);
					cacheBtnNum ++;
				}
			}
		}
		else{
			// Refresh: tabs hidden by CheckIsCloseAnyActivity are removed and destroyed first,
			// then the remaining and newly opened activities are laid out again.
			if(acPageBtnArrList == null) { return; }
			ArrayList removeArrList = new ArrayList();//remove in_activity;
			foreach(GameObject ga in acPageBtnArrList)
			{
				if(ga.activeSelf == false)
				{
					removeArrList.Add(ga);
				}
			}
			// Removal runs in a second loop because the list cannot change while it is being
			// enumerated.
			for(int i=0; i<removeArrList.Count; i++)
			{//remove destroy
				acPageBtnArrList.Remove(removeArrList[i]);
				Destroy(removeArrList[i] as GameObject);
			}
			// Each activity number either gets a new tab or moves its existing tab to the next
			// slot. Example: tabs for numbers 1, 2 and 3 sit at -180, -60 and 60; if 2 expires,
			// its tab is destroyed and 3 moves to -60.
			int cacheBtnNum = 0;
			for(int i=0; i<GameDate.MaxActivityNum; i++)
			{
				int acNo = i + 1;
				TActivityType theActivityType = GetOneActivityType(acNo);
				bool isInPageBtnList = IsOneActivityInPageBtnArrList(acNo);
				if(CheckIsAllowShowOnePageBtn(acNo) && !isInPageBtnList)
				{//btn canShow and not in the btnList
					GameObject one = Instantiate(Resources.Load("activityPageBtnPfb")) as GameObject;
					one.transform.parent = pageBtnParentObj.transform;
					one.transform.localPosition = firstPageBtnLocalPos + new Vector3(cacheBtnNum * disWidth_pageBtn, 0f, 0f);
					one.GetComponent<activityPageBtnPfb>().showActivityPageBtnPressEvent += new activityPageBtnPfb.showActivityPageBtnPressHandleEvent(ShowOneAcPage);
					one.GetComponent<activityPageBtnPfb>().InitActivityPageBtn(theActivityType, theCamera);
					one.GetComponent<activityPageBtnPfb>().SetBtnActiveState(false);
					acPageBtnArrList.Add(one);
					cacheBtnNum ++;
				}
				else if(isInPageBtnList){
					foreach(GameObject ga in acPageBtnArrList)
					{
						if(GetActivityListPageStateBy(ga.GetComponent<activityPageBtnPfb>().GetAcPageType()) == GetActivityListPageStateBy(theActivityType))
						{
							ga.transform.localPosition = firstPageBtnLocalPos + new Vector3(cacheBtnNum * disWidth_pageBtn, 0f, 0f);
						}
					}
					cacheBtnNum ++; //positionState;
				}
			}
		}
		//set show State
		if(acPageBtnArrList != null 
		    && acPageBtnArrList.Count > 0)
		{//而且需要满足目前允许显示;
			// The default page is the first tab's activity, but the current page is kept instead
			// while it is still open. Keeping it makes ShowOneAcPage return at its same-page
			// check, so an open page is not reloaded by the timed refresh.
			TActivityType curShowAcType = (acPageBtnArrList[0] as GameObject).GetComponent<activityPageBtnPfb>().GetAcPageType();
			if(currListShowingPageState == AListShowState.ShowActivityPage_login 
			   && IsAllowShowAcPageBtnForLogin())
			{
				curShowAcType = TActivityType.LoginAward;
			}
			else if(currListShowingPageState == AListShowState.ShowActivityPage_dailyMisson
			   && IsAllowShowAcPageBtnForDailyMission())
			{
				curShowAcType = TActivityType.DailyMisson;
			}
			else if(currListShowingPageState == AListShowState.ShowActivityPage_limitPacket
			   && IsAllowShowAcPageBtnForLmtPacket())
			{
				curShowAcType = TActivityType.LimitPacket;
			}
			else if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop
			   && IsAllowShowAcPageBtnForLmtShop())
			{
				curShowAcType = TActivityType.LimitShop;
			}
			// Right after InitSelf the state is None, so this opens the first tab's page; with no
			// tabs, no page opens.
			ShowOneAcPage(curShowAcType);
		}
		//show left and right Btn
		CheckIsShowLeftRigthArrowForPageBtns();
	}
	
	private bool CheckIsAllowShowOnePageBtn(int activityNo)
	{
		bool isAllow = false;
		if(activityNo == 3)//LoginAward
		{
			isAllow = IsAllowShowAcPageBtnForLogin(); 
		}else if(activityNo == 2)//DailyMisson
		{
			isAllow = IsAllowShowAcPageBtnForDailyMission();
		}else if(activityNo == 1)//LimitPacket
		{
			isAllow = IsAllowShowAcPageBtnForLmtPacket();
		}else if(activityNo == 4)//LimitShop
		{
			isAllow = IsAllowShowAcPageBtnForLmtShop();
		}
		return isAllow;
	}
	
	private TActivityType GetOneActivityType(int activityNo)
	{
		// The number is cast straight to TActivityType; anything outside 1 to 4 becomes
		// LimitPacket.
		TActivityType theType = TActivityType.LimitPacket;
		if(activityNo > 0 && activityNo < 5)
		{//别的都是limitPacket
			theType = (TActivityType)activityNo;
		}
		return theType;
	}
	
	private bool IsOneActivityInPageBtnArrList(int activityNo)
	{
		//check one activityNo's state is in acPageBtnArrList
		bool isIn = false;
		AListShowState aListState = AListShowState.ShowActivityPage_login;
		if(IsActivityForLoginAward(activityNo))
		{
			aListState = AListShowState.ShowActivityPage_login;
		}else if(IsActivityForDailyMission(activityNo))
		{
			aListState = AListShowState.ShowActivityPage_dailyMisson;
		}else if(IsActivityForLmtPacket(activityNo))
		{
			aListState = AListShowState.ShowActivityPage_limitPacket;
		}else if(IsActivityForLmtShop(activityNo))
		{
			aListState = AListShowState.ShowActivityPage_limitShop;
		}
		//judge
		if(acPageBtnArrList == null || acPageBtnArrList.Count == 0) { return false; }
		foreach(GameObject ga in acPageBtnArrList)
		{
			TActivityType btnType = ga.GetComponent<activityPageBtnPfb>().GetAcPageType();
			AListShowState tmpAListState = GetActivityListPageStateBy(btnType);
			if(tmpAListState == aListState)
			{//already in arrList
				isIn = true;
				break;
			}
		}
		return isIn;
	}
	
	private bool IsActivityForLoginAward(int activityNo)
	{
		return (activityNo == 3 ? true : false);
	}
	
	private bool IsActivityForDailyMission(int activityNo)
	{
		return (activityNo == 2 ? true : false);
	}
	
	private bool IsActivityForLmtPacket(int activityNo)
	{
		return (activityNo == 1 ? true : false);
	}
	
	private bool IsActivityForLmtShop(int activityNo)
	{
		return (activityNo == 4 ? true : false);
	}

	//time
	private bool IsAllowShowAcPageBtnForLogin()
	{
		// Each of the four open checks answers whether now lies between the activity's start and
		// end time, and also lowers the shared re-check interval, so calling one changes when
		// Update next refreshes.
		bool isAllow = false;
		TActivityBean.TTime sTime = theLoginActivity.STime;
		TActivityBean.TTime eTime = theLoginActivity.ETime;
		float disTime = GameDate.GetDisTimeForNowToAcitivyEndTime(sTime, eTime);
		
		// Keeps the smallest positive remaining time seen across the activities, with zero meaning unset.
		// For example, if login reports 300 and then the shop reports 120, the value becomes 120,
		// so the window re-checks after 120 seconds.
		disTimeForCheckBtnExist = (disTime <= 0 ? disTimeForCheckBtnExist : 
		                           ((disTimeForCheckBtnExist <= 0 || disTimeForCheckBtnExist > disTime) ? 
		                           disTime : disTimeForCheckBtnExist));
		//check
		ShowLogForTTime(sTime);
		ShowLogForTTime(eTime);
		isAllow = GameDate.IsNowTimeInOpenTime(sTime, eTime);
		return isAllow;
	}
	private bool IsAllowShowAcPageBtnForDailyMission()
	{
		bool isAllow = false;
		TActivityBean.TTime sTime = theDailMissionActivity.STime;
		TActivityBean.TTime eTime = theDailMissionActivity.ETime;
		float disTime = GameDate.GetDisTimeForNowToAcitivyEndTime(sTime, eTime);
		
		disTimeForCheckBtnExist = (disTime <= 0 ? disTimeForCheckBtnExist : 
		                           ((disTimeForCheckBtnExist <= 0 || disTimeForCheckBtnExist > disTime) ? 
		                           disTime : disTimeForCheckBtnExist));
		//check
		ShowLogForTTime(sTime);
		ShowLogForTTime(eTime);
		isAllow = GameDate.IsNowTimeInOpenTime(sTime, eTime);
		return isAllow;
	}
	private void ShowLogForTTime(TActivityBean.TTime theTime)
	{
	}	
	private bool IsAllowShowAcPageBtnForLmtPacket()
	{
		bool isAllow = false;
		TActivityBean.TTime sTime = theLmtPacketActivity.STime;
		TActivityBean.TTime eTime = theLmtPacketActivity.ETime;
		float disTime = GameDate.GetDisTimeForNowToAcitivyEndTime(sTime, eTime);
		
		disTimeForCheckBtnExist = (disTime <= 0 ? disTimeForCheckBtnExist : 
		                           ((disTimeForCheckBtnExist <= 0 || disTimeForCheckBtnExist > disTime) ? 
		                           disTime : disTimeForCheckBtnExist));
		//check
		ShowLogForTTime(sTime);
		ShowLogForTTime(eTime);
		isAllow = GameDate.IsNowTimeInOpenTime(sTime, eTime);
		return isAllow;
	}
	private bool IsAllowShowAcPageBtnForLmtShop()
	{
		bool isAllow = false;
		TActivityBean.TTime sTime = theLmtShopActivity.STime;
		TActivityBean.TTime eTime = theLmtShopActivity.ETime;
		float disTime = GameDate.GetDisTimeForNowToAcitivyEndTime(sTime, eTime);
		
		disTimeForCheckBtnExist = (disTime <= 0 ? disTimeForCheckBtnExist : 
		                           ((disTimeForCheckBtnExist <= 0 || disTimeForCheckBtnExist > disTime) ? 
		                           disTime : disTimeForCheckBtnExist));
		//check
		ShowLogForTTime(sTime);
		ShowLogForTTime(eTime);
		isAllow = GameDate.IsNowTimeInOpenTime(sTime, eTime);
		return isAllow;
	}

	//活动触发UI的入口之一;
	public void ShowOneAcPage(TActivityType theActivityType)
	{
		// Ignored while a popup is open on the current page, when the big-level state is not
		// activity, or outside the BigLv scene.
		if(IsShowingAnyChildMenuForActivity()
		   || GameDate.GetCurrBigLvShowState() != GameDate.BigLvShowState.activity
		   || GameDate.GetCurrentSceneIndex() != GameDate.SceneName.BigLv)
		{//not allow show
			return;
		}
		AListShowState acListState = GetActivityListPageStateBy(theActivityType);
		// Re-selecting the open page does nothing, so the page is not re-initialised.
		if(acListState == currListShowingPageState)
		{//>already show the same icon menu...
			return;
		}
		currListShowingPageState = acListState;
		//set btn tap state
		SetAllPageBtnTapState();
		//hide all page,then show it;
		pageCameraObj.SetActive(false);
		loginPageMenuObj.SetActive(false);
		dailyMissionPageMenuObj.SetActive(false);
		lmtPacketPageMenuObj.SetActive(false);
		lmtShopPageMenuObj.SetActive(false);
		//switch show;
		if(currListShowingPageState == AListShowState.ShowActivityPage_login)
		{//1 loginAward
			// Opening a page clears its new-tip flag.
			CheckSetShowNewTipState(TActivityType.LoginAward);
			ShowLoginPageMenu();
		}
		else if(currListShowingPageState == AListShowState.ShowActivityPage_dailyMisson)
		{//2 dailyMission
			CheckSetShowNewTipState(TActivityType.DailyMisson);
			ShowDailyMissionPageMenu();
		}
		else if(currListShowingPageState == AListShowState.ShowActivityPage_limitPacket)
		{//3 limitPacket
			CheckSetShowNewTipState(TActivityType.LimitPacket);
			ShowLimitPacketPageMenu();
		}
		else if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop)
		{//4 limitShop
			CheckSetShowNewTipState(TActivityType.LimitShop);
			ShowLimitShopPageMenu();
		}
		pageCameraObj.SetActive(true);
	}

	//>>LoginPage
	private void ShowLoginPageMenu()
	{
		// Each Show…PageMenu method resets its page's sub-state to Normal before that page's
		// InitSelf runs.
		currListShowingPageState = AListShowState.ShowActivityPage_login;
		currLoginPageShowState = LoginPageShowState.Normal;
		if(loginPageMenuObj != null)
		{
			loginPageMenuObj.SetActive(true);
			loginPageMenuObj.GetComponent<loginActivityMenu>().InitSelf();
		}
	}
	
	//>>DailyMissonPage
	private void ShowDailyMissionPageMenu()
	{
		currListShowingPageState = AListShowState.ShowActivityPage_dailyMisson;
		currDailyMissionPageShowState = DailyMissionPageShowState.Normal;
		if(dailyMissionPageMenuObj != null)
		{
			dailyMissionPageMenuObj.SetActive(true);
			dailyMissionPageMenuObj.GetComponent<dailyMissionActivityMenu>().InitSelf();
		}
	}
	
	//>>LimitPacketPage
	private void ShowLimitPacketPageMenu()
	{
		currListShowingPageState = AListShowState.ShowActivityPage_limitPacket;
		currLmtPacketPageShowState = LimitPacketPageShowState.Normal;
		if(lmtPacketPageMenuObj != null)
		{
			lmtPacketPageMenuObj.SetActive(true);
			lmtPacketPageMenuObj.GetComponent<limitPacketActivityMenu>().InitSelf();
		}
	}
	
	//>>LimitShopPage
	private void ShowLimitShopPageMenu()
	{
		currListShowingPageState = AListShowState.ShowActivityPage_limitShop;
		currLmtShopPageShowState = LimitShopPageShowState.Normal;
		if(lmtShopPageMenuObj != null)
		{
			lmtShopPageMenuObj.SetActive(true);
			lmtShopPageMenuObj.GetComponent<limitShopActivityMenu>().InitSelf();
		}
	}

	private bool IsShowingAnyChildMenuForActivity()
	{
		//check is open multiple second child Menu
		if(currListShowingPageState == AListShowState.ShowActivityPage_login
		   && currLoginPageShowState != LoginPageShowState.Normal)
		{
			return true;
		}
		else if(currListShowingPageState == AListShowState.ShowActivityPage_dailyMisson
		   && currDailyMissionPageShowState != DailyMissionPageShowState.Normal)
		{
			return true;
		}
		else if(currListShowingPageState == AListShowState.ShowActivityPage_limitPacket
		   && currLmtPacketPageShowState != LimitPacketPageShowState.Normal)
		{
			return true;
		}
		else if(currListShowingPageState == AListShowState.ShowActivityPage_limitShop
		   && currLmtShopPageShowState != LimitShopPageShowState.Normal)
		{
			return true;
		}
		return false;
	}

	private void CheckIsCloseAnyActivity()
	{
		// Hides the tabs of activities that are no longer open, then rebuilds the row. The rebuild
		// destroys those hidden tabs, and if the open page lost its tab and any tabs remain, it
		// shows the first remaining tab's page.
		if(IsShowingAnyChildMenuForActivity()) { return; }
		if(acPageBtnArrList == null) { return; }
		foreach(GameObject ga in acPageBtnArrList)
		{
			TActivityType theType = ga.GetComponent<activityPageBtnPfb>().GetAcPageType();
			AListShowState tmeState = GetActivityListPageStateBy(theType);
			if((tmeState == AListShowState.ShowActivityPage_login && !IsAllowShowAcPageBtnForLogin())
			   ||(tmeState == AListShowState.ShowActivityPage_dailyMisson && !IsAllowShowAcPageBtnForDailyMission())
			   ||(tmeState == AListShowState.ShowActivityPage_limitPacket && !IsAllowShowAcPageBtnForLmtPacket())
			   ||(tmeState == AListShowState.ShowActivityPage_limitShop && !IsAllowShowAcPageBtnForLmtShop()))
			{
				ga.SetActive(false);
			}
		}
		
		CheckAndShowInTimePageBtn();//先执行所有setState;再点击检查执行check
	}
	
	private void SetAllPageBtnTapState()
	{
		// Only the tab whose activity matches the open page is tapped; with None open, every tab
		// is untapped.
		if(acPageBtnArrList == null || acPageBtnArrList.Count == 0) { return; }
		foreach(GameObject ga in acPageBtnArrList)
		{
			TActivityType theType = ga.GetComponent<activityPageBtnPfb>().GetAcPageType();
			AListShowState tmeState = GetActivityListPageStateBy(theType);
			if(tmeState == currListShowingPageState)
			{//tap
				ga.GetComponent<activityPageBtnPfb>().SetBtnActiveState(true);
			}
			else{
				ga.GetComponent<activityPageBtnPfb>().SetBtnActiveState(false);
			}
		}
	}
	
	private void CheckIsShowLeftRigthArrowForPageBtns()
	{
		// The arrows appear only when there are more than five tabs.
		bool isShow = false;
		if(acPageBtnArrList != null && acPageBtnArrList.Count > 5)
		{
			isShow = true;
		}
		//set state;
		leftArrowObj_pageBtns.SetActive(isShow);
		rightArrowObj_pageBtns.SetActive(isShow);
	}
	
	private AListShowState GetActivityListPageStateBy(TActivityType theActivityType)
	{
		// Unknown types fall back to the login state.
		AListShowState theState = AListShowState.ShowActivityPage_login;
		if(theActivityType == TActivityType.LoginAward)
		{
			theState = AListShowState.ShowActivityPage_login;
		}
		else if(theActivityType == TActivityType.DailyMisson)
		{
			theState = AListShowState.ShowActivityPage_dailyMisson;
		}
		else if(theActivityType == TActivityType.LimitPacket)
		{
			theState = AListShowState.ShowActivityPage_limitPacket;
		}
		else if(theActivityType == TActivityType.LimitShop)
		{
			theState = AListShowState.ShowActivityPage_limitShop;
		}
		return theState;
	}

	//whether any pageBtn has newTipShow
	public bool isAnyPageBtnNewTipShowing()
	{
		// True when any of the four flags is set; false whenever ActivityPointControl is missing,
		// since each check then returns false.
		bool isNewTipShow = false;
		if(IsNewTipCanShow(TActivityType.LoginAward) 
		   || IsNewTipCanShow(TActivityType.DailyMisson) 
		   || IsNewTipCanShow(TActivityType.LimitPacket) 
		   || IsNewTipCanShow(TActivityType.LimitShop))
		{
			isNewTipShow = true;
		}
		return isNewTipShow;
	}

	public bool IsNewTipCanShow(TActivityType theActivityType)
	{
		// Returns false when no ActivityPointControl object is in the scene, and true for a type
		// that none of the branches match.
		if(GameObject.Find("ActivityPointControl") == null) { return false; }
		bool isShow = true;
		if(theActivityType == TActivityType.LoginAward)
		{
			isShow = GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_loginAward;
		}
		else if(theActivityType == TActivityType.DailyMisson)
		{
			isShow = GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_dailyMisson;
		}
		else if(theActivityType == TActivityType.LimitPacket)
		{
			isShow = GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_limitPacket;
		}
		else if(theActivityType == TActivityType.LimitShop)
		{
			isShow = GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_limitShop;
		}
		return isShow;
	}
	//chck & set state is closed
	public void CheckSetShowNewTipState(TActivityType theActivityType)
	{
		// Clears the flag for the given type and does nothing when ActivityPointControl is absent;
		// isAnyPageBtnNewTipShowing reads the same four flags.
		if(GameObject.Find("ActivityPointControl") == null) { return; }
		if(theActivityType == TActivityType.LoginAward)
		{
			GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_loginAward = false;
		}
		else if(theActivityType == TActivityType.DailyMisson)
		{
			GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_dailyMisson = false;
		}
		else if(theActivityType == TActivityType.LimitPacket)
		{
			GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_limitPacket = false;
		}
		else if(theActivityType == TActivityType.LimitShop)
		{
			GameObject.Find("ActivityPointControl").GetComponent<ActivityPointControl>().ShowActivityPoint_limitShop = false;
		}
	}
}
