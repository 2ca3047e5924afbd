/*
 * Builds and runs the limited-time packet page: it reads the current limited packet activity from
 * activitysListMenuManager, lays one prefab per packet out in a vertical list, lets the player
 * drag that list, and turns a tap on a packet into an in-app purchase. InitSelf builds the page
 * once (hooking iapControl events, then SetVabs) and attaches the drag handlers on every call. A
 * tap goes through ToBuyOneLmtPacket, which either shows the over-cap warning menu or calls
 * BuyIap. When the purchase succeeds, the packet's items are granted and shown in a reward menu.
 * Closing either child menu returns through CloseChildMenu, and the start/end counters keep the
 * gesture handlers attached at most once.
 */
using UnityEngine;

public class limitPacketActivityMenu : MonoBehaviour {

	public GameObject titleAndInfosPartObj;
	public GameObject infoTextObj;
	public GameObject openTimeTextObj;
	public GameObject packetItemsPartObj;
	
	public GameObject clientTelLabelObj;

	//top and down limit obj that show limition when limitPacket
	public GameObject topLimitPosObj_showRect; 
	public GameObject downLimitPosObj_showRect; 

	/// <summary>
	/// Slot i holds the prefab for the packet returned by GetPacketItem(i+1); a slot stays null if
	/// that lookup returns null.
	/// </summary>
	GameObject[] lmtPacketItemsObjArr;
	GameObject getRewardMenuObj;

	Transform myTrans;

	bool hasInit=false;
	int lmtPacketListCount=0;
	Vector3 firstItemLocalPos;
	/// <summary>
	/// Items are spaced 129 units apart but treated as 120 tall when hit-tested, so there is a
	/// 9-unit gap between items.
	/// </summary>
	float disHeight_eachItem;
	float itemHeight;

	//below for dragging logic
	//top and down limit obj that show limition when limitPacket
	public GameObject topLimitPosObj_list;
	public GameObject downLimitPosObj_list;
	
	public Camera theCamera;
	Vector3 hitPoint;
	/// <summary>
	/// StartTouch and EndTouch each increment one of these counters; the handlers count as attached
	/// only while start &gt; end.
	/// </summary>
	int startTouch_num;
	int endTouch_num;

	//below for buy Iap
	GameObject iapControlObj;
	/// <summary>
	/// Remembered between the BuyIap call and the iapControl callback, so the callback can match
	/// the product and show the right packet.
	/// </summary>
	iapControl.IapProductNo theIapNo;
	int theTappedPacketItemId;
	//above for buy Iap

	public void InitSelf()
	{	
		// Building runs only once, but StartTouch runs on every call so the drag handlers are
		// reattached after EndTouchWhenClose.
		if (!hasInit)
		{
			myTrans=this.transform;
			hasInit=true;

			iapControlObj=null;
			InitIapControlPart();
			firstItemLocalPos=new Vector3(0,0,0);
			disHeight_eachItem=129f;
			itemHeight=120f;
			SetVabs();
		}

		StartTouch();
	}
	
	/// <summary>
	/// The iapControl object is looked up by name again here, and the handlers added in
	/// InitIapControlPart are removed so it no longer calls back into a destroyed page.
	/// </summary>
	void OnDestroy()
	{
		EndTouch();
		
		//below for check is buy or not in limitActivity
		if(GameObject.Find("iapControl")!=null)
		{
			iapControlObj=GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent-=BuyIapSuccess;
			iapControlObj.GetComponent<iapControl>().iapFailEvent-=BuyIapFail;
		}
	}

	public void EndTouchWhenClose()
	{
		EndTouch();
	}

