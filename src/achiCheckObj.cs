/*
 * Walks the achievements upward from a starting one-based id. For each one whose complete menu
 * should show, it runs a chain of popups: the complete menu, then the reward menu, then an
 * optional share reward menu. showingState tracks which popup is up: 0 none, 1 complete, 2 reward,
 * 3 share. After each popup, the OK handlers move on to the next id until achievementNums is
 * reached; then CloseSelf hides everything and raises closePopupAchiCompleteMenuEvent. Share
 * results arrive through a static field on unityPlatformMessageHandle, which Update polls while
 * isNeedListen is set.
 */
using UnityEngine;
using T.Cheat;
using T.Cheat.Type;

public class achiCheckObj : MonoBehaviour {

	public GameObject achiCompleteMenuObj;
	public GameObject okLabelSptForGetAchiRewardBtnObj;

	public GameObject achiIco1Obj;//question
	public GameObject achiIco2Obj;//incell
	public GameObject achiIco3Obj;//daily mission
	public GameObject achiOrderObj;

	public delegate void closePopupAchiCompleteMenuHandleEvent();
	public event closePopupAchiCompleteMenuHandleEvent closePopupAchiCompleteMenuEvent;
	
	public delegate void updateTotalGemAndPropsHandleEvent();
	public event updateTotalGemAndPropsHandleEvent updateTotalGemAndPropsEvent;

	public GameObject achiRewardMenuObj;
	public GameObject achiRewardIcoObj;
	public GameObject achiRewardNumsObj;
	
	public GameObject shareBtnParentObj_android;
	public GameObject shareBtnParentObj_ios;
	public GameObject shareRewardMenuObj;
	public GameObject shareRewardIcoObj;
	public GameObject shareRewardNumsObj;
	
	public GameObject theAnchorCameraObj;

	private int achiId;
	/// <summary>
	/// Set for ids whose reward is already owned or not granted here: 1 and 18 when the matching pc
	/// is unlocked, and 19 always. When set, OK skips the reward menu.
	/// </summary>
	private bool isAchiRewardHasTaken;

	/// <summary>
	/// True from a share button press until the share result arrives or the reward menu's OK clears
	/// it. While true, it also blocks a second share press.
	/// </summary>
	private bool isNeedListen; 
	public  int  showingState;

	private static achiCheckObj inst;
	/// <summary>
	/// Unity constructs the component, so Instance returns the most recently constructed
	/// achiCheckObj.
	/// </summary>
	private achiCheckObj() { inst = this;}

