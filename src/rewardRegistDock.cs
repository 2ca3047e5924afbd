/*
 * Tracks a seven-day login streak in PlayerPrefs, draws the seven day cards for it, and grants the
 * reward for the current streak day. registDock calls one of the two CheckDays methods with the
 * normalised last-visit date. Each method compares that date with today to decide whether the
 * streak grows by one, restarts at 1 or stays as stored, then draws the cards and writes today's
 * date back. GainTheReward grants by the streak value loaded in the last CheckDays call, so it
 * must come after one. Dates are compared as fixed-position MM/dd/yyyy strings from
 * GetRightFormatForDayTime.
 */
using UnityEngine;

public class rewardRegistDock : MonoBehaviour {
	public GameObject dayCard1;
	public GameObject dayCard2;
	public GameObject dayCard3;
	public GameObject dayCard4;
	public GameObject dayCard5;
	public GameObject dayCard6;
	public GameObject dayCard7;
	public GameObject getRewardBtnObj;
	
	/// <summary>
	/// Streak day 1..7, 0 before any streak; loaded from and stored under loginKeepDay_dx.
	/// </summary>
	int logKeepDay;		//ji lu lian xu deng lu de tian shu
	/// <summary>
	/// Copied in by CheckDaysAndShowInBigLv; ShowRewardByDays reads it only when not in the main
	/// scene.
	/// </summary>
	bool hasGetTodayRewardSign;
	
	/// <summary>
	/// Set by whichever CheckDays method ran last; it chooses how the current card is drawn.
	/// </summary>
	bool isInMainMenuScene;