	void SetVabs()
	{	
		string des = activitysListMenuManager.Instance.theLmtPacketActivity.Des;
		TActivityBean.TTime st = activitysListMenuManager.Instance.theLmtPacketActivity.STime;
		TActivityBean.TTime et = activitysListMenuManager.Instance.theLmtPacketActivity.ETime;
	
		lmtPacketListCount=activitysListMenuManager.Instance.theLmtPacketActivity.GetPackerListCount();
		lmtPacketItemsObjArr=new GameObject[lmtPacketListCount];
		
		// Four items fit without scrolling. Each extra item lifts the top drag limit by one
		// spacing above the bottom limit; for example, 6 items put it at down.y + 2*129 = down.y +
		// 258. With four items or fewer, the top limit stays where it was placed.
		if(lmtPacketListCount>4)
		{
			topLimitPosObj_list.transform.position=new Vector3(topLimitPosObj_list.transform.position.x,
			                                              downLimitPosObj_list.transform.position.y+(lmtPacketListCount-4)*disHeight_eachItem,
			                                              topLimitPosObj_list.transform.position.z);
		}
		
		if(titleAndInfosPartObj!=null)
		{
			titleAndInfosPartObj.SetActive(true);
		}

		if(infoTextObj!=null)
		{
			GameDate.SetOneTextMesh(infoTextObj.GetComponent<TextMesh>(), des, 19);	
		}
		
		if(openTimeTextObj)
		{
			// Builds "start--end", with each side as year.month.day and hour:minute:second.
			string openTimeText = st._year.ToString()
				+ "." + st._month.ToString()
				+ "." + st._day.ToString()
				+ " " + GameDate.GetFormatTime(st._hour)
				+ ":" + GameDate.GetFormatTime(st._minute)
				+ ":" + GameDate.GetFormatTime(st._second);
			
			openTimeText += "--" + et._year.ToString()
				+ "." + et._month.ToString()
				+ "." + et._day.ToString()
				+ " " + GameDate.GetFormatTime(et._hour)
				+ ":" + GameDate.GetFormatTime(et._minute)
				+ ":" + GameDate.GetFormatTime(et._second);
			
			openTimeTextObj.GetComponent<TextMesh>().text = openTimeText;
		}
		
		packetItemsPartObj.SetActive (true);
		for(int i=0;i<lmtPacketItemsObjArr.Length;i++)
		{
			// GetPacketItem is indexed from 1. Item i is placed i spacings below the first, so
			// item 2 sits at local y = -258.
			LimitPacket thePacketItem = activitysListMenuManager.Instance.theLmtPacketActivity.GetPacketItem(i+1);
			if(thePacketItem!=null)
			{
				int id=thePacketItem.Id;
				int rmb=thePacketItem.RMB;
				LimitPacket.LPacketItem[]itemList=thePacketItem.ItemList;
				
				lmtPacketItemsObjArr[i]=Instantiate(Resources.Load("limitTimePacketItemPfb")) as GameObject;
				lmtPacketItemsObjArr[i].transform.parent=packetItemsPartObj.transform;
				lmtPacketItemsObjArr[i].transform.localPosition=firstItemLocalPos+new Vector3(0,i*-1f*disHeight_eachItem,0);
				// The tap event is hooked before InitOneItemForLimitPacket configures the item.
				lmtPacketItemsObjArr[i].GetComponent<limitTimePacketItemPfb>().tapBuyOneLmtPacketItemBtnEvent += ToBuyOneLmtPacket;
				lmtPacketItemsObjArr[i].GetComponent<limitTimePacketItemPfb>().InitOneItemForLimitPacket(id,rmb,itemList,theCamera);
			}
		}

		if(GameDate.IsAllowShowClientTelphoneSpt())
		{
			clientTelLabelObj.SetActive(true);
		}
		else
		{
			clientTelLabelObj.SetActive(false);
		}
	}

	void ToBuyOneLmtPacket(int tappedPacketItemId)
	{
		// Taps on items dragged outside the visible rect are dropped.
		if(CheckTapItemIsOutOfItemsShowRect(tappedPacketItemId))
		{
			return;
		}
		
		// -1 means no item in the packet would push a prop over its cap; any other value is the
		// first prop that would, and the warning menu is shown instead of buying.
		int willMoreThanMaxNumPropId=IsPropWillMoreThanMaxNum(tappedPacketItemId);
		if(willMoreThanMaxNumPropId!=-1)
		{
			ShowWillMoreThanMaxPropNumMenu(willMoreThanMaxNumPropId);
		}
		else
		{
			LimitPacket tappedPackItemOb=activitysListMenuManager.Instance.theLmtPacketActivity.GetPacketItem(tappedPacketItemId);
			// The price picks which IAP product is bought.
			theIapNo=GameDate.GetIapNoForOneLmtTimePacketByPrice(tappedPackItemOb.RMB);
			
			theTappedPacketItemId=tappedPacketItemId;//for show add gemReward in successMenu
			iapControlObj.GetComponent<iapControl>().BuyIap(theIapNo);
		}
	}


