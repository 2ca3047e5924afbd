/*
 * Runs the daily login-reward popup: it reads PlayerPrefs to decide whether today's reward is
 * still open, then drives a Spine door animation through numbered states that advance on Invoke
 * timers. The two entry points behave differently. The main-scene check shows the popup only on a
 * new day or while the reward is unclaimed, and it returns that choice. The big-level check always
 * shows the popup. The rewardRegistDock on RewardDock draws the day cards and grants rewards from
 * the flags passed to it. After the slide-out, the close event is raised, and after a main-scene
 * showing so is the big-level event.
 */
using UnityEngine;

public class registDock : MonoBehaviour {
	public delegate void closeRegistMenuBtnHandleEvent();
	public event closeRegistMenuBtnHandleEvent closeRegistMenuBtnEvent;
	public delegate void closeRegistMenuToShowBigLvSceneHandleEvent();
	public event closeRegistMenuToShowBigLvSceneHandleEvent closeRegistMenuToShowBigLvSceneEvent;
	public delegate void updateTotalGemAndPropsHandleEvent();
	public event updateTotalGemAndPropsHandleEvent updateTotalGemAndPropsEvent;

	public Camera theCamera;
	public GameObject RewardDock;		//伸缩门的动画对象
	public GameObject BGGrey;			//背景的灰色遮罩
	/// <summary>
	/// Spine door animation, created once by CheckIsRegisAniNull and reused for later showings. It
	/// lives outside RewardDock's hierarchy except during a big-level showing.
	/// </summary>
	GameObject regisAniObj;
	public AudioClip closeDoorS;

	private string today = string.Empty;
	private bool isFirstLoginToGetTodayReward;					//是否第一次打开游戏并且打开奖励界面
	private bool isNeedShowingRegistMenuInMainScene;			//是否需要在主界面显示奖励界面


	private bool canUpdateLoginKeepDaySign;						//是否更新连续登录天数
	/// <summary>
	/// True when the stored flag is 0, meaning already taken. Only the big-level check sets it, so
	/// during a main-scene showing it keeps its last value, false by default.
	/// </summary>
	private bool hasGetTodayRewardSign;							//是否已经领取了当你天的奖励
	private bool canTapCloseBtnSign;								//是否允许点击关闭按钮
	private bool canTapGetRewardBtnSign;							//是否允许点击领取奖励按钮
	
	/// <summary>
	/// One-press latch shared by CloseRegistMenu and GetRewardButtonPress. Only the two Check
	/// methods reset it, so one press of either button is accepted per showing.
	/// </summary>
	private bool _PressBtn = false;
	
	// Use this for initialization
	void Start () {
		// Static handle to the most recently started instance; each Start overwrites it.
		instance = this;
		transform.GetComponent<tk2dCameraAnchor>().AnchorCamera = theCamera;
		GameDate.CheckGameVersionForBaMeng();
	}

	void CheckIsRegisAniNull () {
		if(regisAniObj == null) {
			// Placed 1100 units above the dock and 0.5 in front of it, the start point of the
			// slide-in.
			regisAniObj = Instantiate(Resources.Load("spinePrefabs/UI_daily mission")) as GameObject;
			regisAniObj.transform.parent = null;
			regisAniObj.transform.position = new Vector3(RewardDock.transform.position.x, RewardDock.transform.position.y + 1100f, RewardDock.transform.position.z - 0.5f);
		}
	}