	public static achiCheckObj Instance
	{
		get{ return inst; }
	}
	// Update is called once per frame
	void Update () {
		if(isNeedListen){
			if(unityPlatformMessageHandle.shareAchievementResultType == unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.Success){
				isNeedListen = false;
				// The result field is reset to None after it is read, so the same result is not
				// handled twice.
				unityPlatformMessageHandle.shareAchievementResultType = unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.None;
				GetShareResultSuccess();
			}else if(unityPlatformMessageHandle.shareAchievementResultType == unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.Fail){
				isNeedListen = false;
				unityPlatformMessageHandle.shareAchievementResultType = unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.None;
				GetShareResultFail();
			}
		}
	}
	public void CheckAndShowCompleteAchiMenu(GameDate.AchievementIdName oneAchiEnumName){
		showingState = 0;
		// The anchor camera stays off unless an achievement turns out to need showing, so a scan
		// that finds nothing never shows the popup.
		theAnchorCameraObj.SetActive(false);

		achiId = GameDate.GetOneAchiIdByEnumName(oneAchiEnumName);//one based
		CheckOneAchiState();
	}
	private void CheckOneAchiState(){
		bool isAchiComplete = false;
		isAchiRewardHasTaken = false;
		// Ids past achievementNums count as not complete. If achiId is already above
		// achievementNums on entry, the scan closes at once.
		if(achiId <= GameDate.achievementNums){
			isAchiComplete = GameDate.CheckIsShowAchievementCompleteMenu(achiId);
		}
		if(isAchiComplete){
			ShowAchiCompleteMenu();
			
			int achiIdZeroBased_forBuriedPoint = achiId - 1;
			// Achievement 19 is shown but not reported to BuriedPoint. Every other id is reported
			// zero-based; for example, id 7 is sent as 6.
			if(achiId == 19){
				//wheel wrapper
			}else{
				BuriedPoint.CollectAchivePoint(achiIdZeroBased_forBuriedPoint);
			}
		}else{
			// Recurses one id at a time. Starting at 5, with 5 and 6 not complete and 7 complete,
			// the complete menu shows for 7. The depth is bounded by achievementNums.
			if(achiId < GameDate.achievementNums){
				CheckNextAchiState();
			}else{
				CloseSelf();
			}
		}
	}
	private void CheckNextAchiState(){
		achiId += 1;
		CheckOneAchiState();
	}
	private void ShowAchiCompleteMenu(){
		theAnchorCameraObj.SetActive(true);
		showingState = 1;

		GameDate.SetOneAchiCompleteSign(achiId);
		
		ShowAchiCompleteMenuOrNot(true);
		ShowAchiRewardMenuOrNot(false);
		ShowShareRewardMenuOrNot(false);
	}
	private int GetAchiIcoSptColl(){
		// Picks which of the three icon objects holds the sprite: ids 1 to 5 use the first, 6 to
		// 14 the second, and every other id, including 0, the third.
		if(achiId >= 1 && achiId <= 5){
			return 1;
		}else if(achiId >= 6 && achiId <= 14){
			return 2;
		}else{
			return 3;
		}
	}
	private void ShowAchiCompleteMenuOrNot(bool isShow){
		if(!isShow){
			achiCompleteMenuObj.SetActive(false);
		}else{
			//0: init start
			achiCompleteMenuObj.SetActive(true);
			
			//1: init ico
			string achiIcoName = GameDate.GetAchievementIcoName(achiId);
			int icoSptColl = GetAchiIcoSptColl();
			if(icoSptColl == 1){
				achiIco1Obj.SetActive(true);
				achiIco2Obj.SetActive(false);
				achiIco3Obj.SetActive(false);
				achiIco1Obj.GetComponent<tk2dSprite>().spriteId = achiIco1Obj.GetComponent<tk2dSprite>().GetSpriteIdByName(achiIcoName);
			}else if(icoSptColl == 2){
				achiIco1Obj.SetActive(false);
				achiIco2Obj.SetActive(true);
				achiIco3Obj.SetActive(false);
				achiIco2Obj.GetComponent<tk2dSprite>().spriteId = achiIco2Obj.GetComponent<tk2dSprite>().GetSpriteIdByName(achiIcoName);
			}else{
				achiIco1Obj.SetActive(false);
				achiIco2Obj.SetActive(false);
				achiIco3Obj.SetActive(true);
				achiIco3Obj.GetComponent<tk2dSprite>().spriteId = achiIco3Obj.GetComponent<tk2dSprite>().GetSpriteIdByName(achiIcoName);
			}
			//2: init order
			achiOrderObj.SetActive(false);
			// isAchiRewardHasTaken was reset in CheckOneAchiState, so only ids 1, 18 and 19 can
			// set it.
			if(achiId == 1){
				//if user has upgrade the pc to yangcong
				if(GameDate.GetIsOnePcUnlock(LevelMapType.Yangcong)){
					isAchiRewardHasTaken = true;
				}
			}else if(achiId == 18){
				//if user has upgrade the pc to tudou
				if(GameDate.GetIsOnePcUnlock(LevelMapType.Tudou)){
					isAchiRewardHasTaken = true;
				}
			}else if(achiId == 19){
				isAchiRewardHasTaken = true;
			}
			//3: init btn label
			SetOkBtnLabelForGetAchiRewardBtn();
		}
	}
	private void SetOkBtnLabelForGetAchiRewardBtn(){
		// The label sprite and its scale follow isAchiRewardHasTaken: scale 1.0 while the reward
		// is still to take, 1.5 when it is already taken.
		string oneOkLabelSptName = (!isAchiRewardHasTaken) ? "word_an16" : "word_an17";
		Vector3 oneOkLabelSptScale = (!isAchiRewardHasTaken) ? new Vector3(1.0f, 1.0f, 0.0f) : new Vector3(1.5f, 1.5f, 0.0f);
		//init ico order
		okLabelSptForGetAchiRewardBtnObj.GetComponent<tk2dSprite>().spriteId = okLabelSptForGetAchiRewardBtnObj.GetComponent<tk2dSprite>().GetSpriteIdByName(oneOkLabelSptName);
		okLabelSptForGetAchiRewardBtnObj.GetComponent<tk2dSprite>().scale = oneOkLabelSptScale;
	}
	/// <summary>
	/// Showing the menu grants the reward at once through AddAndStoreOneAchiReward, so each call
	/// with true credits it again. Passing false only hides the menu.
	/// </summary>
	private void ShowAchiRewardMenuOrNot(bool isShow){
		if(!isShow){
			achiRewardMenuObj.SetActive(false);
		}else{
			//1:force show menu
			achiRewardMenuObj.SetActive(true);
			
			//2:get reward now -- unlock product or add num to repository space
			AddAndStoreOneAchiReward();
			
			//3:get reward info
			//ico order
			string achiRewardIcoName = GameDate.GetAchiRewardIcoNameByAchiId(achiId);
			achiRewardIcoObj.GetComponent<tk2dSprite>().spriteId = achiRewardIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(achiRewardIcoName);
			
			//num
			int achiRewardNum = GameDate.GetAchiRewardNumsByAchiId(achiId);
			achiRewardNumsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(achiRewardNum);
			
			//4:check share reward
			CheckIsShowShareBtn();
		}
	}
	private void CheckIsShowShareBtn(){
		// The share buttons stay hidden when the platform has sharing off, or when the share
		// reward for this id is zero or less. Otherwise only the Android parent is shown, and the
		// iOS parent stays inactive.
		if(!PlatformInterface.getInstance().isShareEnable()){
			shareBtnParentObj_android.SetActive(false);
			shareBtnParentObj_ios.SetActive(false);
		}else{
			int shareRewardNum = GameDate.GetShareAchiRewardNumsByAchiId(achiId);
			if(shareRewardNum <= 0){
				shareBtnParentObj_android.SetActive(false);
				shareBtnParentObj_ios.SetActive(false);
			}else{
				shareBtnParentObj_android.SetActive(true);
				shareBtnParentObj_ios.SetActive(false);
			}
		}
	}
	private void ShowShareRewardMenuOrNot(bool isShow){
		if(!isShow){
			shareRewardMenuObj.SetActive(false);
		}else{
			shareRewardMenuObj.SetActive(true);
			
			string shareRewardIcoName = GameDate.GetShareAchiRewardIcoNameByAchiId(achiId);
			shareRewardIcoObj.GetComponent<tk2dSprite>().spriteId = shareRewardIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(shareRewardIcoName);
			
			int shareRewardNum = GameDate.GetShareAchiRewardNumsByAchiId(achiId);
			shareRewardNumsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(shareRewardNum);
			
			AddAndStoreOneAchiShareReward(shareRewardIcoName, shareRewardNum);
		}
	}
	/// <summary>
	/// Grants the reward by id. Ids 1 and 18 unlock Yangcong and Tudou when not yet unlocked. Ids 2
	/// to 13, 16, 17, 20 and 21 add gems and then raise updateTotalGemAndPropsEvent; for example,
	/// 100 gems held plus a reward of 20 stores 120. Id 14 adds to the LeiDa total and 15 to the
	/// Bomb total, without the event. Id 19 and any other id grant nothing.
	/// </summary>
	private void AddAndStoreOneAchiReward(){
		TInt currTotalGemNums = GameDate.GetTotalGemNum();
		int oneRewardNum = GameDate.GetAchiRewardNumsByAchiId(achiId);
		int intTotalGemNum = (int)currTotalGemNums;
		if(achiId == 1){
			if(!GameDate.GetIsOnePcUnlock(LevelMapType.Yangcong)){
				GameDate.SetIsOnePcUnlock(LevelMapType.Yangcong);
			}
		}else if(achiId >= 2 && achiId <= 13){
			intTotalGemNum += oneRewardNum;
			GameDate.SetTotalGemNum((TInt)intTotalGemNum);

			updateTotalGemAndPropsEvent();//update totalgem num, updat props num
		}else if(achiId == 14){
			int currTotalLeiDaNums = GameDate.GetTotalLeiDaNums();
			int updateTotalLeiDaNums = currTotalLeiDaNums + oneRewardNum;
			GameDate.SetTotalLeiDaNums(updateTotalLeiDaNums);

			//no need to update prop
		}else if(achiId == 15){
			int currTotalBombNums = GameDate.GetTotalBombNums();
			int updateTotalBombNums = currTotalBombNums + oneRewardNum;
			GameDate.SetTotalBombNums(updateTotalBombNums);
			//no need to update prop
		}else if(achiId == 16 || achiId == 17){
			intTotalGemNum += oneRewardNum;
			GameDate.SetTotalGemNum((TInt)intTotalGemNum);
			
			updateTotalGemAndPropsEvent();//update totalgem num, updat props num
		}else if(achiId == 20 || achiId == 21){
			intTotalGemNum += oneRewardNum;
			GameDate.SetTotalGemNum((TInt)intTotalGemNum);
			
			updateTotalGemAndPropsEvent();//update totalgem num, updat props num
		}else if(achiId == 18){//upgrade product to tudou
			if(!GameDate.GetIsOnePcUnlock(LevelMapType.Tudou)){
				GameDate.SetIsOnePcUnlock(LevelMapType.Tudou);
			}
		}
	}
	private void AddAndStoreOneAchiShareReward(string shareRewardIcoName, int shareRewardNum){
		TInt currTotalGemNums = GameDate.GetTotalGemNum();
		int intTotalGemNum = (int)currTotalGemNums;

		//no other kind currently
		if(shareRewardIcoName.Equals("icon_gem01")){
			intTotalGemNum += shareRewardNum;
			GameDate.SetTotalGemNum((TInt)intTotalGemNum);
			
			updateTotalGemAndPropsEvent();//update totalgem num, updat props num
		}
	}
	public void OkBtnInCompleteAchiMenuPress(){
		if(isAchiRewardHasTaken){//no need show award menu again
			if(achiId < GameDate.achievementNums){
				CheckNextAchiState();
			}else{
				CloseSelf();
			}
		}else{
			showingState = 2;
			ShowAchiCompleteMenuOrNot(false);
			ShowAchiRewardMenuOrNot(true);
		}
	}
	public void OkBtnInAchiRewardMenuPress(){
		// Stops polling, so a share result that arrives after this press is ignored.
		isNeedListen = false;
		ShowAchiRewardMenuOrNot(false);
		if(achiId < GameDate.achievementNums){
			CheckNextAchiState();
		}else{
			CloseSelf();
		}
	}
	private void ShareBtnForAndroidPress(){
		// Ignored while a share is pending or while this button's parent is hidden. The result is
		// reset to None so that Update waits for a fresh one.
		if(isNeedListen || !shareBtnParentObj_android.activeSelf)	return;
		
		isNeedListen = true;
		
		unityPlatformMessageHandle.shareAchievementResultType = unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.None;
		PlatformInterface.getInstance().share(string.Empty, string.Empty);
	}
	private void ShareBtnForIosWeiXinFriendsPress(){
		if(isNeedListen || !shareBtnParentObj_ios.activeSelf)	return;
		
		isNeedListen = true;
		
		unityPlatformMessageHandle.shareAchievementResultType = unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.None;
		// The iOS buttons pass dialog or circle as the first share argument, while the Android one
		// passes an empty string.
		PlatformInterface.getInstance().share("dialog", string.Empty);
	}
	private void ShareBtnForIosWeiXinFriendCirclePress(){
		if(isNeedListen || !shareBtnParentObj_ios.activeSelf)	return;
		
		isNeedListen = true;
		
		unityPlatformMessageHandle.shareAchievementResultType = unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.None;
		PlatformInterface.getInstance().share("circle", string.Empty);
	}
	private void GetShareResultSuccess(){
		int shareRewardNum = GameDate.GetShareAchiRewardNumsByAchiId(achiId);
		// A success with no share reward moves straight on. Otherwise the reward menu is swapped
		// for the share reward menu, which credits the share reward as it opens.
		if(shareRewardNum <= 0){
			if(achiId < GameDate.achievementNums){
				CheckNextAchiState();
			}else{
				CloseSelf();
			}
		}else{
			showingState = 3;
			ShowAchiRewardMenuOrNot(false);
			ShowShareRewardMenuOrNot(true);
		}
	}
	private void GetShareResultFail(){
		// A failed share moves on the same way as OK on the share reward menu.
		OkBtnInShareRewardMenuPress();
	}
	public void OkBtnInShareRewardMenuPress(){
		ShowShareRewardMenuOrNot(false);
		if(achiId < GameDate.achievementNums){
			CheckNextAchiState();
		}else{
			CloseSelf();
		}
	}
	private void CloseSelf(){
		// The close event is raised only when it has a subscriber.
		if(closePopupAchiCompleteMenuEvent != null){
			closePopupAchiCompleteMenuEvent();
		}
		
		theAnchorCameraObj.SetActive(false);

		showingState = 0;
		ShowAchiCompleteMenuOrNot(false);
		ShowAchiRewardMenuOrNot(false);
		ShowShareRewardMenuOrNot(false);
	}
}