	//below if for logic and show willLimtMore friend point
	int IsPropWillMoreThanMaxNum(int theLmtPacketItemId)
	{
		// Returns the first item id in the packet that fails the cap check; later items are not
		// checked.
		int resultPropId=-1;
		LimitPacket theLmtPacketItem = activitysListMenuManager.Instance.theLmtPacketActivity.GetPacketItem(theLmtPacketItemId);
		LimitPacket.LPacketItem[] itemsInLmtPacketItem = theLmtPacketItem.ItemList;
		for(int i=0;i<itemsInLmtPacketItem.Length;i++)
		{
			int oneItemId=itemsInLmtPacketItem[i].Id;
			int oneItemNum=itemsInLmtPacketItem[i].Num;
			if(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(oneItemId, oneItemNum))
			{
				resultPropId=oneItemId;
				break;
			}
		}
		return resultPropId;
	}
	
	void ShowWillMoreThanMaxPropNumMenu(int willMoreThanMaxPropId)
	{
		// Sets the shared state, then hides this page and the page buttons.
		// CloseWillMoreThanMaxPropMenuDone undoes this through CloseChildMenu.
		activitysListMenuManager.Instance.currLmtPacketPageShowState=LimitPacketPageShowState.ShowWillMoreThanMaxPropNumMenu;
		activitysListMenuManager.Instance.PlayWindowSound();
		
		myTrans.gameObject.SetActive(false);
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();
		activitysListMenuManager.Instance.ShowWillMoreThanMaxPropNumMenu(willMoreThanMaxPropId);
	}

	public void CloseWillMoreThanMaxPropMenuDone() 
	{
		CloseChildMenu();
	}
	//above if for logic and show willLimtMore friend point

	//below if for iap control
	void InitIapControlPart()
	{
		// If no iapControl object exists, nothing is hooked and iapControlObj stays null.
		if(GameObject.Find("iapControl")!=null)
		{
			iapControlObj=GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent+=BuyIapSuccess;
			iapControlObj.GetComponent<iapControl>().iapFailEvent+=BuyIapFail;
		}
		else
		{
			iapControlObj=null;
		}
	}
	
	void BuyIapFail()
	{
		// iapControl raises its events for every purchase, so any product outside the four
		// limited-bag products is ignored. After that, only the product this page requested is
		// accepted, and a failure is only logged.
		if(iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb3Bag_limitTimeBagActivity
		   &&iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb20Bag_limitTimeBagActivity 
		   &&iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb1Bag_ios_limitTimeBagActivity
		   &&iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb3Bag_ios_limitTimeBagActivity)
		{
			Debug.Log("!!!! not show failMenu for buy lmtPacket, curr buy iap="+iapControl.theIapProductNoInIapControl);
			return;
		}
		
		//below for class error
		if(theIapNo!=iapControl.theIapProductNoInIapControl)
		{
			Debug.Log("Error!!! tap PacketItemId's iapNo="+theIapNo.ToString()+",but buyFailIapNo="+iapControl.theIapProductNoInIapControl.ToString());
			return;
		}
		//above for class error
		
		Debug.Log("BUY IAP fail for "+theIapNo.ToString());
	}
	