	/// <summary>
	/// Returns whether the popup is shown; if so, the slide-in starts here and the rest of the
	/// sequence follows on timers. Example: with the stored date equal to today, flag 1 makes
	/// isFirstLoginToGetTodayReward false, so the popup shows, while flag 0 keeps it hidden.
	/// </summary>
	public bool CheckIsShowRegistMenuInMainScene () {
		isNeedShowingRegistMenuInMainScene = false;
		canTapCloseBtnSign = true;
		
		_PressBtn = false;
		
		today = PlayerPrefs.GetString("todayTime", "06/26/2013");			//上一次日期
		// Both dates go through the same normaliser, so Equals compares like with like.
		today = RewardDock.GetComponent<rewardRegistDock>().GetRightFormatForDayTime(today);
		
		//今天没有领取
		bool isFirstLoginForToday;
		string todayTimeStr = RewardDock.GetComponent<rewardRegistDock>().GetRightFormatForDayTime(System.DateTime.Today.ToShortDateString());
		if(today.Equals(todayTimeStr)) {
			isFirstLoginForToday = false;
			isFirstLoginToGetTodayReward = GetHasTakeTodayRegistRewardSign() == 0 ? true : false;
		} else {
			isFirstLoginForToday = true;
			isFirstLoginToGetTodayReward = true;
			// A new day resets the flag to 1, meaning not yet taken; 0 is written once the reward
			// is granted.
			SetHasTakeTodayRegistRewardSign(1);
		}
		canTapGetRewardBtnSign = true;
		
		if(isFirstLoginForToday || !isFirstLoginToGetTodayReward) {
			isNeedShowingRegistMenuInMainScene = true;
			
			CheckIsRegisAniNull();
			ShowRegisAniByState(1);
		} else {

		}
		
		return isNeedShowingRegistMenuInMainScene;
	}
	public void CheckIsShowRegistMenuInBigLvScene () {		
		canTapCloseBtnSign = true;
		_PressBtn = false;
		
		today = PlayerPrefs.GetString("todayTime", "06/26/2013");			//上一次日期
		today = RewardDock.GetComponent<rewardRegistDock>().GetRightFormatForDayTime(today);
		
		//今天没有领取
		string todayTimeStr = RewardDock.GetComponent<rewardRegistDock>().GetRightFormatForDayTime(System.DateTime.Today.ToShortDateString());
		canUpdateLoginKeepDaySign = false;
		if(today.Equals(todayTimeStr)) {
			canUpdateLoginKeepDaySign = false;
		} else {
			canUpdateLoginKeepDaySign = true;
			SetHasTakeTodayRegistRewardSign(1);
		}
		
		// Read after the reset above, so on a new day this is always false.
		hasGetTodayRewardSign = GetHasTakeTodayRegistRewardSign() == 0 ? true : false;
		canTapGetRewardBtnSign = true;
		

		CheckIsRegisAniNull();
		
		// The object may still sit under the dock's parent from an earlier big-level showing, so
		// it is detached and moved back above the dock.
		regisAniObj.transform.parent = null;
		regisAniObj.transform.position = new Vector3(RewardDock.transform.position.x, RewardDock.transform.position.y + 1100f, RewardDock.transform.position.z - 0.5f);
		regisAniObj.GetComponent<SpineAnimation>().Play("move", true, true);			//进入屏幕动画
		Vector3 destPos = new Vector3(RewardDock.transform.position.x, RewardDock.transform.position.y, regisAniObj.transform.position.z);
		iTween.MoveTo(regisAniObj, iTween.Hash("position", destPos, "time", 1f, "easetype", "linear"));		//移动到屏幕动画
		
		// The delay matches the 1-second tween; the string must match the method name.
		Invoke("ShowRegisInBigLv", 1f);
	}

	/// <summary>
	/// States chain as 1 slide in, 2 open, 3 looping hint, 4 claim, 5 close, 6 slide out. Each
	/// Invoke delay fits its clip, and once 4 or 5 starts the rest runs unaided to the slide-out.
	/// </summary>
	void ShowRegisAniByState (int showState) {
		if(showState == 1) {
			//进入屏幕
			regisAniObj.transform.parent = null;
			regisAniObj.transform.position = new Vector3(RewardDock.transform.position.x, RewardDock.transform.position.y + 1100f, RewardDock.transform.position.z - 0.5f);
			regisAniObj.GetComponent<SpineAnimation>().Play("move", true, false);			//进入屏幕动画
			Vector3 destPos = new Vector3(RewardDock.transform.position.x, RewardDock.transform.position.y, regisAniObj.transform.position.z);
			iTween.MoveTo(regisAniObj, iTween.Hash("position", destPos, "time", 1f, "easetype", "linear"));		//移动到屏幕动画
			Invoke("MoveIntoScreenOver", 1f);
		} else if(showState == 2) {
			if(GameDate.GetCurrentSceneIndex() != GameDate.SceneName.BigLv) {
			}
			
			regisAniObj.GetComponent<SpineAnimation>().Play("open", false, true);			//开门动画
			Invoke("OpenDoorOver", 0.67f);													//开门动画播放完毕延迟时间
		} else if(showState == 3) {
			regisAniObj.GetComponent<SpineAnimation>().Play("tip", true, false);			//闪耀提示动画
		} else if(showState == 4) {
			regisAniObj.GetComponent<SpineAnimation>().Play("sign", false, false);			//领取按钮点击动画
			Invoke("TapGetRewardBtnOver", 0.59f);			//领取按钮点击动画
		} else if(showState == 5) {
			GameDate.PlaySound(audio, closeDoorS);
			regisAniObj.GetComponent<SpineAnimation>().Play("close", false, false);			//关门动画
			Invoke("CloseDoorOver", 0.67f);				//关门动画播放完毕延迟时间
		} else if(showState == 6) {
			RewardDock.SetActive(false);
			regisAniObj.transform.parent = null;
			regisAniObj.GetComponent<SpineAnimation>().Play("move", true, true);											//退出屏幕动画
			Invoke("StartMoveOutOfScreen", 1f);
		}
	}
	
