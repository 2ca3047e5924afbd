using UnityEngine;

/// <summary>
/// Page of the daily-mission event in the events window: its open time, the tokens collected so
/// far, the token exchange (exchangeFakeCoinsMenu) as a popup in place of the page, and the
/// activity level's ready panel (gameReadySceneForDailyMissionActivity): its start spends one of the
/// day's free runs, or with none left asks for 30 gems (isPayGemToPlayActive01Menu); too few gems
/// open the special bag through the panel's IapBag, which hides the panel until the bag closes.
/// </summary>
public class dailyMissionActivityMenu : MonoBehaviour {
	public GameObject openTimeTextObj;
	public GameObject totalFakeCoinsNumObj;
	public GameObject exchangeMenuObj;
	public GameObject gameReadyMenuObj;
	public GameObject isPayGemMenuObj;
	public GameObject iapBagBtnObj;
	public Camera theCamera;
	
	bool hasInit;
	
	public void InitSelf(){
		if(!hasInit){
			hasInit = true;
			exchangeMenuObj.GetComponent<exchangeFakeCoinsMenu>().CloseBtnPressEvent += CloseExchangeMenu;
			isPayGemMenuObj.GetComponent<isPayGemToPlayActive01Menu>().InitSelf(theCamera);
			isPayGemMenuObj.GetComponent<isPayGemToPlayActive01Menu>().okForPayGemBtnPressEvent += PayGemToPlay;
			isPayGemMenuObj.GetComponent<isPayGemToPlayActive01Menu>().closeIsPayGemMenuEvent += CloseIsPayGemMenu;
			IapBag bag = iapBagBtnObj.GetComponent<IapBag>();
			bag.InitBuySpecialBagBtn(2);
			bag.closeBuySpecialBagMenuDoneEvent += CloseBuySpecialBagMenuDone;
			bag.closeMenuPlaySoundEvent += activitysListMenuManager.Instance.PlayCancelSound;
			bag.playWindowSoundEvent += activitysListMenuManager.Instance.PlayWindowSound;
			bag.updateTotalGemEvent += activitysListMenuManager.Instance.UpdateTotalGem;
		}
		exchangeMenuObj.SetActive(false);
		gameReadyMenuObj.SetActive(false);
		isPayGemMenuObj.SetActive(false);
		
		TActivityBean.TTime openTime = activitysListMenuManager.Instance.theDailMissionActivity.STime;
		TActivityBean.TTime endTime = activitysListMenuManager.Instance.theDailMissionActivity.ETime;
		// Same layout as the login page: y.m.d hh:mm:ss--y.m.d hh:mm:ss.
		openTimeTextObj.GetComponent<TextMesh>().text = GetTimeStr(openTime) + "--" + GetTimeStr(endTime);
		
		totalFakeCoinsNumObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(GameDate.GetFakeCoin01ForAddUp());
	}
	
	string GetTimeStr(TActivityBean.TTime t){
		return t._year.ToString() + "." + t._month.ToString() + "." + t._day.ToString() + " " +
			GameDate.GetFormatTime(t._hour) + ":" + GameDate.GetFormatTime(t._minute) + ":" + GameDate.GetFormatTime(t._second);
	}
	
	/// <summary>
	/// The exchange opens over the page. Its state blocks page switches, and the tabs stay hidden
	/// until it closes.
	/// </summary>
	void ExchangeBtnPress(){
		if(activitysListMenuManager.Instance.currDailyMissionPageShowState != DailyMissionPageShowState.Normal){
			return;
		}
		activitysListMenuManager.Instance.currDailyMissionPageShowState = DailyMissionPageShowState.ShowExchangeMenu;
		activitysListMenuManager.Instance.PlayWindowSound();
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();
		
		exchangeMenuObj.SetActive(true);
		exchangeMenuObj.GetComponent<exchangeFakeCoinsMenu>().InifSelf();
	}
	
	void CloseExchangeMenu(){
		exchangeMenuObj.SetActive(false);
		
		activitysListMenuManager.Instance.currDailyMissionPageShowState = DailyMissionPageShowState.Normal;
		activitysListMenuManager.Instance.PlayCancelSound();
		activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();
		
		// Exchanges spend tokens, so the count is redrawn.
		totalFakeCoinsNumObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(GameDate.GetFakeCoin01ForAddUp());
	}
	
	/// <summary>
	/// The ready panel opens over the page like the exchange, and closes back to the page.
	/// </summary>
	void ShowGameReadyMenuBtnPress(){
		if(activitysListMenuManager.Instance.currDailyMissionPageShowState != DailyMissionPageShowState.Normal){
			return;
		}
		activitysListMenuManager.Instance.currDailyMissionPageShowState = DailyMissionPageShowState.ShowGameReadyMenu;
		activitysListMenuManager.Instance.PlayWindowSound();
		activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();
		gameReadyMenuObj.SetActive(true);
	}
	
	void CloseGameReadyBtnPress(){
		gameReadyMenuObj.SetActive(false);
		
		activitysListMenuManager.Instance.currDailyMissionPageShowState = DailyMissionPageShowState.Normal;
		activitysListMenuManager.Instance.PlayCancelSound();
		activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();
	}
	
	void StartGameBtnPress(){
		int times = GameDate.GetActive01Times();
		if(times > 0){
			StartActive01();
		}else{
			activitysListMenuManager.Instance.PlayWindowSound();
			isPayGemMenuObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// A run costs 30 gems, as PopDlgForTime charges for one.
	/// </summary>
	void PayGemToPlay(){
		isPayGemMenuObj.SetActive(false);
		int gems = (int)GameDate.GetTotalGemNum();
		if(gems >= 30){
			GameDate.SetTotalGemNum(gems - 30);
			GameDate.SetActive01Times(1);
			StartActive01();
		}else{
			iapBagBtnObj.GetComponent<IapBag>().OpenIapBagBtnPress();
		}
	}
	
	void CloseIsPayGemMenu(){
		isPayGemMenuObj.SetActive(false);
		activitysListMenuManager.Instance.PlayCancelSound();
	}
	
	void CloseBuySpecialBagMenuDone(){
		gameReadyMenuObj.SetActive(true);
	}
	
	/// <summary>
	/// The activity level (-1) starts the way the map's ready panel starts a level.
	/// </summary>
	void StartActive01(){
		GameDate.bigLevelIndex = -1;
		GameDate.nowLevel = "mainMenu";
		Application.LoadLevelAsync("loading");
	}
}