	void BuyIapSuccess()
	{
		// Success also requires iapControl to still be waiting to add the reward, so nothing is
		// granted when that flag is off.
		if((iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb3Bag_limitTimeBagActivity
		   &&iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb20Bag_limitTimeBagActivity 
		   &&iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb1Bag_ios_limitTimeBagActivity
		   &&iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.Rmb3Bag_ios_limitTimeBagActivity)
		   ||!iapControl.isWaittingAddIapReward)
		{
			Debug.Log("!!!! not show successMenu for buy lmtPacket, curr buy iap="+iapControl.theIapProductNoInIapControl);
			return;
		}
		
		//below for class error
		if(theIapNo!=iapControl.theIapProductNoInIapControl)
		{
			Debug.Log("Error!!! tap PacketItemId's iapNo="+theIapNo.ToString()+",but buySuccessIapNo="+iapControl.theIapProductNoInIapControl.ToString());
			return;
		}
		//above for class error
		
		Debug.Log("SHOW BUY IAP Success!!!  theIapNo="+theIapNo.ToString()+", thePacketItemId="+theTappedPacketItemId);
		//show get reward menu
		GameDate.CheckIsStoreBuriedPointForOneActive(4);
		ToShowGetAwardMenu(theTappedPacketItemId);
	}

	void ToShowGetAwardMenu(int itemId)
	{
		activitysListMenuManager.Instance.currLmtPacketPageShowState=LimitPacketPageShowState.ShowGetLmtPacketBagMenu;
		activitysListMenuManager.Instance.PlayWindowSound();

		myTrans.gameObject.SetActive(false);
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();

		// The reward menu is created on demand as a sibling of this page at z = -10. Its cancel
		// event leads to CloseGetRewardMenu, which destroys it, so the next purchase creates a
		// fresh one.
		if(getRewardMenuObj==null)
		{
			getRewardMenuObj=Instantiate(Resources.Load("getRewardsMenuPfb")) as GameObject;
			getRewardMenuObj.transform.parent=myTrans.parent;
			getRewardMenuObj.transform.localPosition=new Vector3(myTrans.localPosition.x,myTrans.localPosition.y,-10);
			
			getRewardMenuObj.GetComponent<getRwardsMenu>().theBtnViewCamera=activitysListMenuManager.Instance.closeListMenuBtnObj.GetComponent<tk2dButton>().viewCamera;
			getRewardMenuObj.GetComponent<getRwardsMenu>().playCancelSoundEvent += new getRwardsMenu.playCancelSoundHandleEvent(CloseGetRewardMenu);
		}
		
		getRewardMenuObj.SetActive(true);
		
		// The menu is reset before InitRewardsInGetRwardMenu fills its icons.
		getRewardMenuObj.GetComponent<getRwardsMenu>().InitGetRewardMenu();
		LimitPacket theLmtPacketBag = activitysListMenuManager.Instance.theLmtPacketActivity.GetPacketItem(itemId);
		InitRewardsInGetRwardMenu(theLmtPacketBag);
	}
	
	//below for dragging logic
	bool CheckTapItemIsOutOfItemsShowRect(int itemId)
	{
		bool resultNeedToDo=false;
		
		// If no packet id matches, this stays 0 and the first item's position is tested.
		int itemOrderInActive=0;
		for(int i=0;i<lmtPacketListCount;i++)
		{
			LimitPacket thePacketItem = activitysListMenuManager.Instance.theLmtPacketActivity.GetPacketItem(i+1);
			if(thePacketItem.Id==itemId)
			{
				itemOrderInActive=i;
				break;
			}
		}
		Vector3 itemPos=lmtPacketItemsObjArr[itemOrderInActive].transform.position;
		// The item is treated as 120 tall around its centre and is out only when it lies fully
		// outside the rect. For example, an item at y = 100 has its top at 160; with the lower
		// bound at 160, 160 <= 160 counts it as out.
		float itemTopY=itemPos.y+itemHeight*0.5f;
		float itemDownY=itemPos.y-itemHeight*0.5f;
		if(itemTopY<=downLimitPosObj_showRect.transform.position.y||itemDownY>=topLimitPosObj_showRect.transform.position.y)
		{
			resultNeedToDo=true;
		}
		
		return resultNeedToDo;
	}

