/*
 * Runs a scrollable mail inbox: it builds one row per mail held by TMailManager, opens a single
 * mail or claims its rewards through server requests, and prunes finished mails from the list. A
 * tapped row goes through AskServiceToLookOneMail; the manager's response callback sets
 * askLookMailState to 2, and Update polls that state to switch to the one-mail menu. Claiming a
 * reward follows the same path through askGetRewardState and ends in the reward menu.
 * InitTMailManagerResponse has to run before requests are sent so that responses reach this menu.
 * Drag gestures move the row parent between two limit objects, and its resting position is kept in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class mailListMenu : MonoBehaviour
{
	//dy
	public GameObject mailListMenuObj;
	public GameObject mailItemsParentObj;
	public GameObject getAllMailBtnObj;
	
	public GameObject topLimitPosObj_list;
	public GameObject downLimitPosObj_list;
	
	public GameObject closeBtnObj;
	
	
	
	public GameObject oneMailMenuObj;

	public GameObject willMoreThanMaxNumMenuObj;
	public GameObject willMoreThanTextObj;
	
	public GameObject upOutTapMailItemRectLmtObj;
	public GameObject downOutTapMailItemRectLmtObj;
	
	private GameObject getRewardMenuObj;
	
	
	//vabs
	public bool hasInitMailListSign = false;
	
	/// <summary>
	/// The drag handlers ignore input while this is not 0.
	/// </summary>
	public int showingChildMenuState = 0;//0 no show one(1 is mail one menu state,2 iw getReward state)
	
	
	#region  about drag
	/// <summary>
	/// Rows in the order TMailManager._Mails.Keys enumerated when they were built; the get-all walk
	/// indexes into this list.
	/// </summary>
	private ArrayList mailItemArrList;//for store button gameObj	
	
	
	public Camera theCamera;//drag
	
	private Vector3 hitPoint;
	
	
	private Vector3 touchDownPos;
	
	/// <summary>
	/// StartTouch and EndTouch compare these counters so gesture handlers are subscribed at most
	/// once; the handlers treat endTouch_num &gt;= startTouch_num as not listening.
	/// </summary>
	private int startTouch_num;
	private int endTouch_num;
	
	/// <summary>
	/// Used with touchDownPos by IsTouchBtnsRect to tell a tap (0.6 s or less) from a drag.
	/// </summary>
	private float touchDownTime;
	
	private bool isLastDragingToTop;
	
	
	/// <summary>
	/// Gates the close and get-all buttons; it is cleared when a drag starts and set again when the
	/// drag ends.
	/// </summary>
	private bool isAllowTapCloseBtnInMailBtn = false;
	
	
	
	#endregion
	
	
	/// <summary>
	/// Row i is placed at y = 165 - i*70 in the parent's local space.
	/// </summary>
	private Vector3 firstMailItemLocalPos;//firstMailItemLocalPos_dy
	
	/// <summary>
	/// Loaded from PlayerPrefs in InitVabs and applied to the row parent in CreateMailList.
	/// </summary>
	private Vector3 lastStoreListLocalPos;//lastStoreListLocalPos_dy
	
	
	private float disHeight_items;
	
	/// <summary>
	/// Rows that fit on screen; dragging is disabled when the list has this many rows or fewer.
	/// </summary>
	private int showMaxMailNums;
	
	/// <summary>
	/// Id of the mail being looked at or claimed; the response handlers and reward filling read it,
	/// so one request is in flight at a time.
	/// </summary>
	private long tapMailId;
	
	/// <summary>
	/// While set, closing the one-mail menu opens the next row instead of returning to the list.
	/// </summary>
	private bool isShowingAllMailSign;
	
	
	private int askLookMailState = 0;//0 can ask look,1 is wait service msg back,2 is get msg back
	
	/// <summary>
	/// State 1 is released by WaitResetAskMsgState after 5 seconds if no response set it to 2.
	/// </summary>
	private int askGetRewardState = 0;//0 can ask get,1 is wait service msg back,2 is get msg back
	
	
	/// <summary>
	/// Index of the row currently shown during the get-all walk.
	/// </summary>
	private int haveReadMailNumForReadAllMailCondition;


	public delegate void closeMailListMenuHandleEvent();
	public event closeMailListMenuHandleEvent closeMailListMenuEvent;


	public delegate void GetMailListFinishedHandleEvent();
	public event GetMailListFinishedHandleEvent GetMailListFinishedEvent;

	public delegate void playCancelSoundHandleEvent();
	public event playCancelSoundHandleEvent playCancelSoundEvent;

	public delegate void updateTotalGemHandleEvent();
	public event updateTotalGemHandleEvent updateTotalGemEvent;

	public delegate void playWindowSoundHandleEvent();
	public event playWindowSoundHandleEvent playWindowSoundEvent;
	
	/// <summary>
	/// The first call builds the rows and hooks the one-mail menu's events; later calls only prune
	/// through UpdateMailList. Each call then clears pending request states and shows the list
	/// alone.
	/// </summary>
	public void InitMailListMenu()
	{
		if(!hasInitMailListSign)
		{
			hasInitMailListSign = true;
			
			InitVabs();
			
			
			CreateMailList();
			
			oneMailMenuObj.GetComponent<mailContextForOne>().toGetTheMailRewardEvent += AskServiceToGetOneMailReward;
			
			oneMailMenuObj.GetComponent<mailContextForOne>().CloseOneMailMenuEvent += CloseOneMailMenu;
			
		}
		else
		{
			UpdateMailList();
		}
		
		
		
		askLookMailState = 0;
		askGetRewardState = 0;
		
		
		haveReadMailNumForReadAllMailCondition = 0;
		
		
		showingChildMenuState = 0;
		
		getRewardMenuObj = null;
		
		
		ShowMailListMenuOrNot(true);
		ShowOneMailMenuOrNot(false);
		ShowWillMoreThanMaxPropNumMenuOrNot(false);
		
		
		isAllowTapCloseBtnInMailBtn = true;
		
		
		// StartTouch's counter guard keeps repeated opens from adding gesture handlers twice.
		StartTouch();
	}

	/// <summary>
	/// Applies response states on the next frame: 2 in askLookMailState opens the one-mail menu for
	/// tapMailId, and 2 in askGetRewardState opens the reward menu. Look is checked first, so both
	/// are never handled in one frame.
	/// </summary>
	void Update()
	{
		if(askLookMailState == 2)
		{
			askLookMailState = 0;
			
			
			showingChildMenuState = 1;
			
			
			ShowMailListMenuOrNot(false);
			ShowOneMailMenuOrNot(true);
			ShowWillMoreThanMaxPropNumMenuOrNot(false);
			
			
			playWindowSoundEvent();
			
			
			oneMailMenuObj.GetComponent<mailContextForOne>().InitSelf(tapMailId);
		}
		else if(askGetRewardState == 2)
		{
			askGetRewardState = 0;
			
			ShowGetRewardMenu();
		}
	}
	
	#region init menu
	private void InitVabs()
	{
		firstMailItemLocalPos = new Vector3(0,165,0);
		
		if(ScreenScale.Instance.scaleType == ScreenScale.ScaleType.ThreeAndFour)
		{
			firstMailItemLocalPos = new Vector3(0,165,0);
		}
		else
		{
			firstMailItemLocalPos = new Vector3(0,165,0);
		}
		
		disHeight_items = 70;
		
		showMaxMailNums = 8;
		
		// Upper tap limit is down.y + 165 + 35 = down.y + 200, the top edge of the first row when
		// the list rests at the lower limit.
		upOutTapMailItemRectLmtObj.transform.localPosition = downLimitPosObj_list.transform.localPosition 
			+ new Vector3(0, firstMailItemLocalPos.y  + 0.5f*disHeight_items, 0);
		
		// Lower tap limit is down.y + 165 - 8*70 = down.y - 395, just below the eighth row.
		downOutTapMailItemRectLmtObj.transform.localPosition = downLimitPosObj_list.transform.localPosition 
			+ new Vector3(0, firstMailItemLocalPos.y - showMaxMailNums*disHeight_items, 0);
		
		lastStoreListLocalPos = GetLastStoreListObjLocalPos();
	}
	#endregion
	
	
	
	
	#region init lastStoreListLocalPos
	/// <summary>
	/// Reads the saved position with -1 defaults. All three at -1 means nothing was saved, so the
	/// lower limit is used; otherwise a y outside [down.y, top.y] is replaced by the whole limit
	/// position.
	/// </summary>
	private Vector3 GetLastStoreListObjLocalPos()
	{
		float localPosX = PlayerPrefs.GetFloat("lastStoreMailListObjLocalPosX_dx", -1);
		float localPosY = PlayerPrefs.GetFloat("lastStoreMailListObjLocalPosY_dx", -1);
		float localPosZ = PlayerPrefs.GetFloat("lastStoreMailListObjLocalPosZ_dx_dx", -1);
		
		Vector3 localPos = new Vector3(localPosX,localPosY,localPosZ);
		
		if(localPos.x == -1 && localPos.y == -1 && localPos.z == -1)//first in game
		{
			localPos = downLimitPosObj_list.transform.localPosition;
		}
		else
		{
			if(localPos.y < downLimitPosObj_list.transform.localPosition.y )
			{
				localPos = downLimitPosObj_list.transform.localPosition;
			}
			else if(localPos.y > topLimitPosObj_list.transform.localPosition.y)
			{
				localPos = topLimitPosObj_list.transform.localPosition;
			}
		}
		
		return localPos;
	}
	
	/// <summary>
	/// The keys must match those read in GetLastStoreListObjLocalPos, including the doubled suffix
	/// on Z.
	/// </summary>
	private void SetLastStoreListObjLocalPos(Vector3 localPos)
	{
		PlayerPrefs.SetFloat("lastStoreMailListObjLocalPosX_dx", localPos.x);
		PlayerPrefs.SetFloat("lastStoreMailListObjLocalPosY_dx", localPos.y);
		PlayerPrefs.SetFloat("lastStoreMailListObjLocalPosZ_dx_dx", localPos.z);
	}
	#endregion
	
	
	
	
	#region create mail list
	/// <summary>
	/// Sets how far the list can scroll, based on the manager's mail count. Under 8 mails the top
	/// limit is one row (70) above the lower one; with 12 mails it is (12 - 8 + 1) * 70 = 350
	/// above.
	/// </summary>
	private void ResetTopLimitPos()//1 is disHeight_items
	{
		if(TMailManager._Mails == null || TMailManager._Mails.Count < showMaxMailNums)
		{
			topLimitPosObj_list.transform.localPosition = downLimitPosObj_list.transform.localPosition 
				+ new Vector3(0, 1 * disHeight_items, 0);
		}
		else
		{
			topLimitPosObj_list.transform.localPosition = downLimitPosObj_list.transform.localPosition 
				+ new Vector3(0, (TMailManager._Mails.Count -showMaxMailNums+1) * disHeight_items, 0);
		}
	}
	
	/// <summary>
	/// A null dictionary leaves the menu untouched, and an empty one only hides the get-all button.
	/// Otherwise each mail gets a row from the "mailItemPfb" resource, stacked downward from
	/// firstMailItemLocalPos, and the parent goes to the saved position.
	/// </summary>
	private void CreateMailList()
	{
		if(TMailManager._Mails == null)
		{
			return;
		}
		
		if(TMailManager._Mails.Count == 0)
		{
			CheckIsShowGetAllMailBtn();
			
			return;
		}
		
		
		ResetTopLimitPos();
		
		
		
		mailItemArrList = new ArrayList();
		
		
		int i = 0;
		
		foreach(long theKey in TMailManager._Mails.Keys)
		{
			long theMailId = theKey;
			
			GameObject tempMailItem = Instantiate(Resources.Load("mailItemPfb")) as GameObject;
			tempMailItem.transform.parent = mailItemsParentObj.transform;
			tempMailItem.transform.localPosition = new Vector3(firstMailItemLocalPos.x,
				firstMailItemLocalPos.y + i*disHeight_items*-1,
				firstMailItemLocalPos.z);
			tempMailItem.GetComponent<mailItemPfbInListMenu>().InitSelf(theMailId);
			
			// A tap on the row reports its mail id to AskServiceToLookOneMail.
			tempMailItem.GetComponent<mailItemPfbInListMenu>().toOpenTheMailEvent += AskServiceToLookOneMail;
			
			mailItemArrList.Add(tempMailItem);
			
			i++;
		}
		
		mailItemsParentObj.transform.localPosition = lastStoreListLocalPos;
	}
	
	/// <summary>
	/// First pass hides rows whose mail is gone, or that are read and have no items or
	/// already-claimed items, and restacks the kept rows without gaps. For rows A (read, no items),
	/// B (unread) and C (read, items unclaimed), A is hidden, B goes to y 165 and C to y 95. The
	/// second pass destroys the hidden rows.
	/// </summary>
	private void UpdateMailList()
	{
		if(mailItemArrList == null || mailItemArrList.Count == 0)
		{
			return;
		}
		
		isShowingAllMailSign = false;
		
		int currMailNum = 0;
		
		int hadReadMailNum = 0;
		
		foreach(GameObject mailItemObj in mailItemArrList)
		{
			long mailItemMailId = mailItemObj.GetComponent<mailItemPfbInListMenu>().GetTheMailId();
			
			if(TMailManager._Mails.ContainsKey(mailItemMailId))
			{
				if(TMailManager._Mails[mailItemMailId]._isRead == 1)
				{
					if(!TMailManager._Mails[mailItemMailId]._isHaveItem || TMailManager._Mails[mailItemMailId]._isGet == 1 )
					{
						hadReadMailNum++;
						
						
						mailItemObj.SetActive(false);
					}
					else
					{
						mailItemObj.transform.localPosition = new Vector3(firstMailItemLocalPos.x,
							firstMailItemLocalPos.y + currMailNum*disHeight_items*-1,
							firstMailItemLocalPos.z);
						
						
						currMailNum++;
					}
				}
				else
				{
					mailItemObj.transform.localPosition = new Vector3(firstMailItemLocalPos.x,
						firstMailItemLocalPos.y + currMailNum*disHeight_items*-1,
						firstMailItemLocalPos.z);
					
					
					currMailNum++;
				}
				
				// Lets the kept row refresh its unread or unclaimed marker.
				mailItemObj.GetComponent<mailItemPfbInListMenu>().CheckIsShowWaitReadOrGetRewardSign();
				
			}
			else
			{
				hadReadMailNum++;
				
				mailItemObj.SetActive(false);
			}
		}
		
		
		int currArrNum = mailItemArrList.Count;
		
		int hadRemoveNum = 0;
		
		// Walks backwards so Remove does not shift rows not yet visited. The loop stops once as
		// many rows were removed as were counted hidden.
		for(int i =(currArrNum-1) ;i>=0 ;i--)
		{
			GameObject tempMailItem = (GameObject)mailItemArrList[i];
			long mailItemMailId = tempMailItem.GetComponent<mailItemPfbInListMenu>().GetTheMailId();
			
			
			if(!tempMailItem.activeSelf)
			{
				if(TMailManager._Mails.ContainsKey(mailItemMailId))
				{
					// Dropping the mail from the manager keeps it out of ResetTopLimitPos's count
					// and out of later rebuilds.
					TMailManager.RemoveMailById(mailItemMailId);
					
					mailItemArrList.Remove(tempMailItem);
					
					Destroy(tempMailItem);
				}
				else
				{
					mailItemArrList.Remove(tempMailItem);
					
					Destroy(tempMailItem);
				}
				
				
				hadRemoveNum++;
				
				if(hadRemoveNum == hadReadMailNum)
				{
					break;
				}
			}
		}
		
		ResetTopLimitPos();
		
		
		// After pruning, the list returns to its lower limit (first row at the top), and that
		// position is saved over the previous one.
		mailItemsParentObj.transform.localPosition = downLimitPosObj_list.transform.localPosition;
		
		SetLastStoreListObjLocalPos(mailItemsParentObj.transform.localPosition);
		
		
		CheckIsShowGetAllMailBtn();
	}
	#endregion
	
	
	
	
	private void ShowMailListMenuOrNot(bool isShow)
	{
		mailListMenuObj.SetActive(isShow);
	}
	
	private void ShowOneMailMenuOrNot(bool isShow)
	{
		oneMailMenuObj.SetActive(isShow);
	}
	
	private void ShowWillMoreThanMaxPropNumMenuOrNot(bool isShow)
	{
		willMoreThanMaxNumMenuObj.SetActive(isShow);
	}
	
	/// <summary>
	/// The button is shown only while the manager holds at least one mail.
	/// </summary>
	private void CheckIsShowGetAllMailBtn()
	{
		if(TMailManager._Mails == null)
		{
			getAllMailBtnObj.SetActive(false);
			
			return;
		}
		
		if(TMailManager._Mails.Count == 0)
		{
			getAllMailBtnObj.SetActive(false);
		}
		else
		{
			getAllMailBtnObj.SetActive(true);
		}
	}
	
	#region btnPress
	/// <summary>
	/// Ignored during a drag or while a request waits for the server. Otherwise it unsubscribes the
	/// gesture handlers, hides every panel and fires closeMailListMenuEvent.
	/// </summary>
	public void CloseBtnPress()
	{
		if(!isAllowTapCloseBtnInMailBtn || askLookMailState == 1 || askGetRewardState == 1)
		{
			return;
		}
		
		
		showingChildMenuState = 0;
		
		
		EndTouch();
		
		
		ShowMailListMenuOrNot(false);
		ShowOneMailMenuOrNot(false);
		ShowWillMoreThanMaxPropNumMenuOrNot(false);
		
		
		closeMailListMenuEvent();
	}
	
	/// <summary>
	/// Starts the get-all walk at row 0. The flag skips the visible-range check in
	/// AskServiceToLookOneMail, so rows scrolled out of view can still be opened.
	/// </summary>
	private void GetAllMailBtnPress()
	{
		
		if(!isAllowTapCloseBtnInMailBtn || askLookMailState == 1 || askGetRewardState == 1)
		{
			return;
		}
		
		if(mailItemArrList == null || mailItemArrList.Count == 0)
		{
			return;
		}
		
		isShowingAllMailSign = true;
		
		haveReadMailNumForReadAllMailCondition = 0;
		
		tapMailId = ((GameObject)mailItemArrList[haveReadMailNumForReadAllMailCondition])
			.GetComponent<mailItemPfbInListMenu>().GetTheMailId();
		
		
		AskServiceToLookOneMail(tapMailId);
	}
	
	/// <summary>
	/// Clearing the walk flag first makes the device back key return to the list instead of opening
	/// the next mail.
	/// </summary>
	public void CloseOneMailMenuByTapBackBtnInDevice()
	{
		if(askLookMailState == 1 || askGetRewardState == 1)
		{
			return;
		}
		
		if(isShowingAllMailSign)
		{
			isShowingAllMailSign = false;
		}
		
		CloseOneMailMenu();
	}
	
	/// <summary>
	/// In walk mode each close advances to the next row. With 3 rows, the third close makes the
	/// index 3, which clears the flag and re-enters this method once to take the normal path. The
	/// normal path plays the cancel sound, shows the list and prunes it.
	/// </summary>
	private void CloseOneMailMenu()
	{
		
		if(askLookMailState == 1 || askGetRewardState == 1)
		{
			return;
		}
		
		if(isShowingAllMailSign)
		{
			haveReadMailNumForReadAllMailCondition++;
			
			
			if(haveReadMailNumForReadAllMailCondition == mailItemArrList.Count)
			{
				isShowingAllMailSign = false;
				
				CloseOneMailMenu();
			}
			else
			{
				tapMailId = ((GameObject)mailItemArrList[haveReadMailNumForReadAllMailCondition])
					.GetComponent<mailItemPfbInListMenu>().GetTheMailId();
				
				
				AskServiceToLookOneMail(tapMailId);
			}
		}
		else
		{
			
			playCancelSoundEvent();
			
			showingChildMenuState = 0;
			
			
			askLookMailState = 0;
			
			ShowOneMailMenuOrNot(false);
			ShowMailListMenuOrNot(true);
			
			
			UpdateMailList();
		}
	}
	
	/// <summary>
	/// Replaces the one-mail menu with the reward menu. The menu is created from
	/// "getRewardsMenuPfb" on first use, under the one-mail menu's parent and at its position, then
	/// reused; its cancel event closes it through CloseGetRewardMenu.
	/// </summary>
	private void ShowGetRewardMenu()
	{
		ShowOneMailMenuOrNot(false);
		
		
		showingChildMenuState = 2;
		
		
		playWindowSoundEvent();
		
		
		if(getRewardMenuObj == null)
		{
			getRewardMenuObj = Instantiate(Resources.Load("getRewardsMenuPfb")) as GameObject;
			getRewardMenuObj.transform.parent = oneMailMenuObj.transform.parent;
			getRewardMenuObj.transform.position = oneMailMenuObj.transform.position;
			
			// The reward menu uses the close button's tk2d camera for its own button input.
			getRewardMenuObj.GetComponent<getRwardsMenu>().theBtnViewCamera = closeBtnObj.GetComponent<tk2dButton>().camera;
			
			getRewardMenuObj.GetComponent<getRwardsMenu>().playCancelSoundEvent += CloseGetRewardMenu;
		}
		
		getRewardMenuObj.SetActive(true);
		
		getRewardMenuObj.GetComponent<getRwardsMenu>().InitGetRewardMenu();
		
		
		InitRewardsInGetRwardMenu();
	}
	
	/// <summary>
	/// Fills icon slots in item order and adds every reward to the player's stores. The gem
	/// total is refreshed once after the loop if any item was a gem.
	/// </summary>
	private void InitRewardsInGetRwardMenu()
	{
		bool isNeedUpdateGem = false;
		
		
		int iconArrLen = getRewardMenuObj.GetComponent<getRwardsMenu>().GetIcoArrLen();
		int spawnIcoNum = 0;
		foreach(int theKey in TMailManager._Mails[tapMailId]._items.Keys)
		{
			// Items beyond the icon slot count are still granted, only not shown; with 4 slots and
			// 6 items, icons 0 to 3 are filled and all 6 are added.
			if(spawnIcoNum < iconArrLen)
			{
				int tempId = theKey;
				
				TMail.TMailItem currTMailItem = TMailManager._Mails[tapMailId]._items[tempId];
				
				int tempType = currTMailItem.Type;
				int tempNum = currTMailItem.Num;
				
				string theIcoSptName = GameDate.GetMailRewardIcoSptName(tempId,tempType);
				
				getRewardMenuObj.GetComponent<getRwardsMenu>().ShowIcoAndNums(spawnIcoNum, theIcoSptName,tempNum);
				
				spawnIcoNum++;
			}
			
			GameDate.AddAndStoreReward(theKey,TMailManager._Mails[tapMailId]._items[theKey].Num);
			
			if(!isNeedUpdateGem && GameDate.CheckOneRewardIsGem(theKey))
			{
				isNeedUpdateGem = true;
			}
		}
		
		
		
		
		if(isNeedUpdateGem)
		{
			updateTotalGemEvent();
		}
	}
	
	/// <summary>
	/// Resets both states and hides the reward menu. It then prunes the list, which drops the
	/// claimed mail once it is marked read and claimed, and shows the list again. The one-mail menu
	/// stays hidden.
	/// </summary>
	public void CloseGetRewardMenu()
	{
		askGetRewardState = 0;

		showingChildMenuState = 0;

		getRewardMenuObj.SetActive(false);
		
		playCancelSoundEvent();

		UpdateMailList();

		ShowMailListMenuOrNot(true);
	}
	#endregion
	
	
	
	/// <summary>
	/// Removes this menu from the manager's static events so a destroyed menu is not called back,
	/// and releases the gesture handlers.
	/// </summary>
	private void OnDestroy()
	{
		oneMailMenuObj.GetComponent<mailContextForOne>().toGetTheMailRewardEvent -= AskServiceToGetOneMailReward;
		
		TMailManager.LookMailResponse -= LookMaillReponseFromService;
		
		TMailManager.GetMailItemResponse -= GetMaillRewardReponseFromService;
		
		EndTouch();
	}
	
	
	#region mail manager response state
	
	/// <summary>
	/// GetMailListResponseFromService removes itself after the first list response, so this has to
	/// run again before a later list request is to be reported.
	/// </summary>
	public void InitTMailManagerResponse()
	{
		TMailManager.ShowMailsResponse += GetMailListResponseFromService;
		
		TMailManager.LookMailResponse += LookMaillReponseFromService;
		
		TMailManager.GetMailItemResponse += GetMaillRewardReponseFromService;
	}
	
	
	#region net to service
	/// <summary>
	/// While TUuid.Check() returns true, it calls TUuid.NetUUID and retries every 5 seconds; the
	/// list request is sent once Check returns false. The two methods below follow the same
	/// pattern.
	/// </summary>
	private void ToAskGetMailList()
	{
		if(TUuid.Check())
		{
			TUuid.NetUUID();
			this.Invoke("ToAskGetMailList",5);
		}
		else
		{
			TMailManager.NetShowMails();
		}
	}
	
	private void ToAskLookMail()
	{
		if(TUuid.Check())
		{
			TUuid.NetUUID();
			this.Invoke("ToAskLookMail",5);
		}
		else
		{
			TMailManager.NetLookMail(tapMailId);
		}
	}
	
	private void ToAskGetMailReward()
	{
		if(TUuid.Check())
		{
			TUuid.NetUUID();
			this.Invoke("ToAskGetMailReward",5);
		}
		else
		{
			TMailManager.NetGetMail(tapMailId);
		}
	}
	#endregion
	
	public void AskServiceToGetMailList()
	{
		ToAskGetMailList();
	}
	
	private void GetMailListResponseFromService()
	{
		TMailManager.ShowMailsResponse -= GetMailListResponseFromService;

		GetMailListFinishedEvent ();
	}
	
	
	
	
	/// <summary>
	/// Outside the walk, a tap on a row flagged by IsMailItemBtnOutOfShowRange is ignored, as is
	/// any tap while a look is pending. An unread mail triggers a request with a 5-second timeout;
	/// a read mail goes straight to the response handler, so the menu opens without a network round
	/// trip.
	/// </summary>
	private void AskServiceToLookOneMail(long theTapMailId)
	{
		if(!isShowingAllMailSign && IsMailItemBtnOutOfShowRange(theTapMailId))
		{
			return;
		}
		
		if(askLookMailState == 1)
		{
			return;
		}
		
		tapMailId = theTapMailId;
		
		if(TMailManager.GetMailById(tapMailId)._isRead == 0)
		{
			askLookMailState = 1;
			
			this.Invoke("WaitResetAskMsgState" , 5);
			
			ToAskLookMail();
		}
		else
		{
			LookMaillReponseFromService();
		}
	}
	
	/// <summary>
	/// Marks the look ready only if the manager now reports the mail as read; otherwise the state
	/// stays 1 until the timeout clears it.
	/// </summary>
	private void LookMaillReponseFromService()
	{
		if(TMailManager.GetMailById(tapMailId)._isRead == 1)
		{
			askLookMailState = 2;
		}
	}
	
	/// <summary>
	/// Clears at most one pending state per call, checking look before reward, so the user can tap
	/// again after an unanswered request.
	/// </summary>
	private void WaitResetAskMsgState()
	{
		if(askLookMailState == 1)
		{
			askLookMailState = 0;
		}
		else if(askGetRewardState == 1)
		{
			askGetRewardState = 0;
		}
		
	}
	
	
	
	
	/// <summary>
	/// Acts only on unclaimed mail. If any item would push a prop past its maximum, a warning is
	/// shown and nothing is sent; otherwise the claim is requested with a 5-second timeout.
	/// </summary>
	private void AskServiceToGetOneMailReward(long theTapMailId)
	{
		if(askGetRewardState == 1)
		{
			return;
		}
		
		tapMailId = theTapMailId;
		
		if(TMailManager.GetMailById(tapMailId)._isGet == 0)
		{
			int willMoreThanMaxPropId = IsPropWillMoreThanMaxNum(tapMailId);
			
			if(willMoreThanMaxPropId != -1)
			{
				ShowWillMoreThanMaxPropNumMenu(willMoreThanMaxPropId);
			}
			else
			{
				askGetRewardState = 1;
				
				this.Invoke("WaitResetAskMsgState" , 5);
				
				ToAskGetMailReward();
			}
		}
	}
	
	
	
	/// <summary>
	/// Returns the first item id that GameDate reports would exceed its maximum, or -1 when none
	/// would.
	/// </summary>
	private int IsPropWillMoreThanMaxNum(long theTapMailId)
	{
		
		int willMoreThanMaxPropId = -1;
		foreach(int theKey in TMailManager._Mails[theTapMailId]._items.Keys)
		{
			int tempId = theKey;
			
			TMail.TMailItem currTMailItem = TMailManager._Mails[theTapMailId]._items[tempId];
			
			int tempNum = currTMailItem.Num;
			
			if(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(tempId,tempNum))
			{
				willMoreThanMaxPropId = tempId;
				
				break;
			}
		}
		
		return willMoreThanMaxPropId;
	}
	
	private void ShowWillMoreThanMaxPropNumMenu(int willMoreThanMaxPropId)
	{
		ShowOneMailMenuOrNot(false);
		ShowWillMoreThanMaxPropNumMenuOrNot(true);
		
		
		string willMoreThanHowmanyMaxStr = GameDate.GetOnePropWillMoreThanMaxNumTextForActivity(willMoreThanMaxPropId);
		int isWillMoreThanStrNum = willMoreThanHowmanyMaxStr.Length - 6;
		GameDate.SetOneTextMesh(willMoreThanTextObj.GetComponent<TextMesh>(),willMoreThanHowmanyMaxStr,isWillMoreThanStrNum);
	}
	
	/// <summary>
	/// Returns to the one-mail menu without requesting the reward.
	/// </summary>
	private void CloseWillMoreThanMenuBtnPress()
	{
		ShowOneMailMenuOrNot(true);
		ShowWillMoreThanMaxPropNumMenuOrNot(false);
	}
	
	
	
	
	/// <summary>
	/// Mirrors LookMaillReponseFromService: only a mail now marked as claimed moves the state to 2.
	/// </summary>
	private void GetMaillRewardReponseFromService()
	{
		if(TMailManager.GetMailById(tapMailId)._isGet == 1)
		{
			askGetRewardState = 2;
		}
	}
	#endregion
	
	
	
	#region drag and level
	/// <summary>
	/// With both counters at 0 this subscribes and makes startTouch_num 1; another call returns
	/// until EndTouch raises endTouch_num to match.
	/// </summary>
	public void StartTouch()
	{
		if(startTouch_num > endTouch_num)
		{
			return;
		}
		
		startTouch_num++;
		
		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}
	
	public void EndTouch()
	{
		if(endTouch_num >= startTouch_num)
		{
			return;
		}
		
		endTouch_num++;
		
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}
	
	
	/// <summary>
	/// Drag is ignored with 8 rows or fewer, when unsubscribed, or while a child menu shows. It
	/// blocks button taps for the rest of the drag and records the world touch point and time for
	/// tap detection.
	/// </summary>
	private void OnDraggingStart(DragInfo dragInfo)
	{
		if(mailItemArrList == null || mailItemArrList.Count <= showMaxMailNums)
		{
			return;
		}
		
		if(endTouch_num >= startTouch_num || showingChildMenuState !=0 )
		{
			return;
		}
		
		
		isAllowTapCloseBtnInMailBtn = false;
		
		
		hitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
		
		
		touchDownPos= hitPoint;
		
		touchDownTime = Time.time;
	}
	
	/// <summary>
	/// Moves the list by the y distance between successive world points; equal y leaves it in
	/// place.
	/// </summary>
	private void OnDragging( DragInfo dragInfo ) 
	{
		if(mailItemArrList == null || mailItemArrList.Count <= showMaxMailNums)
		{
			return;
		}
		
		if(endTouch_num >= startTouch_num || showingChildMenuState !=0 )
		{
			return;
		}
		
		
		Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);

		if (currPnt.y > hitPoint.y)
		{
			illsMoveDirY(currPnt.y - hitPoint.y);
		}
		else if( currPnt.y < hitPoint.y  )
		{
			illsMoveDirY(currPnt.y - hitPoint.y);
		}
			

		hitPoint = currPnt;
	}
	
	/// <summary>
	/// A release that IsTouchBtnsRect reads as a tap on the close button returns before moving or
	/// saving, leaving that method to allow the close tap. Otherwise the final step is applied, the
	/// parent's local position is saved and buttons are enabled again.
	/// </summary>
	private void OnDraggingEnd(DragInfo dragInfo)
	{
		if(mailItemArrList == null || mailItemArrList.Count <= showMaxMailNums)
		{
			return;
		}
		
		if(showingChildMenuState !=0 )
		{
			return;
		}
		
		
		Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		
		if (currPnt.y > hitPoint.y)
		{
			if(IsTouchBtnsRect(currPnt))
			{
				return;
			}
			
			illsMoveDirY(currPnt.y - hitPoint.y);
		}
		else if( currPnt.y < hitPoint.y  )
		{
			if(IsTouchBtnsRect(currPnt))
			{
				return;
			}
			
			illsMoveDirY(currPnt.y - hitPoint.y);
		}


		SetLastStoreListObjLocalPos(mailItemsParentObj.transform.localPosition);
		
		
		isAllowTapCloseBtnInMailBtn = true;
	}
	
	
	
	
	#region about drag effct func
	
	#region move dirs
	/// <summary>
	/// A step that would leave the allowed range is dropped entirely, not clamped; the move is
	/// applied in world space.
	/// </summary>
	private void illsMoveDirY(float dragDisY)
	{
		if(IsOutOfDragRange(dragDisY))
		{
			return;
		}
		
		mailItemsParentObj.transform.position = new Vector3(mailItemsParentObj.transform.position.x,
			mailItemsParentObj.transform.position.y + dragDisY,
			mailItemsParentObj.transform.position.z);
	}
	#endregion
	#endregion
	
	
	#region chk isOutOfTapMailItemRectLmt
	/// <summary>
	/// Allows 20 units of slack past each limit. With the top limit at world y 350, a step ending
	/// at 370 is accepted and one ending at 371 is refused.
	/// </summary>
	private bool IsOutOfDragRange(float moveDisY)
	{
		float disLmt = 20;
		
		if((mailItemsParentObj.transform.position.y + moveDisY > topLimitPosObj_list.transform.position.y + disLmt)
			|| (mailItemsParentObj.transform.position.y + moveDisY < downLimitPosObj_list.transform.position.y - disLmt))
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true when the row's upper edge (y + 35) is within 20 above the lower tap limit, or
	/// its lower edge (y - 35) is within 20 below the upper one. With the upper limit at 200, a row
	/// at 250 gives 215 &gt;= 180, so taps on it are ignored, while a row at 200 gives 165 and can
	/// be tapped. An unknown id returns false.
	/// </summary>
	private bool IsMailItemBtnOutOfShowRange(long theTapMailItemMailId)
	{
		bool isInTapRange = false;
		
		foreach(GameObject mailItemObj in mailItemArrList)
		{
			long mailItemMailId = mailItemObj.GetComponent<mailItemPfbInListMenu>().GetTheMailId();
			
			if(mailItemMailId == theTapMailItemMailId)
			{
				float mailItemHighY = mailItemObj.transform.position.y - disHeight_items*0.5f;
				
				float mailItemLowY = mailItemObj.transform.position.y + disHeight_items*0.5f;
				
				float disLmt = 20;
				
				if((mailItemLowY <= downOutTapMailItemRectLmtObj.transform.position.y + disLmt) 
					|| (mailItemHighY >= upOutTapMailItemRectLmtObj.transform.position.y - disLmt))
				{
					isInTapRange = true;
				}
				
				break;
			}
		}
		
		return isInTapRange;
	}
	#endregion
	
	#region about tap btns effect
	/// <summary>
	/// Tests a 58 by 58 box centred on the close button. Inside it, a release within 0.6 s and 20
	/// units of the touch-down point counts as a tap and allows the close; a slower or farther
	/// release blocks it. Outside the box the flag is left unchanged and false is returned.
	/// </summary>
	private bool IsTouchBtnsRect(Vector3 currPnt)
	{
		bool _isTouchBtnsRect = false;
		
		
		float pWidth = 58;
		float pHeight = 58;
		float diffX_closeBtn = closeBtnObj.transform.position.x - pWidth*0.5f;
		float diffY_closeBtn = closeBtnObj.transform.position.y + pHeight*0.5f;
		
		if((currPnt.x >= diffX_closeBtn && currPnt.x <= (diffX_closeBtn + pWidth))&&
			(currPnt.y >= (diffY_closeBtn - pHeight) && currPnt.y <= diffY_closeBtn))
		{
			if(((Time.time - touchDownTime) <= 0.6f)&&
				Mathf.Abs(currPnt.x - touchDownPos.x) <= 20 && Mathf.Abs(currPnt.y - touchDownPos.y) <= 20)
			{
				_isTouchBtnsRect = true;
				
				isAllowTapCloseBtnInMailBtn = true;
			}
			else
			{
				isAllowTapCloseBtnInMailBtn = false;
			}
		}

		return _isTouchBtnsRect;
	}
	#endregion
	#endregion
}
