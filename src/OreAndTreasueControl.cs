/*
 * Keeps a row of four ores or treasures on screen and rebuilds it once the time stamp saved in
 * GameDate is four or more whole clock hours old. InitOreAndTreasure builds the first layout and
 * turns on polling. After that, Update checks the clock and OnApplicationFocus checks again when
 * the app returns to the foreground. Both refresh paths run the same sequence: destroy the current
 * objects, draw a new layout row with GetOreUpdateArrNo, spawn the prefabs, save the stamp, then
 * refresh the arrow hints half a second later. Taken flags and the chosen row are kept in OreDate,
 * so a restart within the same hour rebuilds only the ores not yet taken.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Globalization;

public class OreAndTreasueControl : MonoBehaviour
{
	/// <summary>
	/// Slots for the spawned objects, indexed 0 to 3 like the four taken flags in OreDate.
	/// InitOreAndTreasure replaces it with a fresh array. A slot is null once cleared, or when its
	/// ore was already taken before a restart.
	/// </summary>
	public GameObject[] fourOreObjArr;
	public Transform theMoveParentTrans;
	/// <summary>
	/// Must carry an oreArrowControl component, which is looked up on every delayed arrow check.
	/// </summary>
	public Transform oreArrowControlTrans;
	public Camera viewCamera;
	/// <summary>
	/// Cached in InitOreAndTreasure, then passed to each ore and used to place the tutorial, so it
	/// is unset until that call.
	/// </summary>
	private Transform myTrans;
	/// <summary>
	/// Stays false until InitOreAndTreasure finishes, so focus events that arrive earlier do
	/// nothing.
	/// </summary>
	private bool hasInitSelf = false;
	/// <summary>
	/// Time.time of the last built layout; Update waits disCheckHourTime seconds from here before
	/// it reads the clock.
	/// </summary>
	private float lastCheckHourTime = 0f;
	/// <summary>
	/// Read as seconds for the poll interval in Update, and as whole clock hours by
	/// IsNowTimeCanUpdateOreAndTreasure.
	/// </summary>
	private float disCheckHourTime = 4f; // 4 小时更新
	/// <summary>
	/// Turns on the polling in Update; it is raised at the end of InitOreAndTreasure.
	/// </summary>
	private bool allowCheckHourSign = false;
#region Set Create Or Update Treasure And Ore
	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Unity calls this with true when the app regains focus. The same refresh sequence as Update
	/// runs here, so a layout that expired while the app was in the background is replaced when the
	/// player returns.
	/// </summary>
	void OnApplicationFocus(bool isFocus) 
	{
		if (isFocus && hasInitSelf)
		{
			// 回到前台后，判断是否需要刷新宝物和矿石
			int nowHour = DateTime.Now.Hour;
			int nowPassLvIndex = GameDate.GetNextWaitToPassLevelIndex();
			// Refreshes only past the early levels, when the stamp is old enough and the first-ore
			// tutorial is finished. A pending tutorial is handled only by InitOreAndTreasure.
			if (fourOreObjArr != null && fourOreObjArr.Length > 0 && nowPassLvIndex>4 && 
				IsNowTimeCanUpdateOreAndTreasure() && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3))
			{
				allowCheckHourSign = false;
				// Old objects go first because CreateOneOreOrTreasure overwrites the slots without
				// destroying what they held.
				CleanOreBtns();

				ShowCurrHourOres(nowHour, false);
				// Stamping after the spawn restarts the four-hour window from this refresh.
				GameDate.SetLastUpdateKuangTime();

				// 以下更新矿石上的提示箭标状态
				Invoke("CheckIsShowOreTipArrows", 0.5f);

				allowCheckHourSign = true;
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// lastCheckHourTime moves only when ShowCurrHourOres builds a layout, so after the first
		// four seconds this clock check repeats every frame until a refresh happens.
		if (allowCheckHourSign && Time.time - lastCheckHourTime >= disCheckHourTime)
		{
			int nowHour = DateTime.Now.Hour;
			int nowPassLvIndex = GameDate.GetNextWaitToPassLevelIndex();

			if (nowPassLvIndex > 4 && IsNowTimeCanUpdateOreAndTreasure() && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3))
			{
				allowCheckHourSign = false;
				CleanOreBtns();

				ShowCurrHourOres(nowHour, false);
				// Same stamp-after-spawn order as the focus path, so both paths measure the next
				// window from this moment.
				GameDate.SetLastUpdateKuangTime();

				// 以下更新矿石上的提示箭标状态
				Invoke("CheckIsShowOreTipArrows", 0.5f);

				allowCheckHourSign = true;
			}
		}
	}

	/// <summary>
	/// Null slots are skipped, so an array that is only partly filled after a restart is handled.
	/// </summary>
	void CleanOreBtns()
	{
		for (int i=0; i<fourOreObjArr.Length; i++)
		{
			if (fourOreObjArr[i] != null)
			{
				// Deactivating hides the object at once, because Destroy only takes effect at the
				// end of the frame; nulling the slot lets later loops skip it.
				fourOreObjArr[i].SetActive(false);
				Destroy(fourOreObjArr[i]);
				fourOreObjArr[i] = null;
			}
		}
	}

	/// <summary>
	/// Compares the wall clock now with the stamp stored in GameDate using whole hours, days and
	/// months, and returns true once the gap reaches disCheckHourTime hours. Minutes are ignored,
	/// so 10:59 to 14:00 on the same day counts as 4 and passes.
	/// </summary>
	bool IsNowTimeCanUpdateOreAndTreasure()
	{
		bool canUpdateSign = false;

		int nowHour = DateTime.Now.Hour;
		int nowDay = DateTime.Now.Day;
		int nowMonth = DateTime.Now.Month;
		int nowYear = DateTime.Now.Year;
		int lastUpdateHour = GameDate.GetLastUpdateKuangHour();
		int lastUpdateDay = GameDate.GetLastUpdateKuangDay();
		int lastUpdateMonth = GameDate.GetLastUpdateKuangMonth();
		int lastUpdateYear = GameDate.GetLastUpdateKuangYear();
		// Used only in the adjacent-month case, to count the days left in the stamped month.
		int maxDayOfLastUpdateMonth = CultureInfo.InvariantCulture.Calendar.GetDaysInMonth(lastUpdateYear, lastUpdateMonth);
		// 一、以下，最后保存矿石更新时间与刷新时间在同一年同一个月
		if (nowYear == lastUpdateYear && nowMonth == lastUpdateMonth && nowDay == lastUpdateDay && 
			(nowHour - lastUpdateHour) >= disCheckHourTime)
		{
			canUpdateSign = true;
		}
		else if (nowYear == lastUpdateYear && nowMonth == lastUpdateMonth && (nowDay - lastUpdateDay) > 1)
		{
			// Two or more days apart in the same month always passes, whatever the hours.
			canUpdateSign = true;
		}
		else if (nowYear == lastUpdateYear && nowMonth == lastUpdateMonth && (nowDay - lastUpdateDay) == 1 && 
			(nowHour + 24 - lastUpdateHour) >= disCheckHourTime)
		{
			// On consecutive days the hour gap wraps past midnight: stamp 22:00 and now 01:00 give
			// 1 + 24 - 22 = 3, which is under 4 and fails.
			canUpdateSign = true;
		}
		// 二、以下，最后保存矿石更新时间与刷新时间在同一年不同个月
		else if (nowYear == lastUpdateYear && (nowMonth - lastUpdateMonth) > 1)
		{
			// Two or more months apart in the same year passes outright.
			canUpdateSign = true;
		}
		else if (nowYear == lastUpdateYear && (nowMonth - lastUpdateMonth) == 1)
		{
			// 最后一天 比 1号 大于等于 1天
			if ((nowDay + maxDayOfLastUpdateMonth - lastUpdateDay) > 1)
			{
				// In adjacent months the day gap is counted across the boundary using the stamped
				// month's length: stamp 30 January and now 1 February give 1 + 31 - 30 = 2, which
				// passes.
				canUpdateSign = true;
			}
			else if ((nowDay + maxDayOfLastUpdateMonth - lastUpdateDay) == 1 && 
					(nowHour + 24 - lastUpdateHour) >= disCheckHourTime)
			{
				// With the stamp on the month's last day and now on the 1st, hours decide: 31
				// January 23:00 to 1 February 02:00 gives 2 + 24 - 23 = 3 and fails.
				canUpdateSign = true;
			}
		}

		return canUpdateSign;
	}
#endregion

#region Show Ore Update
	/// <summary>
	/// Must run before the component is used. It allocates the four slots, builds the layout that
	/// fits the saved stamp, turns on polling and may launch the first-ore tutorial. hasInitSelf is
	/// lowered during the call and raised last.
	/// </summary>
	public void InitOreAndTreasure()
	{
		myTrans = transform;
		hasInitSelf = false;
		fourOreObjArr = new GameObject[4];
		lastCheckHourTime = Time.time;
		allowCheckHourSign = false;

		// 先判断是否刚刚更新完矿石之后退做再回来
		int nowHour = DateTime.Now.Hour;
		int nowDay = DateTime.Now.Day;
		int nowMonth = DateTime.Now.Month;
		int nowYear = DateTime.Now.Year;
		int lastUpdateHour = GameDate.GetLastUpdateKuangHour();
		int lastUpdateDay = GameDate.GetLastUpdateKuangDay();
		int lastUpdateMonth = GameDate.GetLastUpdateKuangMonth();
		int lastUpdateYear = GameDate.GetLastUpdateKuangYear();

		// Same clock hour as the stamp means a layout was already built this hour. Passing true
		// makes ShowCurrHourOres reuse the stored row and skip ores already taken, instead of
		// drawing a new row.
		if (nowYear == lastUpdateYear && nowMonth == lastUpdateMonth && nowDay == lastUpdateDay && nowHour == lastUpdateHour)
		{
			// 重新显示当前小时刷新的宝物和矿石，这里是游戏重新开始打开进入游戏的情况，并不是时间块变化进行的矿石更新显示
			ShowCurrHourOres(nowHour, true);
			// Writes the first stamp when none was saved yet; a saved one already holds this hour.
			GameDate.SetLastUpdateKuangTime();
		}
		else if (IsNowTimeCanUpdateOreAndTreasure() || (GameDate.GetHasPassedBigLvNums() == 3 &&
			!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3)))
		{
			// This branch is also forced when exactly three big levels are passed and the
			// first-ore tutorial is unfinished, even inside the four-hour window, so slot 0 holds
			// the ore that CheckIsShowTutorial points at.
			ShowCurrHourOres(nowHour, false);
			// Stamped only on a refresh, so the next four-hour window counts from this refresh.
			GameDate.SetLastUpdateKuangTime();
		}

		// 以下更新矿石上的提示箭标状态
		Invoke("CheckIsShowOreTipArrows", 0.5f);

		// Polling starts only after the first layout and stamp are settled.
		allowCheckHourSign = true;

		// 检测是否是显示关于矿石首次出现时的提示
		CheckIsShowTutorial();

		hasInitSelf = true;
	}

	/// <summary>
	/// Acts only in the Normal big-level state with no tutorial already showing, and only when
	/// exactly three big levels are passed and the first-ore tutorial is unfinished. It reads
	/// fourOreObjArr[0], so it depends on the layout that InitOreAndTreasure builds just before
	/// calling it.
	/// </summary>
	void CheckIsShowTutorial()
	{
		GameDate.BigLvShowState nowShowTutorialState = GameDate.GetCurrBigLvShowState();
		if (nowShowTutorialState == GameDate.BigLvShowState.Normal && !tutorialPfb.isShowingTutorial)
		{
			// 得到上轮已过关卡数
			int lastHasPassedBigLvNums = GameDate.GetHasPassedBigLvNums();

			if (lastHasPassedBigLvNums == 3 && 
				!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3))
			{
				// 第一个矿石上，在左始化关卡提升界面引导动画时
				GameObject tipTutorialInitAniObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
				// The tutorial shares ore 0's parent, so the local coordinates set below are in
				// the same space as the ore's.
				tipTutorialInitAniObj.transform.parent = fourOreObjArr[0].transform.parent;
				// Ore 0 moves 15 units lower on local z, and the tutorial is then placed 1 unit
				// above the ore's new z, which keeps a fixed depth order between them.
				fourOreObjArr[0].transform.localPosition = fourOreObjArr[0].transform.localPosition + new Vector3(0f,0f,-15f);
				tipTutorialInitAniObj.transform.localPosition = new Vector3(myTrans.localPosition.x, 
					fourOreObjArr[0].transform.localPosition.y, 
					fourOreObjArr[0].transform.localPosition.z+1f);
				// The hand starts at this object's world x, 280 units below ore 0, and its goal is
				// ore 0's world position with z lowered by 2.
				Vector3 handStartPos = new Vector3(myTrans.position.x, fourOreObjArr[0].transform.position.y - 280f, 0f);
				Vector3 goalPos = fourOreObjArr[0].transform.position + new Vector3(0f,0f,-2f);
				Camera ortCamera = viewCamera;
				tipTutorialInitAniObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabel;
				tipTutorialInitAniObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3, ortCamera, handStartPos, goalPos);
			}
		}
	}

	void UpdateTotalGemLabel()
	{
	}

	/// <summary>
	/// Reached only through Invoke by its name as a string, so renaming it means changing each
	/// Invoke call too.
	/// </summary>
	void CheckIsShowOreTipArrows()
	{
		oreArrowControlTrans.GetComponent<oreArrowControl>().CheckAndShowUpDownArrowForOre();
	}

	/// <summary>
	/// Builds the layout from one row of the OreDate tables. With isNeedCheckAllOreTakenState false
	/// it is a fresh refresh: taken flags are cleared, a new row is drawn and all four slots are
	/// filled. With true it rebuilds the stored row and skips slots whose ore was taken. Below
	/// three passed big levels it returns before touching anything, lastCheckHourTime included.
	/// </summary>
	void ShowCurrHourOres(int nowHour, bool isNeedCheckAllOreTakenState)
	{
		// 得到已过关卡数
		int hasPassedLvNum = GameDate.GetHasPassedBigLvNums();

		if (hasPassedLvNum < 3)
		{
			// 只有在当前 过关数等于或超过 3了，才能刷一次矿石宝物
			return;
		}

		// Resetting this restarts the four-second wait in Update.
		lastCheckHourTime = Time.time;

		if (!isNeedCheckAllOreTakenState) // 指现在到时间要刷新矿石，此时应该静默刷新下一次矿石了
		{
			OreDate.ResetFourHasTakenUpdateOreSign();
		}

		// 得到需刷新矿石配置表索引号
		int oreArrNo = !isNeedCheckAllOreTakenState?(GetOreUpdateArrNo() - 1):OreDate.GetLastStoreOreUpdateArrIndex();
		// The row index is the id from GetOreUpdateArrNo minus 1 on a refresh, or the stored index
		// on a rebuild. Saving it lets a restart within the same hour rebuild the same row.
		OreDate.SetLastStoreOreUpdateArrIndex(oreArrNo);

		for (int i=0; i<4; i++)
		{
			// 得到第i个矿石是否已领取
			bool oneOreHasTaken = i==0?OreDate.GetHasTakenUpdateOre1Sign():
				i==1?OreDate.GetHasTakenUpdateOre2Sign():
					i==2?OreDate.GetHasTakenUpdateOre3Sign():OreDate.GetHasTakenUpdateOre4Sign();
			
			// Equivalent to a fresh refresh, or this ore not yet taken.
			if ((isNeedCheckAllOreTakenState && !oneOreHasTaken) || !isNeedCheckAllOreTakenState)
			{
				// While the first-ore tutorial is pending, slot 0 uses the fixed product
				// OreDate.productIdArr_FanqieYf; its position still comes from the row.
				if(i==0 && hasPassedLvNum == 3 &&
					!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3))
				{
					// 第一个矿石要用固定的番茄
					CreateOneOreOrTreasure(i, OreDate.oreUpdateArrPosArr[oreArrNo, i], OreDate.productIdArr_FanqieYf);
				}
				else
				{
					CreateOneOreOrTreasure(i, OreDate.oreUpdateArrPosArr[oreArrNo, i], OreDate.oreUpdateArrProductIdArr[oreArrNo, i]);
				}
			}
		}
	}

	/// <summary>
	/// Draws a layout id for the next big level, which is the passed count plus 1. Each rule splits
	/// ranNo, uniform over 1 to 100, at two thresholds a and b into three ids with chances of a%,
	/// (b - a)% and (100 - b)%. For example, with three levels passed, rule 4 gives id[0] for 1-40,
	/// id[1] for 41-80 and id[5] for 81-100: 40%, 40% and 20%.
	/// </summary>
	int GetOreUpdateArrNo()
	{
		// 得到当前已过关数，并插入1关，作为下次将要切换的关卡数
		int insertNextLvNums = GameDate.GetHasPassedBigLvNums() + 1;

		// 产生1-100的一个随机数
		int ranNo = UnityEngine.Random.Range(1, 101);

		int oreDataArrNo = 0;

		/*
		 * 总的更新序列号规则总结：
		 * 1. 在某一个范围里，按易出现某一组配置矿石的概率从小到大的尺度来分布，如下一个范围里是 1/2/3，则是
		 * 1 <= 10
		 * 10 < 20
		 * 20 < 100
		 * 2. 但有些范围下的矿石是不易出现的矿石，其分布概率就应从大到小的尺度来分布，如下第5关规则是 1/3，则是
		 * 1 <= 50
		 * 50 > 70
		 * 70 > 100
		 */

		if (insertNextLvNums == 1)
		{
			// Rules are grouped by tens of levels, and each group draws from its own run of six
			// ids: 1-10 use ids 0-5, 11-20 use 6-11, and so on up to 42-47 for 71 and beyond.
			// Rules 45 and 46 also reach back to ids 21 and 23.
			oreDataArrNo = ranNo <= 10?OreDate.oreUpdateArrIdArr[0]:ranNo <= 20?OreDate.oreUpdateArrIdArr[1]:OreDate.oreUpdateArrIdArr[2];
		}
		else if(insertNextLvNums == 2)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[1]:ranNo <= 50?OreDate.oreUpdateArrIdArr[2]:OreDate.oreUpdateArrIdArr[3];
		}
		else if(insertNextLvNums == 3)
		{
			oreDataArrNo = ranNo <= 30?OreDate.oreUpdateArrIdArr[0]:ranNo <= 90?OreDate.oreUpdateArrIdArr[2]:OreDate.oreUpdateArrIdArr[3];
		}
		else if(insertNextLvNums == 4)
		{
			oreDataArrNo = ranNo <= 40?OreDate.oreUpdateArrIdArr[0]:ranNo <= 80?OreDate.oreUpdateArrIdArr[1]:OreDate.oreUpdateArrIdArr[5];
		}
		else if(insertNextLvNums == 5)
		{
			// 由于又不易出现的一种组合，采取从大到小的比较尺度，否则，先始搜到第一个组加，就没有机会收到第五个组合了
			oreDataArrNo = ranNo <= 50?OreDate.oreUpdateArrIdArr[0]:ranNo <= 70?OreDate.oreUpdateArrIdArr[2]:OreDate.oreUpdateArrIdArr[5];
		}
		else if(insertNextLvNums == 6)
		{
			oreDataArrNo = ranNo <= 60?OreDate.oreUpdateArrIdArr[0]:ranNo <= 70?OreDate.oreUpdateArrIdArr[3]:OreDate.oreUpdateArrIdArr[5];
		}
		else if(insertNextLvNums == 7)
		{
			oreDataArrNo = ranNo <= 70?OreDate.oreUpdateArrIdArr[0]:ranNo <= 85?OreDate.oreUpdateArrIdArr[4]:OreDate.oreUpdateArrIdArr[5];
		}
		else if(insertNextLvNums == 8)
		{
			oreDataArrNo = ranNo <= 80?OreDate.oreUpdateArrIdArr[2]:ranNo <= 90?OreDate.oreUpdateArrIdArr[3]:OreDate.oreUpdateArrIdArr[4];
		}
		else if(insertNextLvNums == 9)
		{
			// Thresholds of 90 and 95 give 90%, 5% and 5%.
			oreDataArrNo = ranNo <= 90?OreDate.oreUpdateArrIdArr[3]:ranNo <= 95?OreDate.oreUpdateArrIdArr[4]:OreDate.oreUpdateArrIdArr[5];
		}
		else if(insertNextLvNums == 10)
		{
			oreDataArrNo = ranNo <= 15?OreDate.oreUpdateArrIdArr[2]:ranNo <= 50?OreDate.oreUpdateArrIdArr[3]:OreDate.oreUpdateArrIdArr[5];
		}
		else if(insertNextLvNums == 11)
		{
			oreDataArrNo = ranNo <= 25?OreDate.oreUpdateArrIdArr[6]:ranNo <= 80?OreDate.oreUpdateArrIdArr[7]:OreDate.oreUpdateArrIdArr[8];
		}
		else if(insertNextLvNums == 12)
		{
			oreDataArrNo = ranNo <= 35?OreDate.oreUpdateArrIdArr[7]:ranNo <= 70?OreDate.oreUpdateArrIdArr[8]:OreDate.oreUpdateArrIdArr[9];
		}
		else if(insertNextLvNums == 13)
		{
			oreDataArrNo = ranNo <= 45?OreDate.oreUpdateArrIdArr[9]:ranNo <= 85?OreDate.oreUpdateArrIdArr[10]:OreDate.oreUpdateArrIdArr[11];
		}
		else if(insertNextLvNums == 14)
		{
			oreDataArrNo = ranNo <= 55?OreDate.oreUpdateArrIdArr[6]:ranNo <= 65?OreDate.oreUpdateArrIdArr[8]:OreDate.oreUpdateArrIdArr[10];
		}
		else if(insertNextLvNums == 15)
		{
			oreDataArrNo = ranNo <= 65?OreDate.oreUpdateArrIdArr[7]:ranNo <= 95?OreDate.oreUpdateArrIdArr[9]:OreDate.oreUpdateArrIdArr[11];
		}
		else if(insertNextLvNums == 16)
		{
			oreDataArrNo = ranNo <= 75?OreDate.oreUpdateArrIdArr[6]:ranNo <= 80?OreDate.oreUpdateArrIdArr[8]:OreDate.oreUpdateArrIdArr[11];
		}
		else if(insertNextLvNums == 17)
		{
			oreDataArrNo = ranNo <= 85?OreDate.oreUpdateArrIdArr[7]:ranNo <= 95?OreDate.oreUpdateArrIdArr[9]:OreDate.oreUpdateArrIdArr[10];
		}
		else if(insertNextLvNums == 18)
		{
			oreDataArrNo = ranNo <= 95?OreDate.oreUpdateArrIdArr[8]:ranNo <= 97?OreDate.oreUpdateArrIdArr[9]:OreDate.oreUpdateArrIdArr[10];
		}
		else if(insertNextLvNums == 19)
		{
			oreDataArrNo = ranNo <= 5?OreDate.oreUpdateArrIdArr[8]:ranNo <= 13?OreDate.oreUpdateArrIdArr[9]:OreDate.oreUpdateArrIdArr[11];
		}
		else if(insertNextLvNums == 20)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[7]:ranNo <= 50?OreDate.oreUpdateArrIdArr[10]:OreDate.oreUpdateArrIdArr[11];
		}
		else if(insertNextLvNums == 21)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[12]:ranNo <= 50?OreDate.oreUpdateArrIdArr[13]:OreDate.oreUpdateArrIdArr[14];
		}
		else if(insertNextLvNums == 22)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[15]:ranNo <= 50?OreDate.oreUpdateArrIdArr[16]:OreDate.oreUpdateArrIdArr[17];
		}
		else if(insertNextLvNums == 23)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[13]:ranNo <= 50?OreDate.oreUpdateArrIdArr[14]:OreDate.oreUpdateArrIdArr[15];
		}
		else if(insertNextLvNums == 24)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[14]:ranNo <= 50?OreDate.oreUpdateArrIdArr[15]:OreDate.oreUpdateArrIdArr[16];
		}
		else if(insertNextLvNums == 25)
		{
			oreDataArrNo = ranNo <= 15?OreDate.oreUpdateArrIdArr[12]:ranNo <= 50?OreDate.oreUpdateArrIdArr[14]:OreDate.oreUpdateArrIdArr[16];
		}
		else if(insertNextLvNums == 26)
		{
			oreDataArrNo = ranNo <= 10?OreDate.oreUpdateArrIdArr[13]:ranNo <= 25?OreDate.oreUpdateArrIdArr[15]:OreDate.oreUpdateArrIdArr[17];
		}
		else if(insertNextLvNums == 27)
		{
			oreDataArrNo = ranNo <= 35?OreDate.oreUpdateArrIdArr[13]:ranNo <= 60?OreDate.oreUpdateArrIdArr[14]:OreDate.oreUpdateArrIdArr[17];
		}
		else if(insertNextLvNums == 28)
		{
			oreDataArrNo = ranNo <= 12?OreDate.oreUpdateArrIdArr[14]:ranNo <= 40?OreDate.oreUpdateArrIdArr[15]:OreDate.oreUpdateArrIdArr[17];
		}
		else if(insertNextLvNums == 29)
		{
			// Both upper outcomes name the same id, so this rule gives id[14] 70% and id[16] 30%.
			oreDataArrNo = ranNo <= 70?OreDate.oreUpdateArrIdArr[14]:ranNo <= 80?OreDate.oreUpdateArrIdArr[16]:OreDate.oreUpdateArrIdArr[16];
		}
		else if(insertNextLvNums == 30)
		{
			oreDataArrNo = ranNo <= 10?OreDate.oreUpdateArrIdArr[12]:ranNo <= 50?OreDate.oreUpdateArrIdArr[14]:OreDate.oreUpdateArrIdArr[17];
		}
		else if(insertNextLvNums == 31)
		{
			oreDataArrNo = ranNo <= 38?OreDate.oreUpdateArrIdArr[18]:ranNo <= 50?OreDate.oreUpdateArrIdArr[19]:OreDate.oreUpdateArrIdArr[20];
		}
		else if(insertNextLvNums == 32)
		{
			oreDataArrNo = ranNo <= 2?OreDate.oreUpdateArrIdArr[21]:ranNo <= 10?OreDate.oreUpdateArrIdArr[22]:OreDate.oreUpdateArrIdArr[23];
		}
		else if(insertNextLvNums == 33)
		{
			oreDataArrNo = ranNo <= 54?OreDate.oreUpdateArrIdArr[19]:ranNo <= 78?OreDate.oreUpdateArrIdArr[20]:OreDate.oreUpdateArrIdArr[21];
		}
		else if(insertNextLvNums == 34)
		{
			oreDataArrNo = ranNo <= 45?OreDate.oreUpdateArrIdArr[20]:ranNo <= 90?OreDate.oreUpdateArrIdArr[21]:OreDate.oreUpdateArrIdArr[22];
		}
		else if(insertNextLvNums == 35)
		{
			oreDataArrNo = ranNo <= 60?OreDate.oreUpdateArrIdArr[18]:ranNo <= 81?OreDate.oreUpdateArrIdArr[22]:OreDate.oreUpdateArrIdArr[23];
		}
		else if(insertNextLvNums == 36)
		{
			oreDataArrNo = ranNo <= 57?OreDate.oreUpdateArrIdArr[18]:ranNo <= 87?OreDate.oreUpdateArrIdArr[20]:OreDate.oreUpdateArrIdArr[21];
		}
		else if(insertNextLvNums == 37)
		{
			oreDataArrNo = ranNo <= 60?OreDate.oreUpdateArrIdArr[19]:ranNo <= 82?OreDate.oreUpdateArrIdArr[21]:OreDate.oreUpdateArrIdArr[23];
		}
		else if(insertNextLvNums == 38)
		{
			oreDataArrNo = ranNo <= 85?OreDate.oreUpdateArrIdArr[18]:ranNo <= 95?OreDate.oreUpdateArrIdArr[20]:OreDate.oreUpdateArrIdArr[22];
		}
		else if(insertNextLvNums == 39)
		{
			oreDataArrNo = ranNo <= 2?OreDate.oreUpdateArrIdArr[19]:ranNo <= 63?OreDate.oreUpdateArrIdArr[22]:OreDate.oreUpdateArrIdArr[23];
		}
		else if(insertNextLvNums == 40)
		{
			oreDataArrNo = ranNo <= 28?OreDate.oreUpdateArrIdArr[19]:ranNo <= 54?OreDate.oreUpdateArrIdArr[20]:OreDate.oreUpdateArrIdArr[23];
		}
		else if(insertNextLvNums == 41)
		{
			oreDataArrNo = ranNo <= 64?OreDate.oreUpdateArrIdArr[24]:ranNo <= 82?OreDate.oreUpdateArrIdArr[25]:OreDate.oreUpdateArrIdArr[26];
		}
		else if(insertNextLvNums == 42)
		{
			oreDataArrNo = ranNo <= 58?OreDate.oreUpdateArrIdArr[27]:ranNo <= 88?OreDate.oreUpdateArrIdArr[28]:OreDate.oreUpdateArrIdArr[29];
		}
		else if(insertNextLvNums == 43)
		{
			oreDataArrNo = ranNo <= 74?OreDate.oreUpdateArrIdArr[24]:ranNo <= 82?OreDate.oreUpdateArrIdArr[26]:OreDate.oreUpdateArrIdArr[28];
		}
		else if(insertNextLvNums == 44)
		{
			oreDataArrNo = ranNo <= 14?OreDate.oreUpdateArrIdArr[25]:ranNo <= 48?OreDate.oreUpdateArrIdArr[27]:OreDate.oreUpdateArrIdArr[29];
		}
		else if(insertNextLvNums == 45)
		{
			oreDataArrNo = ranNo <= 38?OreDate.oreUpdateArrIdArr[24]:ranNo <= 49?OreDate.oreUpdateArrIdArr[21]:OreDate.oreUpdateArrIdArr[23];
		}
		else if(insertNextLvNums == 46)
		{
			oreDataArrNo = ranNo <= 68?OreDate.oreUpdateArrIdArr[24]:ranNo <= 80?OreDate.oreUpdateArrIdArr[23]:OreDate.oreUpdateArrIdArr[25];
		}
		else if(insertNextLvNums == 47)
		{
			oreDataArrNo = ranNo <= 10?OreDate.oreUpdateArrIdArr[25]:ranNo <= 72?OreDate.oreUpdateArrIdArr[26]:OreDate.oreUpdateArrIdArr[28];
		}
		else if(insertNextLvNums == 48)
		{
			oreDataArrNo = ranNo <= 19?OreDate.oreUpdateArrIdArr[25]:ranNo <= 38?OreDate.oreUpdateArrIdArr[26]:OreDate.oreUpdateArrIdArr[29];
		}
		else if(insertNextLvNums == 49)
		{
			oreDataArrNo = ranNo <= 9?OreDate.oreUpdateArrIdArr[24]:ranNo <= 29?OreDate.oreUpdateArrIdArr[25]:OreDate.oreUpdateArrIdArr[29];
		}
		else if(insertNextLvNums == 50)
		{
			oreDataArrNo = ranNo <= 27?OreDate.oreUpdateArrIdArr[24]:ranNo <= 65?OreDate.oreUpdateArrIdArr[28]:OreDate.oreUpdateArrIdArr[29];
		}
		else if(insertNextLvNums == 51)
		{
			oreDataArrNo = ranNo <= 5?OreDate.oreUpdateArrIdArr[30]:ranNo <= 20?OreDate.oreUpdateArrIdArr[31]:OreDate.oreUpdateArrIdArr[32];
		}
		else if(insertNextLvNums == 52)
		{
			// ranNo never exceeds 100, so the third id here comes only on 100, a 1% chance.
			oreDataArrNo = ranNo <= 44?OreDate.oreUpdateArrIdArr[33]:ranNo <= 99?OreDate.oreUpdateArrIdArr[34]:OreDate.oreUpdateArrIdArr[35];
		}
		else if(insertNextLvNums == 53)
		{
			oreDataArrNo = ranNo <= 18?OreDate.oreUpdateArrIdArr[30]:ranNo <= 46?OreDate.oreUpdateArrIdArr[32]:OreDate.oreUpdateArrIdArr[34];
		}
		else if(insertNextLvNums == 54)
		{
			// Thresholds of 2 and 5 give 2%, 3% and 95%.
			oreDataArrNo = ranNo <= 2?OreDate.oreUpdateArrIdArr[31]:ranNo <= 5?OreDate.oreUpdateArrIdArr[33]:OreDate.oreUpdateArrIdArr[35];
		}
		else if(insertNextLvNums == 55)
		{
			oreDataArrNo = ranNo <= 66?OreDate.oreUpdateArrIdArr[30]:ranNo <= 88?OreDate.oreUpdateArrIdArr[33]:OreDate.oreUpdateArrIdArr[35];
		}
		else if(insertNextLvNums == 56)
		{
			oreDataArrNo = ranNo <= 11?OreDate.oreUpdateArrIdArr[30]:ranNo <= 23?OreDate.oreUpdateArrIdArr[33]:OreDate.oreUpdateArrIdArr[34];
		}
		else if(insertNextLvNums == 57)
		{
			oreDataArrNo = ranNo <= 58?OreDate.oreUpdateArrIdArr[30]:ranNo <= 94?OreDate.oreUpdateArrIdArr[32]:OreDate.oreUpdateArrIdArr[33];
		}
		else if(insertNextLvNums == 58)
		{
			oreDataArrNo = ranNo <= 11?OreDate.oreUpdateArrIdArr[31]:ranNo <= 41?OreDate.oreUpdateArrIdArr[34]:OreDate.oreUpdateArrIdArr[35];
		}
		else if(insertNextLvNums == 59)
		{
			oreDataArrNo = ranNo <= 22?OreDate.oreUpdateArrIdArr[31]:ranNo <= 77?OreDate.oreUpdateArrIdArr[33]:OreDate.oreUpdateArrIdArr[34];
		}
		else if(insertNextLvNums == 60)
		{
			oreDataArrNo = ranNo <= 24?OreDate.oreUpdateArrIdArr[31]:ranNo <= 42?OreDate.oreUpdateArrIdArr[32]:OreDate.oreUpdateArrIdArr[33];
		}
		else if(insertNextLvNums == 61)
		{
			oreDataArrNo = ranNo <= 10?OreDate.oreUpdateArrIdArr[36]:ranNo <= 20?OreDate.oreUpdateArrIdArr[41]:OreDate.oreUpdateArrIdArr[37];
		}
		else if(insertNextLvNums == 62)
		{
			oreDataArrNo = ranNo <= 20?OreDate.oreUpdateArrIdArr[39]:ranNo <= 50?OreDate.oreUpdateArrIdArr[40]:OreDate.oreUpdateArrIdArr[38];
		}
		else if(insertNextLvNums == 63)
		{
			oreDataArrNo = ranNo <= 30?OreDate.oreUpdateArrIdArr[36]:ranNo <= 90?OreDate.oreUpdateArrIdArr[41]:OreDate.oreUpdateArrIdArr[37];
		}
		else if(insertNextLvNums == 64)
		{
			oreDataArrNo = ranNo <= 40?OreDate.oreUpdateArrIdArr[36]:ranNo <= 80?OreDate.oreUpdateArrIdArr[41]:OreDate.oreUpdateArrIdArr[40];
		}
		else if(insertNextLvNums == 65)
		{
			oreDataArrNo = ranNo <= 50?OreDate.oreUpdateArrIdArr[41]:ranNo <= 70?OreDate.oreUpdateArrIdArr[40]:OreDate.oreUpdateArrIdArr[39];
		}
		else if(insertNextLvNums == 66)
		{
			oreDataArrNo = ranNo <= 60?OreDate.oreUpdateArrIdArr[37]:ranNo <= 70?OreDate.oreUpdateArrIdArr[39]:OreDate.oreUpdateArrIdArr[38];
		}
		else if(insertNextLvNums == 67)
		{
			oreDataArrNo = ranNo <= 70?OreDate.oreUpdateArrIdArr[36]:ranNo <= 85?OreDate.oreUpdateArrIdArr[39]:OreDate.oreUpdateArrIdArr[41];
		}
		else if(insertNextLvNums == 68)
		{
			oreDataArrNo = ranNo <= 80?OreDate.oreUpdateArrIdArr[37]:ranNo <= 90?OreDate.oreUpdateArrIdArr[38]:OreDate.oreUpdateArrIdArr[40];
		}
		else if(insertNextLvNums == 69)
		{
			oreDataArrNo = ranNo <= 90?OreDate.oreUpdateArrIdArr[36]:ranNo <= 95?OreDate.oreUpdateArrIdArr[38]:OreDate.oreUpdateArrIdArr[39];
		}
		else if(insertNextLvNums == 70)
		{
			oreDataArrNo = ranNo <= 15?OreDate.oreUpdateArrIdArr[37]:ranNo <= 50?OreDate.oreUpdateArrIdArr[39]:OreDate.oreUpdateArrIdArr[41];
		}
		else if(insertNextLvNums == 71)
		{
			oreDataArrNo = ranNo <= 5?OreDate.oreUpdateArrIdArr[42]:ranNo <= 20?OreDate.oreUpdateArrIdArr[43]:OreDate.oreUpdateArrIdArr[44];
		}
		else if(insertNextLvNums == 72)
		{
			// As in rule 52, the third id comes only when ranNo is 100.
			oreDataArrNo = ranNo <= 44?OreDate.oreUpdateArrIdArr[47]:ranNo <= 99?OreDate.oreUpdateArrIdArr[46]:OreDate.oreUpdateArrIdArr[45];
		}
		else if(insertNextLvNums == 73)
		{
			oreDataArrNo = ranNo <= 18?OreDate.oreUpdateArrIdArr[43]:ranNo <= 46?OreDate.oreUpdateArrIdArr[45]:OreDate.oreUpdateArrIdArr[47];
		}
		else if(insertNextLvNums == 74)
		{
			oreDataArrNo = ranNo <= 2?OreDate.oreUpdateArrIdArr[42]:ranNo <= 5?OreDate.oreUpdateArrIdArr[44]:OreDate.oreUpdateArrIdArr[46];
		}
		else if(insertNextLvNums == 75)
		{
			oreDataArrNo = ranNo <= 66?OreDate.oreUpdateArrIdArr[43]:ranNo <= 88?OreDate.oreUpdateArrIdArr[44]:OreDate.oreUpdateArrIdArr[45];
		}
		else if(insertNextLvNums == 76)
		{
			oreDataArrNo = ranNo <= 11?OreDate.oreUpdateArrIdArr[45]:ranNo <= 23?OreDate.oreUpdateArrIdArr[46]:OreDate.oreUpdateArrIdArr[47];
		}
		else if(insertNextLvNums == 77)
		{
			oreDataArrNo = ranNo <= 58?OreDate.oreUpdateArrIdArr[47]:ranNo <= 94?OreDate.oreUpdateArrIdArr[43]:OreDate.oreUpdateArrIdArr[44];
		}
		else if(insertNextLvNums == 78)
		{
			oreDataArrNo = ranNo <= 11?OreDate.oreUpdateArrIdArr[45]:ranNo <= 41?OreDate.oreUpdateArrIdArr[46]:OreDate.oreUpdateArrIdArr[47];
		}
		else if(insertNextLvNums == 79)
		{
			oreDataArrNo = ranNo <= 22?OreDate.oreUpdateArrIdArr[47]:ranNo <= 77?OreDate.oreUpdateArrIdArr[42]:OreDate.oreUpdateArrIdArr[44];
		}
		else if(insertNextLvNums >= 80)
		{
			// Every next-level number from 80 up reuses this single rule.
			oreDataArrNo = ranNo <= 24?OreDate.oreUpdateArrIdArr[45]:ranNo <= 42?OreDate.oreUpdateArrIdArr[42]:OreDate.oreUpdateArrIdArr[44];
		}

		return oreDataArrNo;
	}

	/// <summary>
	/// Spawns one prefab into a slot and hands it this transform, the camera, the slot index, the
	/// position id and the product id. The slot is overwritten, which is why the refresh paths run
	/// CleanOreBtns first.
	/// </summary>
	void CreateOneOreOrTreasure(int oreArrIndex, int oneOrePosId, int oneProductId)
	{
		// Resources.Load finds the prefab by this name, so the asset has to keep that name inside
		// a Resources folder.
		fourOreObjArr[oreArrIndex] = Instantiate(Resources.Load("oreOrTreasurePfb")) as GameObject;
		fourOreObjArr[oreArrIndex].transform.parent = theMoveParentTrans;
		fourOreObjArr[oreArrIndex].GetComponent<oreOrTreasurePfb>().InitOreOrTreasure(myTrans, viewCamera, oreArrIndex, oneOrePosId, oneProductId);
	}
#endregion
}
