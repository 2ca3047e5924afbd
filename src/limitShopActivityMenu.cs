/*
 * Builds and runs the limited-shop page of the activity list. On first init it reads the shop
 * activity from activitysListMenuManager, writes the description and open-time text, and creates
 * one buy row per shop entry. A buy press on a row comes back to ToBuyOneLmtShopItem, which
 * ignores rows scrolled out of view, looks up the price and checks gems and prop caps. It then
 * either deducts gems and opens a reward popup that grants the entry, or hands off to a warning
 * menu that the manager owns. While a child menu is open, this page is hidden, and CloseChildMenu
 * brings it back.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using T.Cheat.Type;
using T.Cheat.Manager;
using System;


public class limitShopActivityMenu : MonoBehaviour {

	public GameObject titleAndInfosPartObj;	
	public GameObject infoTextObj;
	public GameObject openTimeTextObj;
	public GameObject lmtShopItemsPartObj;
	/// <summary>
	/// Marker objects whose world y bounds the visible item window; a row lying wholly above the
	/// top marker or below the bottom one ignores buy taps.
	/// </summary>
	public GameObject topLimitPosObj_showRect, downLimitPosObj_showRect;	

	private GameObject[] lmtPacketItemsObjArr;
	private GameObject[] lmtShopItemsObjArr;
	/// <summary>
	/// Reward popup, created on a purchase when absent and destroyed when it closes, so each later
	/// purchase builds a new one.
	/// </summary>
	private GameObject getRewardMenuObj;

	private Transform myTrans;
	private bool hasInit = false;
	private int lmtShopListCount;
	private Vector3 firstItemLocalPos;
	/// <summary>
	/// Spacing between row centres (113) is kept apart from the row's own height (104), which is
	/// used only for visibility tests.
	/// </summary>
	private float disHeight_eachItem;
	private float itemHeight;

	/// <summary>
	/// Static, so shared by every instance; it is true during a drag and for 0.7 s after the drag
	/// ends.
	/// </summary>
	public static bool blnDragging = false;

	/// <summary>
	/// World-y bounds for the row container while scrolling; SetVabs lifts the top one when there
	/// are more than four rows.
	/// </summary>
	public GameObject topLimitPosObj_list, downLimitPosObj_list;
	public Camera theCamera;
	/// <summary>
	/// Last drag point in world space; each drag step moves the list by the y difference from it
	/// and then replaces it.
	/// </summary>
	private Vector3 hitPoint;

	/// <summary>
	/// Layout and rows are built only once, but listeners are requested on every call; StartTouch's
	/// counters keep that from subscribing twice.
	/// </summary>
	public void InitSelf(){

		if (hasInit == false) {
			myTrans = transform;
			hasInit = true;

			//Show info and timer
			firstItemLocalPos = new Vector3(0.0f, 0.0f, 0.0f);
			disHeight_eachItem = 113.0f;
			itemHeight = 104.0f;
			SetVabs();
		}
		StartTouch();	//鼠标开始拖动shop界面时，会检测是否点击道具位置
	}

	/// <summary>
	/// Unsubscribes from IT_Gesture's static events so they drop their references to this
	/// component.
	/// </summary>
	void OnDestroy(){
		EndTouch();		//关闭shop页面，则会走到此处
	}

	/// <summary>
	/// Lets the owner detach gestures when the page closes without being destroyed; EndTouch
	/// ignores repeated calls.
	/// </summary>
	public void EndTouchWhenClose(){
		EndTouch();
	}

	/// <summary>
	/// Reads the manager's current shop activity, so that activity must already be set when
	/// InitSelf first runs.
	/// </summary>
	void SetVabs(){
		string activityInfoText = activitysListMenuManager.Instance.theLmtShopActivity.Des;
		TActivityBean.TTime sTime = activitysListMenuManager.Instance.theLmtShopActivity.STime;
		TActivityBean.TTime eTime = activitysListMenuManager.Instance.theLmtShopActivity.ETime;
		lmtShopListCount = activitysListMenuManager.Instance.theLmtShopActivity.GetShopListCount();
		lmtShopItemsObjArr = new GameObject[lmtShopListCount];

		// With more than four rows the scroll top is raised so the last rows can be reached; for
		// example, 7 rows puts it at bottom y + 2*113 + 20 = bottom y + 246.
		if (lmtShopListCount > 4) {
			topLimitPosObj_list.transform.position = new Vector3(topLimitPosObj_list.transform.position.x, downLimitPosObj_list.transform.position.y + (lmtShopListCount - 5) * disHeight_eachItem + 20.0f, topLimitPosObj_list.transform.position.z);
		}

		//--Init Title and infominfo
		if(titleAndInfosPartObj != null){
			titleAndInfosPartObj.SetActive(true);
		}
		if (infoTextObj != null) {
			GameDate.SetOneTextMesh(infoTextObj.GetComponent<TextMesh>(), activityInfoText, 19);
		}
		if (openTimeTextObj) {
			// Start and end are each written as year.month.day hh:mm:ss, joined by two dashes;
			// hours, minutes and seconds go through GameDate.GetFormatTime.
			string tmpTimeTxt = sTime._year.ToString() + "." + sTime._month.ToString() +"."+sTime._day.ToString()+" "+GameDate.GetFormatTime(sTime._hour)+":"+GameDate.GetFormatTime(sTime._minute)+":"+GameDate.GetFormatTime(sTime._second);
			tmpTimeTxt += "--" + eTime._year.ToString() + "." + eTime._month.ToString() +"."+eTime._day.ToString()+" "+GameDate.GetFormatTime(eTime._hour)+":"+GameDate.GetFormatTime(eTime._minute)+":"+GameDate.GetFormatTime(eTime._second);
			openTimeTextObj.GetComponent<TextMesh>().text = tmpTimeTxt;
		}

		//--Init Larger Package Items
		lmtShopItemsPartObj.SetActive(true);
		// Shop entries are looked up 1-based (i+1) while rows are stored 0-based at index i; a
		// null entry leaves its slot null.
		for (int i=0; i<lmtShopItemsObjArr.Length; i++) {
			LimitShopItem tmpOneLmtTimePacketItem = activitysListMenuManager.Instance.theLmtShopActivity.GetShopItem(i+1);
			if (tmpOneLmtTimePacketItem != null)
			{
				// An entry with no items ends the whole build, so rows after it are not created.
				if (tmpOneLmtTimePacketItem.ItemList == null || tmpOneLmtTimePacketItem.ItemList.Length == 0) {
					return;
				}
				LimitShopItem.LShopItem[] iconsShowArr = tmpOneLmtTimePacketItem.ItemList;
				// Only the first item of an entry sets the shown count, icon, info sprite and base
				// price.
				int propNum = iconsShowArr[0].Num;
				int propOriPrice = GameDate.GetOneLmtShopItemPropOriPrice(iconsShowArr[0].Id, propNum);
				int priceDiscount = tmpOneLmtTimePacketItem.Id;
				int finalPrice = 0;
				// Percent scales the base price; for example, Percent 85 with base 30 gives 25.5,
				// rounded away from zero to 26, while exactly 100 keeps the base.
				if (tmpOneLmtTimePacketItem.Percent == 100) {
					finalPrice = propOriPrice;
				} else{
					double tmpDou = tmpOneLmtTimePacketItem.Percent * propOriPrice * 0.01;
					finalPrice = (int)Math.Round(tmpDou, 0, MidpointRounding.AwayFromZero);
				}
				string imgName = GameDate.GetMailRewardIcoSptName(iconsShowArr[0].Id, iconsShowArr[0].Type);
				string propDesInfoSptName = GameDate.GetOneLmtShopItemPropInfoSptName(iconsShowArr[0].Type, iconsShowArr[0].Id);

				// Rows stack downward from firstItemLocalPos, with row i at local y = -113*i, at
				// 95% scale.
				lmtShopItemsObjArr[i] = Instantiate(Resources.Load("propBuyItemPfb")) as GameObject;
				lmtShopItemsObjArr[i].transform.parent = lmtShopItemsPartObj.transform;
				lmtShopItemsObjArr[i].transform.localPosition = firstItemLocalPos + new Vector3(0.0f, i * (-1.0f) * disHeight_eachItem, 0.0f);
				lmtShopItemsObjArr[i].transform.localScale = new Vector3(0.95f, 0.95f, 1.0f);
				// Subscribed before InitSelf, so the row's buy presses return to
				// ToBuyOneLmtShopItem with an int that this class treats as the shop item id.
				lmtShopItemsObjArr[i].GetComponent<propBuyItemPfb>().buyBtnPressEvent += this.ToBuyOneLmtShopItem;
				lmtShopItemsObjArr[i].GetComponent<propBuyItemPfb>().InitSelf(propNum, finalPrice, imgName, propDesInfoSptName, priceDiscount, theCamera);
			}
		}
	}

	/// <summary>
	/// Id of the entry being bought; it is set before the price lookup and read later by the cap
	/// check and the reward popup.
	/// </summary>
	int theTappedShopItemId;
	void ToBuyOneLmtShopItem(int tappedShopItemId){

		if (CheckTapItemIsOutOfItemsShowRect(tappedShopItemId)) {
			return;
		}

		LimitShopItem tappedItem = activitysListMenuManager.Instance.theLmtShopActivity.GetShopItem(tappedShopItemId);
		theTappedShopItemId = tappedShopItemId;

		//获得价格
		int payPrice = 0;
		// The price comes from the built row whose GetThePropNo matches the id, not from the shop
		// data; if several match, the last one wins.
		for (int i=0; i<lmtShopItemsObjArr.Length; i++) {
			if (lmtShopItemsObjArr[i] != null && theTappedShopItemId == lmtShopItemsObjArr[i].GetComponent<propBuyItemPfb>().GetThePropNo()) {
				payPrice = lmtShopItemsObjArr[i].GetComponent<propBuyItemPfb>().GetThePropPrice();
			}
		}
		CheckAndBuyTheLmtShopItem(payPrice);
	}


	/// <summary>
	/// Order matters: gems are checked, then prop caps, and only then are gems deducted and rewards
	/// granted, so a capped purchase costs nothing.
	/// </summary>
	void CheckAndBuyTheLmtShopItem(int payPrice){
		int tmpHasGemNum = (int)GameDate.GetTotalGemNum();
		int tmpLastHasGemNum;
		if (tmpHasGemNum >= payPrice) {	//的余额上满足购买item的条件，则开始购买 ，or 显示钻石不足时的对应提示信息

			//如果购买后，道具会超出最大购买值，则显示提示性信息
			int tmpPropNoInLimitPacket = IsPropWillMoreThanMaxNum(theTappedShopItemId);
			// -1 means no item would exceed its cap; any other value is the first offending prop
			// id.
			if(tmpPropNoInLimitPacket != -1)
			{
				ShowWillMoreThanMaxPropNumMenu(tmpPropNoInLimitPacket);
				return;
			}

			// The whole balance is rewritten and the manager's display refreshed before the reward
			// popup opens.
			tmpLastHasGemNum = tmpHasGemNum - payPrice;
			GameDate.SetTotalGemNum(tmpLastHasGemNum);
			activitysListMenuManager.Instance.UpdateTotalGem();
			
			//----Bury Point----
			GameDate.CheckIsStoreBuriedPointForOneActive(5);
			//----END----
			
			ToShowGetAwardMenu(theTappedShopItemId);
			
		} else {	//show money not enough menu
			
			ShowLessMoneyMenu();
			
		}
	}

	/// <summary>
	/// Returns the id of the first item for which GameDate reports the cap would be exceeded, or -1
	/// if none does, including for an empty item list.
	/// </summary>
	int IsPropWillMoreThanMaxNum(int theLmtShopItemId){
		int tmpPropNoInLimitPacket = -1;
		LimitShopItem tmpOneLmtTimePacketItem = activitysListMenuManager.Instance.theLmtShopActivity.GetShopItem(theLmtShopItemId);
		LimitShopItem.LShopItem[] iconsShowArr = tmpOneLmtTimePacketItem.ItemList;
		for (int i=0; i<iconsShowArr.Length; i++) {
			int tmpPropId = iconsShowArr[i].Id;		//items in this 套装=(雷达，炸弹，朋友)
			int tmpPropNum = iconsShowArr[i].Num;
			if(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(tmpPropId, tmpPropNum)){
				tmpPropNoInLimitPacket = tmpPropId;
				break;
			}
		}
		return tmpPropNoInLimitPacket;
	}
	
	/// <summary>
	/// Records the state in the manager, hides this page and the page buttons, and lets the manager
	/// show the warning; CloseWillMoreThanMaxPropMenuDone undoes it.
	/// </summary>
	void ShowWillMoreThanMaxPropNumMenu(int willMoreThanMaxPropId){
		activitysListMenuManager.Instance.currLmtShopPageShowState = LimitShopPageShowState.ShowWillMoreThanMaxPropNumMenu;
		activitysListMenuManager.Instance.PlayWindowSound();
		gameObject.SetActive(false);	//hide itself
		
		//hide menu btns
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();
		activitysListMenuManager.Instance.ShowWillMoreThanMaxPropNumMenu(willMoreThanMaxPropId);
	}

	public void CloseWillMoreThanMaxPropMenuDone(){
		CloseChildMenu();
	}

	/// <summary>
	/// Same hand-off as the cap warning, for the low-gem menu; CloseLessMoneyMenuDone undoes it.
	/// </summary>
	void ShowLessMoneyMenu(){
		activitysListMenuManager.Instance.currLmtShopPageShowState = LimitShopPageShowState.ShowLessMoneyMenu;
		activitysListMenuManager.Instance.PlayWindowSound();
		gameObject.SetActive(false);	//hide itself
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();
		activitysListMenuManager.Instance.ShowLessMoneyMenu();
	}

	public void CloseLessMoneyMenuDone(){
		CloseChildMenu();
	}

	void ToShowGetAwardMenu(int itemId){
		activitysListMenuManager.Instance.currLmtShopPageShowState = LimitShopPageShowState.ShowGetLmtBagMenu;
		activitysListMenuManager.Instance.PlayWindowSound();
		gameObject.SetActive(false);
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();

		//first show the bg and menu pic
		if (getRewardMenuObj == null) {
			getRewardMenuObj = Instantiate(Resources.Load("getRewardsMenuPfb")) as GameObject;
			getRewardMenuObj.transform.parent = myTrans.parent;
			getRewardMenuObj.transform.localPosition = new Vector3(myTrans.localPosition.x, myTrans.localPosition.y, -10.0f);
			getRewardMenuObj.GetComponent<getRwardsMenu>().theBtnViewCamera = activitysListMenuManager.Instance.closeListMenuBtnObj.GetComponent<tk2dButton>().viewCamera;
			getRewardMenuObj.GetComponent<getRwardsMenu>().playCancelSoundEvent += CloseGetRewardMenu;
		}
		// Reinitialised on every purchase before the bought entry's rewards are filled in and
		// granted.
		getRewardMenuObj.SetActive(true);
		getRewardMenuObj.GetComponent<getRwardsMenu>().InitGetRewardMenu();
		LimitShopItem oneLmtTimePacketItem = activitysListMenuManager.Instance.theLmtShopActivity.GetShopItem(itemId);
		InitRewardsInGetRwardMenu(oneLmtTimePacketItem);
		
	}

	/// <summary>
	/// Finds the row index by matching ids of entries 1..lmtShopListCount, testing index 0 if none
	/// matches. A row is out only when wholly outside: centre y 300 gives top 352 and bottom 248,
	/// rejected only if 352 &lt;= bottom marker or 248 &gt;= top marker, so half-visible rows still
	/// accept taps.
	/// </summary>
	bool CheckTapItemIsOutOfItemsShowRect(int itemId){
		bool retResult = false;
		int itemIndex = 0;
		for (int i=0; i<lmtShopListCount; i++) {
			LimitShopItem tmpOneLmtTimePacketItem = activitysListMenuManager.Instance.theLmtShopActivity.GetShopItem(i+1);
			if (tmpOneLmtTimePacketItem.Id == itemId) {
				itemIndex = i;
				break;
			}
		}
		Vector3 tmpItemPos = lmtShopItemsObjArr[itemIndex].transform.position;
		float itemTopPosY = tmpItemPos.y + itemHeight * 0.5f;
		float itemBottomPosY = tmpItemPos.y - itemHeight * 0.5f;
		if(itemTopPosY <= downLimitPosObj_showRect.transform.position.y || 
		   itemBottomPosY >= topLimitPosObj_showRect.transform.position.y){
			//out of items rect
			retResult = true;
		}
		return retResult;
	}

	/// <summary>
	/// Rewards are granted for every entry. Entries beyond the slot count are granted but not
	/// shown.
	/// </summary>
	void InitRewardsInGetRwardMenu(LimitShopItem oneLmtTimeShopItem){
		// The gem display is refreshed once after the loop if any granted entry is a gem.
		bool hasGainGem = false;
		if (oneLmtTimeShopItem != null) {
			LimitShopItem.LShopItem[] awardsArr = oneLmtTimeShopItem.ItemList;
			int itemsShowArrLen = getRewardMenuObj.GetComponent<getRwardsMenu>().GetIcoArrLen();
			for (int i=0; i< awardsArr.Length; i++) {
				int awardType =  awardsArr[i].Type;
				int awardId = awardsArr[i].Id;
				int awardNum = awardsArr[i].Num;

				if (i < itemsShowArrLen) {
					string itemIcoSptName = GameDate.GetMailRewardIcoSptName(awardId, awardType);
					getRewardMenuObj.GetComponent<getRwardsMenu>().ShowIcoAndNums(i, itemIcoSptName, awardNum);
				}

				GameDate.AddAndStoreReward(awardId, awardNum);
				// Ids 401 and 402 raise the achievement counters named in these branches by the
				// granted amount.
				if(awardId == 401)
				{
					GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyLeiDa100, awardNum);
				}else if(awardId == 402)
				{
					GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100, awardNum);
				}
				//如果奖励中有钻石，则需要更新自己account中的钻石数量
				if (!hasGainGem && GameDate.CheckOneRewardIsGem(awardId)) {
					hasGainGem = true;
				}
				GameDate.StoreBuriedPointForBuyPropsWithGems(awardType, awardId, awardNum);
				
			}
		}

		if (hasGainGem) {
			activitysListMenuManager.Instance.UpdateTotalGem();
		}
		
		// Only the BuyLeiDa100 achievement is checked for a completion popup, and only when
		// achiCheckObj.Instance exists.
		CheckIsShowAchiCompleteMenu();
	}

	/// <summary>
	/// Restores the page first, then destroys the popup; Unity's overloaded equality makes it read
	/// as null once destruction completes, so the next purchase builds a new one.
	/// </summary>
	public void CloseGetRewardMenu(){
		CloseChildMenu();
		if (getRewardMenuObj != null) {
			getRewardMenuObj.SetActive(false);
			Destroy(getRewardMenuObj);
		}
	}

	/// <summary>
	/// Shared close path for all three child menus: resets the manager state to Normal, plays the
	/// cancel sound and reshows this page and the page buttons.
	/// </summary>
	void CloseChildMenu(){
		activitysListMenuManager.Instance.currLmtShopPageShowState = LimitShopPageShowState.Normal;
		activitysListMenuManager.Instance.PlayCancelSound();
		gameObject.SetActive(true);
		activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();
	}
	
	void CheckIsShowAchiCompleteMenu(){
		if (achiCheckObj.Instance != null) {
			achiCheckObj.Instance.CheckAndShowCompleteAchiMenu(GameDate.AchievementIdName.BuyLeiDa100);
		}
	}

	//---------------Touch Events----------------Touch Events----------------Touch Events------------
	private int startTouch_num;
	private int endTouch_num;	
	//--------------TouchStart-----------
	public void StartTouch()
	{
		if (startTouch_num > endTouch_num)	//already started touch
			return;
		startTouch_num++;

		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}

	//--------------EndTouch-----------
	public void EndTouch()
	{
		if (endTouch_num >= startTouch_num)	//already ended touch
			return;
		endTouch_num++;
		//same to before
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}

	//-----------------------------DraggingListener-----------------------
	void OnDraggingStart(DragInfo dragInfo)
	{
		// blnDragging is set before the counter check, so it turns true even after listeners are
		// marked ended.
		blnDragging = true;

		if (endTouch_num >= startTouch_num)
			return;

		// Converting through theCamera puts drag deltas in the same world units as the limit
		// markers.
		hitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);

	}

	void DiableDragging(){
		blnDragging = false;
	}

	void OnDragging(DragInfo dragInfo)
	{
		blnDragging = true;

		if (endTouch_num >= startTouch_num)
			return;
		
		//The code below can move all the listmenu in camera, if it is out of the camera will not be visible
		Vector3 tmpPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		// Both branches apply the signed delta, so the list follows the finger; an unchanged y
		// does nothing.
		if (tmpPnt.y > hitPoint.y)	//drag the ScrollMenu to down
		{
			illsMoveDirY(tmpPnt.y - hitPoint.y);
		}else if(tmpPnt.y < hitPoint.y)	//moves bg to a little down
		{
			illsMoveDirY(tmpPnt.y - hitPoint.y);
		}else{
		}
		
		// The anchor advances every step, even when illsMoveDirY refused the move, so an
		// over-limit step is dropped, not carried over.
		hitPoint = tmpPnt;
	}

	void OnDraggingEnd(DragInfo dragInfo)
	{
		// Keeps blnDragging true for 0.7 s after release through the delayed DiableDragging call.
		Invoke("DiableDragging", 0.7f);

		// The final step is applied only when the release point lies strictly between the list
		// limit markers.
		Vector3 tmpPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		if (tmpPnt.y > hitPoint.y)	//drag the ScrollMenu to down
		{
			if (CheckIsTouchPosOutOfItemsShowRect(tmpPnt)) {
				return;
			}
			illsMoveDirY(tmpPnt.y - hitPoint.y);
		}else if(tmpPnt.y < hitPoint.y)	//moves bg to a little down
		{
			if (CheckIsTouchPosOutOfItemsShowRect(tmpPnt)) {
				return;
			}
			illsMoveDirY(tmpPnt.y - hitPoint.y);
		}else{
		}

	}

	/// <summary>
	/// Moves the container by the whole step or not at all; nothing is clamped.
	/// </summary>
	void illsMoveDirY(float dragDisY){

		if (IsOutOfDragRange(dragDisY)) {
			return;
		}
		
		lmtShopItemsPartObj.transform.position = new Vector3(lmtShopItemsPartObj.transform.position.x, lmtShopItemsPartObj.transform.position.y + dragDisY,
			                                                 lmtShopItemsPartObj.transform.position.z);
	}

	/// <summary>
	/// Allows 20 units past each marker; for example, container y 100, top marker 300 and step 250
	/// give 350 &gt; 320, so the step is refused.
	/// </summary>
	bool IsOutOfDragRange(float moveDisY){

		if (lmtShopItemsPartObj.transform.position.y + moveDisY > topLimitPosObj_list.transform.position.y+20.0f ||
			lmtShopItemsPartObj.transform.position.y + moveDisY < downLimitPosObj_list.transform.position.y-20.0f) {
			return true;
		}
		return false;
	}

	bool CheckIsTouchPosOutOfItemsShowRect(Vector3 currPnt){
		bool retResult = false;
		if(currPnt.y >= topLimitPosObj_list.transform.position.y  || 
		   currPnt.y <= downLimitPosObj_list.transform.position.y){
			//out of items rect
			retResult = true;
		}
		return retResult;
	}


}
