using UnityEngine;

/// <summary>
/// Red-dot badges on the map's buttons, redrawn by mainMenu (on its own object) when the map
/// settles: after the server data is in, on return to the plain map and on return from the shop.
/// drawerMenu watches the badges of the buttons in the drawer.
/// </summary>
public class redPointSignControl : MonoBehaviour {
	public GameObject registRedPointObj;
	public GameObject achiRedPointObj;
	public GameObject mailRedPointObj;
	public GameObject activityRedPointObj;
	
	/// <summary>
	/// Sign-in: today's reward not taken. Achievements: one completed since the list was last
	/// opened. Mail: a mail unread, or read with its attachment unclaimed. Activities: an open
	/// activity whose page was not yet viewed.
	/// </summary>
	public void UpdateAllRedPointSigns(){
		registRedPointObj.SetActive(IsTodayRegistRewardWaiting());
		achiRedPointObj.SetActive(GameDate.GetIsNewAchievementCompleteSign());
		mailRedPointObj.SetActive(IsAnyMailWaiting());
		activityRedPointObj.SetActive(activitysListMenuManager.Instance != null && activitysListMenuManager.Instance.isAnyPageBtnNewTipShowing());
	}
	
	/// <summary>
	/// Reads what registDock stores: the date of the last sign-in showing and the taken flag, 0 when
	/// that day's reward was taken. A new day always has a reward waiting.
	/// </summary>
	bool IsTodayRegistRewardWaiting(){
		string today = System.DateTime.Today.ToShortDateString();
		string lastDay = PlayerPrefs.GetString("todayTime", "06/26/2013");
		if(NormalizeDay(lastDay) != NormalizeDay(today)){
			return true;
		}
		return PlayerPrefs.GetInt("IsGetTodayLoginReward_dx", -1) != 0;
	}
	
	/// <summary>
	/// Gives the date as MM/dd/yyyy, as rewardRegistDock.GetRightFormatForDayTime does: read in the
	/// device culture ToShortDateString wrote it in, else zero-padded as month/day/year, so
	/// "4/9/2015" and "04/09/2015" match.
	/// </summary>
	static string NormalizeDay(string dayStr){
		System.DateTime day;
		if(System.DateTime.TryParse(dayStr, out day)){
			return day.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
		}
		string[] parts = dayStr.Split('/');
		return parts[0].PadLeft(2, '0') + "/" + parts[1].PadLeft(2, '0') + "/" + parts[2];
	}
	
	bool IsAnyMailWaiting(){
		if(TMailManager._Mails == null){
			return false;
		}
		foreach(long theKey in TMailManager._Mails.Keys){
			if(TMailManager._Mails[theKey]._isRead != 1
			   || (TMailManager._Mails[theKey]._isHaveItem && TMailManager._Mails[theKey]._isGet != 1)){
				return true;
			}
		}
		return false;
	}
}
