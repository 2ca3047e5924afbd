using UnityEngine;

/// <summary>
/// Page of the daily-mission event in the events window: its open time, the tokens collected so
/// far, and the token exchange (exchangeFakeCoinsMenu) as a popup in place of the page.
/// </summary>
public class dailyMissionActivityMenu : MonoBehaviour {
	public GameObject openTimeTextObj;
	public GameObject totalFakeCoinsNumObj;
	public GameObject exchangeMenuObj;
	
	bool hasInit;
	
	public void InitSelf(){
		if(!hasInit){
			hasInit = true;
			exchangeMenuObj.GetComponent<exchangeFakeCoinsMenu>().CloseBtnPressEvent += CloseExchangeMenu;
		}
		exchangeMenuObj.SetActive(false);
		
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
}