	//移入屏幕后
	void MoveIntoScreenOver () {
		BGGrey.SetActive(true);
		RewardDock.SetActive(true);
		// The cards are drawn before the door opens, so the right day is visible when it does.
		RewardDock.GetComponent<rewardRegistDock>().CheckDaysAndShow(today, isFirstLoginToGetTodayReward);
		ShowRegisAniByState(2);
	}

	//开门动画完毕
	void OpenDoorOver () {
		// A nonzero flag (1, or -1 if never written) means the reward is still open, so the hint
		// loop plays; otherwise the animation is stopped.
		if(GetHasTakeTodayRegistRewardSign() != 0) {
			ShowRegisAniByState(3);
		} else {
			regisAniObj.GetComponent<SpineAnimation>().Stop();
		}
	}
	
	//领取奖励按钮点击动画完毕
	void TapGetRewardBtnOver () {
		ShowRegisAniByState(5);			//关门动画
	}
	
	//关门动画完毕
	void CloseDoorOver () {
		ShowRegisAniByState(6);
	}
	//开始退出屏幕
	void StartMoveOutOfScreen () {
		// Slides 1100 units below the dock; MoveOutScreenOver fires 0.1 s after the 1-second tween
		// ends.
		Vector3 destPos = new Vector3(RewardDock.transform.position.x, RewardDock.transform.position.y - 1100f, regisAniObj.transform.position.z);
		iTween.MoveTo(regisAniObj, iTween.Hash("position", destPos, "time", 1f, "easetype", "linear"));
		Invoke("MoveOutScreenOver", 1.1f);
	}
	//移出屏幕动画完毕
	void MoveOutScreenOver () {
		BGGrey.SetActive(false);

		closeRegistMenuBtnEvent();
		
		ShowBigLvSceneWhenCloseRegistMenuInMainScene();
	}


	void ShowBigLvSceneWhenCloseRegistMenuInMainScene () {
		// True only after a main-scene showing. It is cleared first, so later closes do not raise
		// the big-level event again.
		if(isNeedShowingRegistMenuInMainScene) {
			isNeedShowingRegistMenuInMainScene = false;
			closeRegistMenuToShowBigLvSceneEvent();
		}
	}
	
	void ShowRegisInBigLv () {
		// In the big level the animation is attached under the dock's parent and centred on it;
		// here state 2 starts before the cards are drawn.
		regisAniObj.transform.parent = RewardDock.transform.parent;
		regisAniObj.transform.localPosition = new Vector3(0, 0, RewardDock.transform.position.z - 0.5f);
		BGGrey.SetActive(true);
		RewardDock.SetActive(true);
		
		ShowRegisAniByState(2);
		RewardDock.GetComponent<rewardRegistDock>().CheckDaysAndShowInBigLv(today, canUpdateLoginKeepDaySign, hasGetTodayRewardSign);
	}

	//点击关闭按钮
	public void CloseRegistMenu() {
           
		if (_PressBtn)
		{
			return;
		}
		_PressBtn = true;
		
		if(canTapCloseBtnSign) {
			canTapCloseBtnSign = false;
			
			//如果还没有领取奖励
			if(!hasGetTodayRewardSign) {
				RewardDock.GetComponent<rewardRegistDock>().GainTheReward();
				updateTotalGemAndPropsEvent();
				
				SetHasTakeTodayRegistRewardSign(0);
			}
			
			ShowRegisAniByState(5);			//关门
		} else {
		}
	}

	//点击领取
	void GetRewardButtonPress () {
		if (_PressBtn)
		{
			return;
		}
		_PressBtn = true;
		
		if(hasGetTodayRewardSign) {
			ShowRegisAniByState(4);			//播放点击领取按钮动画
		} else if (canTapGetRewardBtnSign) {
			canTapGetRewardBtnSign = false;
			RewardDock.GetComponent<rewardRegistDock>().GainTheReward();
			
			updateTotalGemAndPropsEvent();

			ShowRegisAniByState(4);			//播放点击领取按钮动画
			SetHasTakeTodayRegistRewardSign(0);
		} else {

		}
	}

	void UpdateTotalGemLabelInBigSelectScene () {
		updateTotalGemAndPropsEvent();
	}

	
	public static registDock instance;

	/// <summary>
	/// Flag values: 0 taken, 1 not yet taken, -1 when never written.
	/// </summary>
	int GetHasTakeTodayRegistRewardSign () {
		int hasTakeSign = PlayerPrefs.GetInt("IsGetTodayLoginReward_dx", -1);
		return hasTakeSign;
	}
	void SetHasTakeTodayRegistRewardSign (int sign) {
		PlayerPrefs.SetInt("IsGetTodayLoginReward_dx", sign);
	}

	//判断是否有需要大厅显示的菜单在该大厅菜单显示之前显示
	public bool GetIsShowingRegistMachineForRegist () {
		return isNeedShowingRegistMenuInMainScene;
	}
}