	//领取对应的奖励
	public void GainTheReward () {
		int totalGemNum = (int)GameDate.GetTotalGemNum();
		int totalLeiDaNums = GameDate.GetTotalLeiDaNums();
		int totalBombNums = GameDate.GetTotalBombNums();

		BuriedPoint.CollectRegistDayPoint(logKeepDay);
		
		// Example: on day 3 the LajiaoYF total rises by 5; on day 4 the LeiDa counter goes up by
		// one.
		switch (logKeepDay) {
		case 1:
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, 2);
			break;
		case 2:
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 2);
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.TudouYF, 3);
			break;
		case 3:
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 2);
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.LajiaoYF, 5);

			break;
		case 4:
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 2);
			// The counters read at the top are incremented and written back.
			totalLeiDaNums++;
			GameDate.SetTotalLeiDaNums(totalLeiDaNums);

			break;
		case 5:
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 2);
			totalBombNums++;
			GameDate.SetTotalBombNums(totalBombNums);

			break;
		case 6:
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 2);
			GameDate.UpdateTotalPropNumsForHeroPosTrans(3);
			break;
		case 7:
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 2);
			GameDate.UpdateTotalPropNumsForAddStepsForOne(2);
			break;
		}
	}

	#region 日期返回格式
	/// <summary>
	/// Gives the date as MM/dd/yyyy. Dates come from ToShortDateString, so they are read in the
	/// device culture, whatever its order, separator or calendar. One that culture can't read,
	/// such as the "06/26/2013" default under a day-first culture, is taken as month/day/year
	/// separated by '/' with the month and day zero-padded; a 10-character one is kept as it is.
	/// </summary>
	public string GetRightFormatForDayTime(string theDayTimeStr) {
		string rightDayTimeStr = string.Empty;
		System.DateTime theDay;
		if(System.DateTime.TryParse(theDayTimeStr, out theDay)) {
			rightDayTimeStr = theDay.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
		} else if(theDayTimeStr.Length == 10) {
			rightDayTimeStr = theDayTimeStr;
		} else {
			string[] strArr = theDayTimeStr.Split('/');
			string newMonth = strArr[0].Length == 1 ? "0" + strArr[0] : strArr[0];
			string newDay = strArr[1].Length == 1 ? "0" + strArr[1] : strArr[1];
			rightDayTimeStr = newMonth + "/" + newDay + "/" + strArr[2];
		}
		return rightDayTimeStr;
	}
	#endregion

	#region 主界面显示
	/// <summary>
	/// The streak advances only when the stored date is exactly the day before today and
	/// isFirstLoginToGetTodayReward is true. With that flag true, any other gap resets the streak
	/// to 1. With it false, the stored streak is only redrawn.
	/// </summary>
	public void CheckDaysAndShow (string storeDayMonthYearStr, bool isFirstLoginToGetTodayReward) {
		string storeDateInAni = System.DateTime.Today.ToShortDateString();
		string storeDateInAniStr = GetRightFormatForDayTime(storeDateInAni);
		string storeDateInPlayerPrefsStr = storeDayMonthYearStr;
		
		isInMainMenuScene = true;
		
		// Offsets 0, 3 and 6 assume the MM/dd/yyyy shape; any other shape makes Substring or Parse
		// throw.
		int tMonthInPlayerPrefs = int.Parse(storeDateInPlayerPrefsStr.Substring(0,2));
		int tDayInPlayerPrefs =  int.Parse(storeDateInPlayerPrefsStr.Substring(3,2));
		int tYearInPlayerPrefs = int.Parse(storeDateInPlayerPrefsStr.Substring(6,4));
		
		int tMonthInAni = int.Parse(storeDateInAniStr.Substring(0,2));
		int tDayInAni =  int.Parse(storeDateInAniStr.Substring(3,2));
		int tYearInAni = int.Parse(storeDateInAniStr.Substring(6,4));
		
		
		logKeepDay = PlayerPrefs.GetInt("loginKeepDay_dx", 0);				//ji lu lian xu deng lu tian shu
		// Re-enabled on every showing.
		getRewardBtnObj.GetComponent<tk2dButton>().enabled = true;

		if(tYearInAni == tYearInPlayerPrefs) {
			//年份是今年
			if(tMonthInPlayerPrefs == tMonthInAni) {
				//月份是本月
				if(tDayInPlayerPrefs + 1 == tDayInAni) {
					if(isFirstLoginToGetTodayReward) {
						UpdateLoginKeepDay();
					}
					ShowRewardByDays(logKeepDay);
				} else {
					if(isFirstLoginToGetTodayReward) {
						logKeepDay = 1;
						PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
					}
					ShowRewardByDays(logKeepDay);
				}
			} else {
				// Month changed within the year: consecutive only from the last day of the stored
				// month to day 1 of the next. Example: stored month 4 day 30 (April has 30 days)
				// with today month 5 day 1 advances; stored day 29 resets.
				bool isTomorrowInNextMonth = (tMonthInPlayerPrefs + 1 == tMonthInAni) ? true : false;
				int daysInStoreMonth = System.DateTime.DaysInMonth(tYearInPlayerPrefs, tMonthInPlayerPrefs);
				
				if(tDayInAni == 1 && tDayInPlayerPrefs == daysInStoreMonth && isTomorrowInNextMonth) {
					if(isFirstLoginToGetTodayReward) {
						UpdateLoginKeepDay();
					}
					ShowRewardByDays(logKeepDay);
				} else {
					//月份不是本月
					if(isFirstLoginToGetTodayReward) {
						logKeepDay = 1;
						PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
					}
					ShowRewardByDays(logKeepDay);
				}
			}
		} else {
			// Year changed: consecutive only from day 31 of month 12 to day 1 of month 1 of the
			// following year.
			bool isTomorrowInNextYear = (tYearInPlayerPrefs + 1 == tYearInAni) && (tMonthInPlayerPrefs == 12) && (tMonthInAni == 1) ? true : false;
			int daysInStoreMonth = System.DateTime.DaysInMonth(tYearInPlayerPrefs, tMonthInPlayerPrefs);
			
			if(tDayInAni == 1 && tDayInPlayerPrefs == daysInStoreMonth && isTomorrowInNextYear) {
				//年份不是今年
				if(isFirstLoginToGetTodayReward) {
					UpdateLoginKeepDay();
				}
				ShowRewardByDays(logKeepDay);
			} else {
				if(isFirstLoginToGetTodayReward) {
					logKeepDay = 1;
					PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
				}
				ShowRewardByDays(logKeepDay);
			}
		}
		// Stores today in device short-date form, so a later check the same day finds equal dates;
		// it is normalised again when read.
		PlayerPrefs.SetString("todayTime", System.DateTime.Today.ToShortDateString());
	}
	#endregion
	

	
	#region 地图场景显示
	/// <summary>
	/// Same rules as the main-scene version, keyed on canUpdateLoginKeepDaySign (true on a new
	/// day). It adds one early exit: if today's reward is already taken, the stored streak is drawn
	/// without comparing dates.
	/// </summary>
	public void CheckDaysAndShowInBigLv (string storeDayMonthYearStr, bool canUpdateLoginKeepDaySign, bool theTasGetTodayRewardSign) {
		hasGetTodayRewardSign = theTasGetTodayRewardSign;
		
		string storeDateInAni = System.DateTime.Today.ToShortDateString();
		string storeDateInAniStr = GetRightFormatForDayTime(storeDateInAni);
		string storeDateInPlayerPrefsStr = storeDayMonthYearStr;
		
		// Makes ShowRewardByDays use hasGetTodayRewardSign for the current card.
		isInMainMenuScene = false;
		
		int tMonthInPlayerPrefs = int.Parse(storeDateInPlayerPrefsStr.Substring(0,2));
		int tDayInPlayerPrefs =  int.Parse(storeDateInPlayerPrefsStr.Substring(3,2));
		int tYearInPlayerPrefs = int.Parse(storeDateInPlayerPrefsStr.Substring(6,4));
		
		int tMonthInAni = int.Parse(storeDateInAniStr.Substring(0,2));
		int tDayInAni =  int.Parse(storeDateInAniStr.Substring(3,2));
		int tYearInAni = int.Parse(storeDateInAniStr.Substring(6,4));
		
		
		logKeepDay = PlayerPrefs.GetInt("loginKeepDay_dx", 0);				//ji lu lian xu deng lu tian shu
		getRewardBtnObj.GetComponent<tk2dButton>().enabled = true;
		
		// Already taken today: no streak change, though todayTime is still rewritten at the end.
		if(hasGetTodayRewardSign) {
			ShowRewardByDays(logKeepDay);
		} else if(tYearInAni == tYearInPlayerPrefs) {
			//年份是今年
			if(tMonthInPlayerPrefs == tMonthInAni) {
				//月份是本月
				if(tDayInPlayerPrefs + 1 == tDayInAni) {
					// canUpdateLoginKeepDaySign is true only on a new day, so repeat showings on
					// the same day leave the streak as stored.
					if(canUpdateLoginKeepDaySign) {
						UpdateLoginKeepDay();
					}
					ShowRewardByDays(logKeepDay);
				} else {
					if(canUpdateLoginKeepDaySign) {
						logKeepDay = 1;
						PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
					}
					ShowRewardByDays(logKeepDay);
				}
			} else {
				bool isTomorrowInNextMonth = (tMonthInPlayerPrefs + 1 == tMonthInAni) ? true : false;
				int daysInStoreMonth = System.DateTime.DaysInMonth(tYearInPlayerPrefs, tMonthInPlayerPrefs);
				
				if(tDayInAni == 1 && tDayInPlayerPrefs == daysInStoreMonth && isTomorrowInNextMonth) {
					if(canUpdateLoginKeepDaySign) {
						UpdateLoginKeepDay();
					}
					ShowRewardByDays(logKeepDay);
				} else {
					//月份不是本月
					if(canUpdateLoginKeepDaySign) {
						logKeepDay = 1;
						PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
					}
					ShowRewardByDays(logKeepDay);
				}
			}
		} else {
			bool isTomorrowInNextYear = (tYearInPlayerPrefs + 1 == tYearInAni) && (tMonthInPlayerPrefs == 12) && (tMonthInAni == 1) ? true : false;
			int daysInStoreMonth = System.DateTime.DaysInMonth(tYearInPlayerPrefs, tMonthInPlayerPrefs);
			
			if(tDayInAni == 1 && tDayInPlayerPrefs == daysInStoreMonth && isTomorrowInNextYear) {
				//年份不是今年
				if(canUpdateLoginKeepDaySign) {
					UpdateLoginKeepDay();
				}
				ShowRewardByDays(logKeepDay);
			} else {
				if(canUpdateLoginKeepDaySign) {
					logKeepDay = 1;
					PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
				}
				ShowRewardByDays(logKeepDay);
			}
		}
		PlayerPrefs.SetString("todayTime", System.DateTime.Today.ToShortDateString());
	}
	#endregion
	
	//根据登录天数显示对应的牌子
	void UpdateLoginKeepDay () {
		switch (logKeepDay) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
			logKeepDay += 1;
			PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
			break;
		case 7:
			logKeepDay = 1;
			PlayerPrefs.SetInt("loginKeepDay_dx", logKeepDay);
			break;
		default:
			break;
		}
	}

	//根据对应的天数显示对应的牌子动画
	void ShowRewardByDays (int logKeepDay) {
		if (logKeepDay == 1) {
			if (isInMainMenuScene) {
				dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 1);
			} else {
				// Example: streak 1 in the big level with the reward taken gives card 1 state 2
				// and cards 2..7 state 0.
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, registNextGetSign);
			}
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 0);
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 0);
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 0);
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 0);
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 0);
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 0);
		} else if (logKeepDay == 2) {
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			if (isInMainMenuScene) {
				dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 1);
			} else {
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, registNextGetSign);
			}
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 0);
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 0);
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 0);
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 0);
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 0);
		} else if (logKeepDay == 3) {
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 2);
			if (isInMainMenuScene) {
				dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 1);
			} else {
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, registNextGetSign);
			}
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 0);
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 0);
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 0);
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 0);
		} else if (logKeepDay == 4) {
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 2);
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 2);
			if (isInMainMenuScene) {
				dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 1);
			} else {
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, registNextGetSign);
			}
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 0);
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 0);
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 0);
		} else if (logKeepDay == 5) {
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 2);
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 2);
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 2);
			if (isInMainMenuScene) {
				dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 1);
			} else {
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, registNextGetSign);
			}
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 0);
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 0);
		} else if (logKeepDay == 6) {
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 2);
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 2);
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 2);
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 2);
			if (isInMainMenuScene) {
				dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 1);
			} else {
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, registNextGetSign);
			}
			dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 0);
		} else if (logKeepDay == 7) {
			dayCard1.GetComponent<oneDayForReg>().ShowOneDayPart(1, 2);
			dayCard2.GetComponent<oneDayForReg>().ShowOneDayPart(2, 2);
			dayCard3.GetComponent<oneDayForReg>().ShowOneDayPart(3, 2);
			dayCard4.GetComponent<oneDayForReg>().ShowOneDayPart(4, 2);
			dayCard5.GetComponent<oneDayForReg>().ShowOneDayPart(5, 2);
			dayCard6.GetComponent<oneDayForReg>().ShowOneDayPart(6, 2);
			if (isInMainMenuScene) {
				dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, 1);
			} else {
				int registNextGetSign = hasGetTodayRewardSign ? 2 : 1;
				dayCard7.GetComponent<oneDayForReg>().ShowOneDayPart(7, registNextGetSign);
			}
		}
	}

}