	void InitRewardsInGetRwardMenu(LimitPacket oneLmtTimePacketBag)
	{
		bool isNeedToUpdateGemNumUi=false;
		// A null packet grants nothing and leaves the gem display unchanged.
		if(oneLmtTimePacketBag!=null)
		{
			LimitPacket.LPacketItem[]itemList=oneLmtTimePacketBag.ItemList;

			int rewardIcoLen=getRewardMenuObj.GetComponent<getRwardsMenu>().GetIcoArrLen();
			// Every item is granted; only as many as the menu has icon slots are shown.
			for(int i=0;i<itemList.Length;i++)
			{
				int itemType=itemList[i].Type;
				int itemId=itemList[i].Id;
				int num=itemList[i].Num;
				if(i<rewardIcoLen)
				{
					string icoSptName=GameDate.GetMailRewardIcoSptName(itemId,itemType);
					getRewardMenuObj.GetComponent<getRwardsMenu>().ShowIcoAndNums(i,icoSptName,num);
				}
				GameDate.AddAndStoreReward(itemId,num);
				// Items 401 and 402 also advance the listed achievement counters by their amount.
				if(itemId==401)
				{
					GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyLeiDa100, num);
				}
				else if(itemId==402)
				{
					GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100, num);
				}
				// The flag is set by the first gem found, and the total is refreshed once after
				// the loop, not once per item.
				if(isNeedToUpdateGemNumUi==false)
				{
					if(GameDate.CheckOneRewardIsGem(itemId))
					{
						isNeedToUpdateGemNumUi=true;
					}
				}
			}
			CallBuriedPointFun(oneLmtTimePacketBag.RMB);
			// Only the BuyLeiDa100 achievement is checked for completion here.
			CheckIsShowAchiCompleteMenu();
		}
		
		if(isNeedToUpdateGemNumUi)
		{
			activitysListMenuManager.Instance.UpdateTotalGem();
		}
	}

	//updated in 2014.12.25 add limitActivity buriedPoint
	void CallBuriedPointFun(int oneLmtTimePacketBagRmb)
	{
		// The bag's price is matched against the first two entries of the price array. Any other
		// price records nothing.
		if(oneLmtTimePacketBagRmb==iapControl.iapLmtTimeActivityBagPriceArr[0])
		{
			BuriedPoint.CollectPriceItemPoint(BuriedPoint.PriceItemType.PriceItem_15To);
			BuriedPoint.CollectFirstPriceItemPoint(BuriedPoint.PriceItemType.PriceItem_15To);
			int activeStageIndex=GameDate.GetNextWaitToPassLevelIndex();
			BuriedPoint.CollectIapGameStagePoint(activeStageIndex);
			BuriedPoint.CollectFirstIapGameStagePoint(activeStageIndex);
			BuriedPoint.CollectActivityXianShiNaHaoLiPoint(0);
		}
		else if(oneLmtTimePacketBagRmb==iapControl.iapLmtTimeActivityBagPriceArr[1])
		{
			BuriedPoint.CollectPriceItemPoint(BuriedPoint.PriceItemType.PriceItem_65To);
			BuriedPoint.CollectFirstPriceItemPoint(BuriedPoint.PriceItemType.PriceItem_65To);
			int activeStageIndex=GameDate.GetNextWaitToPassLevelIndex();
			BuriedPoint.CollectIapGameStagePoint(activeStageIndex);
			BuriedPoint.CollectFirstIapGameStagePoint(activeStageIndex);
			BuriedPoint.CollectActivityXianShiNaHaoLiPoint(1);
		}
	}

	public void CloseGetRewardMenu()
	{
		CloseChildMenu();
		// The reward menu is destroyed rather than only hidden, so ToShowGetAwardMenu sees a null
		// reference and rebuilds it next time.
		if(getRewardMenuObj!=null)
		{
			getRewardMenuObj.SetActive(false);
			Destroy(getRewardMenuObj);
		}
	}

	void CloseChildMenu()
	{
		// Restores what ToShowGetAwardMenu and ShowWillMoreThanMaxPropNumMenu changed: normal
		// state, this page shown, page buttons back.
		activitysListMenuManager.Instance.currLmtPacketPageShowState=LimitPacketPageShowState.Normal;
		activitysListMenuManager.Instance.PlayCancelSound();
		myTrans.gameObject.SetActive(true);
		activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();
	}

	void CheckIsShowAchiCompleteMenu()
	{
		if(achiCheckObj.Instance!=null)
		{
			achiCheckObj.Instance.CheckAndShowCompleteAchiMenu(GameDate.AchievementIdName.BuyLeiDa100);
		}
	}

	//above for buy iap

	//below for dragging logic

	//below for touch input fireNotify logic
	public void StartTouch()
	{	
		//Set the dragging start callback
		if(startTouch_num>endTouch_num)
		{
			return;
		}
		startTouch_num++;
		IT_Gesture.onDraggingStartE += OnDraggingStart;
		
		//Set the dragging callback, fired only while you are dragging a finger on the screen
		IT_Gesture.onDraggingE += OnDragging;
		
		//Set the dragging end callback
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}
	
	public void EndTouch()
	{
		// Unsubscribes only when the handlers are attached, so an extra EndTouch (for example
		// EndTouchWhenClose followed by OnDestroy) does nothing.
		if(endTouch_num>=startTouch_num)
		{
			return;
		}
		endTouch_num++;
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}

	void OnDraggingStart( DragInfo dragInfo )
	{
		if(endTouch_num>=startTouch_num)
		{
			return;
		}

		// Stores the world point where the drag began; OnDragging measures from it.
		hitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
	}
	
	void OnDragging( DragInfo dragInfo )
	{
		if(endTouch_num>=startTouch_num)
		{
			return;
		}

		Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		// Both branches move by the signed difference, and hitPoint is reset every frame, so the
		// list follows the finger in steps. For example, going from y 2.0 to 2.5 moves the list up
		// by 0.5.
		if(currPnt.y>hitPoint.y)//dir to up
		{
			illsMoveDirY(currPnt.y-hitPoint.y);
		}
		else if(currPnt.y<hitPoint.y)//dir to down
		{
			illsMoveDirY(currPnt.y-hitPoint.y);
		}
		else
		{
			
		}
		hitPoint=currPnt;
	}
	
	void OnDraggingEnd( DragInfo dragInfo )
	{
		// Applies the last step of movement, unless the finger was released on or past the list
		// limits.
		Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		if(currPnt.y>hitPoint.y)//dir to up
		{
			if(CheckIsTouchPosOutOfItemsShowRect(currPnt))
			{
				return;
			}
			illsMoveDirY(currPnt.y-hitPoint.y);
		}
		else if(currPnt.y<hitPoint.y)//dir to down
		{
			if(CheckIsTouchPosOutOfItemsShowRect(currPnt))
			{
				return;
			}
			illsMoveDirY(currPnt.y-hitPoint.y);
		}
		else
		{

		}
	}

	void illsMoveDirY(float dragDisY)
	{
		// A move that would leave the range is dropped whole, not clamped, so the list may stop
		// short of the limit.
		if(IsOutOfDragRange(dragDisY))
		{
			return;
		}
		
		packetItemsPartObj.transform.position=new Vector3(packetItemsPartObj.transform.position.x,
		                                                     packetItemsPartObj.transform.position.y+dragDisY,
		                                                     packetItemsPartObj.transform.position.z);
	}

	bool IsOutOfDragRange(float moveDisY)
	{
		// Allows 20 units of overshoot past each limit. With the top limit at 300 and the list at
		// 310, a move of +15 reaches 325 > 320 and is rejected, while +5 reaches 315 and is
		// applied.
		if(packetItemsPartObj.transform.position.y+moveDisY>topLimitPosObj_list.transform.position.y+20
		   ||packetItemsPartObj.transform.position.y+moveDisY<downLimitPosObj_list.transform.position.y-20)
		{
			return true;
		}
		
		return false;
	}

	//for not affect clickMyPropPfb when dragOutofShow rect
	bool CheckIsTouchPosOutOfItemsShowRect(Vector3 currPnt)
	{
		bool resultNeedToDo=false;

		// A point lying exactly on a limit counts as outside.
		if(currPnt.y>=topLimitPosObj_list.transform.position.y||currPnt.y<=downLimitPosObj_list.transform.position.y)
		{
			resultNeedToDo=true;
		}
		
		return resultNeedToDo;
	}
	//above for dragging logic

}
