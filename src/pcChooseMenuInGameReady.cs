/*
 * Drives a paged, swipeable menu for picking a pc before a game starts, with lock-tip, low-money
 * and tutorial overlays on top. InitPcChooseMenu is called each time the menu opens. The first
 * call measures page width and scroll limits, wires every pc button's events and spawns its
 * animation object; later calls only refresh the highlight. Drag gestures move theMoveTrans live,
 * then iTween snaps it to a neighbour page, and a delayed check fixes the page number, page dot
 * and exact position. isShowingPcLockTipMenu and isShowingLessMoneyMenuOrBuyPcSuccessMenu block
 * taps, drags and the close button while a popup is up. A two-step tutorial, gated on level index
 * 9, shifts the third pc button and the close button so they can be tapped through the tutorial
 * overlay.
 */
using UnityEngine;

public class pcChooseMenuInGameReady : MonoBehaviour
{
	public GameObject currDotObj;
	public GameObject[] dotArr;
	public GameObject closeBtnObj;
	public GameObject pcLockTipMenuObj;
	public GameObject lessMoneyMenuObj;
	public GameObject[] pcListArr;
	public GameObject[] pcArr;
	public Transform theMoveTrans;
	public AudioClip[] pcVoiceArr;

	/// <summary>
	/// One animation instance per pc index, made in InitPcArrs and handed to that button's
	/// InitPcBtn.
	/// </summary>
	private GameObject[] pcBoneAniObjArr;

	private bool hasInitSign;
	private bool isAllowPlayPcVoice;
	/// <summary>
	/// Copied from GameDate.PcNums on first init. It bounds every button loop, and paging by drag
	/// is only enabled when it exceeds maxPcNumEachPage.
	/// </summary>
	private int canShowPcNums;
	private int maxPcNumEachPage = 6;

	private bool isShowingPcLockTipMenu;
	private bool isShowingLessMoneyMenuOrBuyPcSuccessMenu;

	/// <summary>
	/// Width of one page in world x: the x gap between the first two list objects, or 768 when
	/// there are fewer than two.
	/// </summary>
	private float moveEachPageDisX;
	/// <summary>
	/// x of theMoveTrans when page 1 is shown; page n sits at page1RightLimitX - (n - 1) *
	/// moveEachPageDisX.
	/// </summary>
	private float page1RightLimitX;
	/// <summary>
	/// Example: three lists, page 1 at x 0, width 768 gives -1536, the x of the last page.
	/// </summary>
	private float pageEndLeftLimitX;
	private float pcArr0PosXInFirstPage;

	public Camera theCamera;
	private Vector3 hitPoint;
	private Vector3 touchDownPos;
	private float touchDownTime;
	/// <summary>
	/// Seconds of snap tweening started by the current release, 0.3 per tween, used as the delay
	/// before the page is rechecked.
	/// </summary>
	private float resetPosWaitTime;

	/// <summary>
	/// startTouch_num and endTouch_num pair StartTouch with EndTouch: gesture handlers are attached
	/// only while start exceeds end, so repeated calls never subscribe twice.
	/// </summary>
	private int startTouch_num;
	private int endTouch_num;

	/// <summary>
	/// 1-based page index; SetCurrDotPos uses showingPageNo - 1 as the dotArr index.
	/// </summary>
	private int showingPageNo;
	private bool isLastDragingToLeft;

	/// <summary>
	/// These events are raised without a null check, so a listener must be attached before the
	/// matching button or popup can fire.
	/// </summary>
	public delegate void closePcChooseMenuHandleEvent ();
	public event closePcChooseMenuHandleEvent closePcChooseMenuEvent;
	public delegate void closePcChooseMenuToShopHandleEvent ();
	public event closePcChooseMenuToShopHandleEvent closePcChooseMenuToShopEvent;
	public delegate void closePopupMenuHandleEvent ();
	public event closePopupMenuHandleEvent closePopupMenuEvent;
	public delegate void playWindowSoundHandleEvent ();
	public event playWindowSoundHandleEvent playWindowSoundEvent;

	/// <summary>
	/// Static, so it is shared by every instance. It is cleared when a drag starts and set again on
	/// release or when IsTouchBtnsRect accepts a tap.
	/// </summary>
	public static bool isAllowTapBtnInPcBtn = true;
	private GameObject tutorialObj;
	/// <summary>
	/// 0 = no tutorial yet, 1 = step one shown, 2 = step one done, 3 = step two shown or tutorial
	/// skipped.
	/// </summary>
	private int showTutorialState;

	/// <summary>
	/// The IT_Gesture events are static, so handlers must be removed here or they would keep
	/// calling into a destroyed menu.
	/// </summary>
	void OnDestroy ()
	{
		EndTouch ();
	}

	public void InitPcChooseMenu ()
	{
		// Voice stays off during setup, so the refresh on reopen does not replay the selected pc's
		// voice.
		isAllowPlayPcVoice = false;

		if (!hasInitSign) {
			hasInitSign = true;

			canShowPcNums = GameDate.PcNums;
			showingPageNo = 1;

			if (pcListArr != null && pcListArr.Length >= 2) {
				moveEachPageDisX = pcListArr [1].transform.position.x - pcListArr [0].transform.position.x;
			} else {
				moveEachPageDisX = 768;
			}
			// Recorded before any scrolling; CheckCurrPageAfterDrag measures pc 0's drift from
			// this x.
			pcArr0PosXInFirstPage = pcArr [0].transform.position.x;

			InitPcArrs ();
			page1RightLimitX = pcListArr [0].transform.position.x;
			// Needs pcListArr to hold at least one entry and moveEachPageDisX to be set first.
			pageEndLeftLimitX = page1RightLimitX - (pcListArr.Length - 1) * moveEachPageDisX;

			SetCurrDotPos ();
			InitDrag ();
		} else {
			UpdateChoosePcPart ();
		}
		isAllowPlayPcVoice = true;

		// A popup left open when the menu was last closed is reset here, so input starts
		// unblocked.
		isShowingPcLockTipMenu = false;
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
		lessMoneyMenuObj.SetActive (false);
		closeBtnObj.GetComponent<tk2dButton> ().enabled = true;

		resetPosWaitTime = 0;
		// Attaches drag handlers only when there is more than one page of pcs.
		StartTouch ();

		CheckIsShowTutorial ();
	}

	private void SetCurrDotPos ()
	{
		int currDotArrIndex = showingPageNo - 1;
		currDotObj.transform.position = new Vector3 (dotArr [currDotArrIndex].transform.position.x, dotArr [currDotArrIndex].transform.position.y, currDotObj.transform.position.z);
	}

	private void CheckIsShowTutorial ()
	{
		if (!tutorialPfb.isShowingTutorial) {
			int next_level_index = GameDate.GetNextWaitToPassLevelIndex ();
			// Step one runs only on level index 9 when it is also the big level and neither
			// related tutorial has been finished.
			if (showTutorialState == 0 && next_level_index == GameDate.bigLevelIndex && next_level_index == 9 &&
				!tutorialData.GetHasFinishOneTutorialSign (tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial) &&
				!tutorialData.GetHasFinishOneTutorialSign (tutorialData.TutorialType.ToTapLuoBoBtnInPcChooseMenu)) {                //教程1
				showTutorialState = 1;
				// The close button is disabled so the player must tap the pc to move on.
				closeBtnObj.GetComponent<tk2dButton> ().enabled = false;
			
				tutorialObj = Instantiate (Resources.Load ("tutorialPfb")) as GameObject;
				tutorialObj.transform.parent = pcArr [2].transform.parent;
				// The +5000 x shift moves the third button clear of the list, and its changed
				// local z differs from pc 0's. UpdateChoosePcPart and the lock-tip handlers read
				// that z difference to tell that step one is still active.
				pcArr [2].transform.localPosition += new Vector3 (5000, 0, -2);
				// While shifted, the button hit-tests through the lock tip menu's anchor camera,
				// the same camera passed to the tutorial below.
				pcArr [2].GetComponent<tk2dButton> ().viewCamera = pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().anchorCamera;
				tutorialObj.transform.localPosition = new Vector3 (pcArr [2].transform.localPosition.x, pcArr [2].transform.localPosition.y, pcArr [2].transform.localPosition.z + 1);
				Vector3 handPos = new Vector3 (pcArr [1].transform.position.x + 5000, pcArr [2].transform.position.y - 320, 0);
				Vector3 touchPos = pcArr [2].transform.position + new Vector3 (0, -40, -5);
				Camera viewCam = pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().anchorCamera;
				tutorialObj.GetComponent<tutorialPfb> ().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent (this.UpdateFun);
				tutorialObj.GetComponent<tutorialPfb> ().InitOneTutorial (tutorialData.TutorialType.ToTapLuoBoBtnInPcChooseMenu, viewCam, handPos, touchPos);
			} else if (showTutorialState == 2 && next_level_index == GameDate.bigLevelIndex && next_level_index == 9 &&
				!tutorialData.GetHasFinishOneTutorialSign (tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial) &&
				!tutorialData.GetHasFinishOneTutorialSign (tutorialData.TutorialType.ToTapLuoBoBtnInPcChooseMenu) &&
				!tutorialData.GetHasFinishOneTutorialSign (tutorialData.TutorialType.ToTapSureBtnInPcChooseMenu)) {  //教程2
				showTutorialState = 3;
				closeBtnObj.GetComponent<tk2dButton> ().enabled = true;
			
				tutorialObj = Instantiate (Resources.Load ("tutorialPfb")) as GameObject;
				tutorialObj.transform.parent = closeBtnObj.transform.parent;
				// Raised 5 in front for step two; ClosePcChooseMenuBtnPress moves it back by +5.
				closeBtnObj.transform.localPosition += new Vector3 (0, 0, -5);
				tutorialObj.transform.localPosition = new Vector3 (closeBtnObj.transform.localPosition.x, closeBtnObj.transform.localPosition.y, closeBtnObj.transform.localPosition.z + 1);
				Vector3 handPos = Vector3.zero;
				Vector3 touchPos = closeBtnObj.transform.position + new Vector3 (0, 0, -2);
				Camera viewCam = pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().anchorCamera;
				tutorialObj.GetComponent<tutorialPfb> ().updateTotalGemEvent += new tutorialPfb.updateTotalGemHandleEvent (this.UpdateFun);
				tutorialObj.GetComponent<tutorialPfb> ().InitOneTutorial (tutorialData.TutorialType.ToTapSureBtnInPcChooseMenu, viewCam, handPos, touchPos);
			} else {
				// Any other case marks the tutorial as handled, so later opens of this instance
				// skip both steps.
				showTutorialState = 3;
			}
		}
	}

	private void UpdateFun ()
	{
	}

	/// <summary>
	/// Dropping tutorialObj stops the "tutorialObj != null &amp;&amp; showTutorialState == 3"
	/// checks elsewhere from matching.
	/// </summary>
	private void CloseTutorial ()
	{
		if (tutorialPfb.isShowingTutorial && tutorialObj != null) {
			tutorialObj.GetComponent<tutorialPfb> ().CloseTutorial ();
			tutorialObj = null;
		}
	}

	/// <summary>
	/// pc type is index + 1, so pcArr needs at least GameDate.PcNums entries. Events and animation
	/// objects are only set up for buttons whose hasInitSign is still false.
	/// </summary>
	private void InitPcArrs ()
	{
		pcBoneAniObjArr = new GameObject[GameDate.PcNums];
		for (int i = 0; i < GameDate.PcNums; i++) {
			int onePcType = i + 1;
			pcArr [i].SetActive (true);
			if (!pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().hasInitSign) {
				pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().chooseOnePcEvent += new pcBtnInPcChooseMenu.chooseOnePcHandleEvent (this.UpdateChoosePcPart);
				pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().chooseOnePcLockForAchiUnCompleteEvent += new pcBtnInPcChooseMenu.chooseOnePcLockForAchiUnCompleteHandleEvent (this.ShowLockPcTipMenuForUncompleteAchievement);
				pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().chooseOnePcLockForIapEvent += new pcBtnInPcChooseMenu.chooseOnePcLockForIapHandleEvent (this.ShowLockPcTipMenuForIap);
				pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().chooseOnePcLockForTutorialEvent += new pcBtnInPcChooseMenu.chooseOnePcLockForTutorialHandleEvent (this.ShowLockPcTipMenuForTutorial);
				pcBoneAniObjArr [i] = Instantiate (GameDate.GetPcSpineFromLoadSpinePfb (i)) as GameObject;
			}

			pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().InitPcBtn (onePcType, pcBoneAniObjArr [i]);
		}
	}

	/// <summary>
	/// Runs when a button reports a choice and on reopen. It reads the choice from GameDate, so the
	/// button must store it before raising the event.
	/// </summary>
	private void UpdateChoosePcPart ()
	{
		// Step one is active: any choice other than type 3 is ignored. Type 3 undoes the shift and
		// camera swap, closes the overlay and starts step two, then falls through to refresh the
		// highlight.
		if (tutorialPfb.isShowingTutorial && pcArr [2] != null && pcArr [2].transform.localPosition.z != pcArr [0].transform.localPosition.z) {
			Debug.Log ("Tap pc=" + GameDate.GetUsePcTypeInGame ());
			if (GameDate.GetUsePcTypeInGame () != 3) {
				return;
			}
			pcArr [2].transform.localPosition += new Vector3 (-5000, 0, 2);
			pcArr [2].GetComponent<tk2dButton> ().viewCamera = pcArr [0].GetComponent<tk2dButton> ().viewCamera;
			CloseTutorial ();

			showTutorialState = 2;
			CheckIsShowTutorial ();
		} else if (tutorialPfb.isShowingTutorial && tutorialObj != null && showTutorialState == 3) {
			//教程2
			GameDate.SetUsePcTypeInGame (3);
			return;
		}
		if (isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu) {
			return;
		}   
		int choosePcType = GameDate.GetUsePcTypeInGame ();		//挑选的pc类型
		if (isAllowPlayPcVoice) {
			// Delayed 0.1 s; PlayVoiceForOnePc reads the choice from GameDate when it fires, not
			// now.
			Invoke ("PlayVoiceForOnePc", 0.1f);		
		}
		// Marks a button chosen only when its thePcType equals the stored choice and unmarks every
		// other shown button.
		for (int i = 0; i < canShowPcNums; i++) {			//循环遍历按钮上的pc类型
			bool isTouch;
			if (pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().thePcType == choosePcType) { //所在循环的PC类型与挑选的PC相同
				isTouch = true;
			} else {
				isTouch = false;
			}

			pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().SetPcStateChooseOrNot (isTouch);		
		}
	}

	/// <summary>
	/// Raised by the lock tip menu after a purchase, so each shown button rechecks whether it is
	/// still locked.
	/// </summary>
	private void UpdatePcsStateAfterUnlockOneIapPc ()
	{
		for (int i=0; i<canShowPcNums; i++) {
			pcArr [i].GetComponent<pcBtnInPcChooseMenu> ().UpdatePcStateLockOrNot ();
		}
	}

	private void PlayVoiceForOnePc ()
	{
		// Types are 1-based, so type 3 plays pcVoiceArr[2].
		int choosePcTypeArrIndex = GameDate.GetUsePcTypeInGame () - 1;
		GameDate.PlaySound (audio, pcVoiceArr [choosePcTypeArrIndex]);
	}

	/// <summary>
	/// Uses the same tutorial and popup gates as UpdateChoosePcPart, then opens the lock tip for a
	/// pc locked behind a tutorial.
	/// </summary>
	private void ShowLockPcTipMenuForTutorial (int tapPcType)
	{
		if (tutorialPfb.isShowingTutorial && pcArr [2] != null && pcArr [2].transform.localPosition.z != pcArr [0].transform.localPosition.z) {
			if (GameDate.GetUsePcTypeInGame () != 3) {
				return;
			}
		} else if (tutorialPfb.isShowingTutorial && tutorialObj != null && showTutorialState == 3) {
			return;
		}
		if (isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu) {
			return;
		}
		isShowingPcLockTipMenu = true;
		// The close button stays disabled until a popup-closing handler below re-enables it.
		closeBtnObj.GetComponent<tk2dButton> ().enabled = !isShowingPcLockTipMenu;

		pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ShowPcLockForTutorialUnCompleteTipMenu (tapPcType);
		// hasInitSelf lives on the lock tip menu, so whichever of the three Show... handlers runs
		// first wires its events, and only once.
		if (!pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().hasInitSelf) {
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().hasInitSelf = true;

			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().InitIapControlPart ();
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().playWindowSoundEvent += new pcLockTipMenu.playWindowSoundHandleEvent (this.PlaySoundOfPopupChildMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().closePopupMenuEvent += new pcLockTipMenu.closePopupMenuHandleEvent (this.CloseLockPcTipMenu);

			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().UpdatePcStateAfterUnlockOnePcEvent += new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent (this.UpdatePcsStateAfterUnlockOneIapPc);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ShowLessMoneyMenuEvent += new pcLockTipMenu.ShowLessMoneyMenuHandleEvent (this.ShowLessMoneyMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent += new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent (this.CloseLockPcTipMenuButOpenOtherMenuDown);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent += new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent (this.CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
		}
	}

	/// <summary>
	/// Same gates and wiring as ShowLockPcTipMenuForTutorial, but opens the lock tip for an
	/// unfinished achievement.
	/// </summary>
	private void ShowLockPcTipMenuForUncompleteAchievement (int tapPcType)
	{
		if (tutorialPfb.isShowingTutorial && pcArr [2] != null && pcArr [2].transform.localPosition.z != pcArr [0].transform.localPosition.z) {
			if (GameDate.GetUsePcTypeInGame () != 3) {
				return;
			}
		} else if (tutorialPfb.isShowingTutorial && tutorialObj != null && showTutorialState == 3) {
			return;
		}
		if (isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu) {
			return;
		}
		isShowingPcLockTipMenu = true;
		closeBtnObj.GetComponent<tk2dButton> ().enabled = !isShowingPcLockTipMenu;

		pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ShowPcLockForAchiUnCompleteTipMenu (tapPcType);
		if (!pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().hasInitSelf) {
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().hasInitSelf = true;

			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().InitIapControlPart ();
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().playWindowSoundEvent += new pcLockTipMenu.playWindowSoundHandleEvent (this.PlaySoundOfPopupChildMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().closePopupMenuEvent += new pcLockTipMenu.closePopupMenuHandleEvent (this.CloseLockPcTipMenu);

			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().UpdatePcStateAfterUnlockOnePcEvent += new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent (this.UpdatePcsStateAfterUnlockOneIapPc);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ShowLessMoneyMenuEvent += new pcLockTipMenu.ShowLessMoneyMenuHandleEvent (this.ShowLessMoneyMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent += new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent (this.CloseLockPcTipMenuButOpenOtherMenuDown);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent += new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent (this.CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
		}
	}

	/// <summary>
	/// Shared finish for the low-money and purchase-success popups: unblocks input and the close
	/// button.
	/// </summary>
	private void CloseLessMoneyMenuOrBuyPcSuccessMenuDone ()
	{
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
		closeBtnObj.GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// The lock tip hands over to another popup, so input stays blocked under the second flag and
	/// the close button stays off.
	/// </summary>
	private void CloseLockPcTipMenuButOpenOtherMenuDown ()
	{
		isShowingPcLockTipMenu = false;
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = true;
		closeBtnObj.GetComponent<tk2dButton> ().enabled = false;
	}

	/// <summary>
	/// Full close of the lock tip: both flags are cleared before closePopupMenuEvent is raised.
	/// </summary>
	private void CloseLockPcTipMenu ()
	{
		isShowingPcLockTipMenu = false;
		isShowingLessMoneyMenuOrBuyPcSuccessMenu = false;
		closeBtnObj.GetComponent<tk2dButton> ().enabled = !isShowingPcLockTipMenu;

		closePopupMenuEvent ();
	}

	/// <summary>
	/// Same gates and wiring as the other Show... handlers, but opens the purchase variant of the
	/// lock tip.
	/// </summary>
	private void ShowLockPcTipMenuForIap (int tapPcType)
	{
		if (tutorialPfb.isShowingTutorial && pcArr [2] != null && pcArr [2].transform.localPosition.z != pcArr [0].transform.localPosition.z) {
			if (GameDate.GetUsePcTypeInGame () != 3) {
				return;
			}
		} else if (tutorialPfb.isShowingTutorial && tutorialObj != null && showTutorialState == 3) {
			return;
		}
		if (isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu) {
			return;
		}
		isShowingPcLockTipMenu = true;
		closeBtnObj.GetComponent<tk2dButton> ().enabled = !isShowingPcLockTipMenu;

		pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ShowPcLockForIapTipMenu (tapPcType);
		if (!pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().hasInitSelf) {
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().hasInitSelf = true;

			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().InitIapControlPart ();
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().playWindowSoundEvent += new pcLockTipMenu.playWindowSoundHandleEvent (this.PlaySoundOfPopupChildMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().closePopupMenuEvent += new pcLockTipMenu.closePopupMenuHandleEvent (this.CloseLockPcTipMenu);

			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().UpdatePcStateAfterUnlockOnePcEvent += new pcLockTipMenu.UpdatePcStateAfterUnlockOnePcHandleEvent (this.UpdatePcsStateAfterUnlockOneIapPc);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ShowLessMoneyMenuEvent += new pcLockTipMenu.ShowLessMoneyMenuHandleEvent (this.ShowLessMoneyMenu);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent += new pcLockTipMenu.ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent (this.CloseLockPcTipMenuButOpenOtherMenuDown);
			pcLockTipMenuObj.GetComponent<pcLockTipMenu> ().CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent += new pcLockTipMenu.CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent (this.CloseLessMoneyMenuOrBuyPcSuccessMenuDone);
		}
	}

	private void PlaySoundOfPopupChildMenu ()
	{
		playWindowSoundEvent ();
	}

	/// <summary>
	/// When step two is showing, the close button's -5 z shift is undone and the overlay closed.
	/// Gestures are detached before the listener closes the menu.
	/// </summary>
	private void ClosePcChooseMenuBtnPress ()
	{
		if (tutorialPfb.isShowingTutorial && tutorialObj != null && showTutorialState == 3) {
			closeBtnObj.transform.localPosition += new Vector3 (0, 0, 5);
			CloseTutorial ();
		}
		EndTouch ();

		closePcChooseMenuEvent ();
	}

	private void ShowLessMoneyMenu ()
	{
		lessMoneyMenuObj.SetActive (true);
	}

	/// <summary>
	/// Cancel raises closePopupMenuEvent, while OK below raises closePcChooseMenuToShopEvent
	/// instead.
	/// </summary>
	private void CancelBtnPressInLessMenu ()
	{
		closePopupMenuEvent ();
		CloseLessMoneyMenuOrBuyPcSuccessMenuDone ();
		lessMoneyMenuObj.SetActive (false);
	}

	private void OkBtnPressInLessMenu ()
	{
		CloseLessMoneyMenuOrBuyPcSuccessMenuDone ();
		lessMoneyMenuObj.SetActive (false);

		closePcChooseMenuToShopEvent ();
	}


	void InitDrag ()	//init拖拽
	{
		isAllowTapBtnInPcBtn = true;
	}

	//开始触控
	public void StartTouch ()
	{
		if (startTouch_num > endTouch_num)
			return;
		if (canShowPcNums <= maxPcNumEachPage) {
			return;
		}
		startTouch_num++;

		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}

	//结束触控
	public void EndTouch ()
	{
		if (endTouch_num >= startTouch_num)
			return;
		if (canShowPcNums <= maxPcNumEachPage) {
			return;
		}
		endTouch_num++;

		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}

	/// <summary>
	/// Records the press point in world space and its time, which IsTouchBtnsRect uses to tell a
	/// tap from a swipe.
	/// </summary>
	void OnDraggingStart (DragInfo dragInfo)//开始拖拽
	{
		if (endTouch_num >= startTouch_num || isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu || tutorialPfb.isShowingTutorial)
			return;
		isAllowTapBtnInPcBtn = false;

		isLastDragingToLeft = false;

		hitPoint = theCamera.ScreenToWorldPoint (dragInfo.pos);
		touchDownPos = hitPoint;
		touchDownTime = Time.time;
		resetPosWaitTime = 0;
	}

	/// <summary>
	/// Moves the list by the x change since the previous event and remembers its sign, for a
	/// release that brings no further x change.
	/// </summary>
	void OnDragging (DragInfo dragInfo)//拖拽之中
	{
		if (endTouch_num >= startTouch_num || isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu || tutorialPfb.isShowingTutorial)
			return;
		Vector3 dragPosition = theCamera.ScreenToWorldPoint (dragInfo.pos);
		if (dragPosition.x < hitPoint.x) {
			illsMoveDirX (dragPosition.x - hitPoint.x);

			isLastDragingToLeft = true;
		} else if (dragPosition.x > hitPoint.x) {
			illsMoveDirX (dragPosition.x - hitPoint.x);

			isLastDragingToLeft = false;
		}
		hitPoint = dragPosition;
	}

	/// <summary>
	/// Direction 1 snaps to the next page (list moved left), 2 to the previous. A release that
	/// IsTouchBtnsRect counts as a tap returns early, so no snap or page check runs.
	/// </summary>
	void OnDraggingEnd (DragInfo dragInfo)//拖拽结束
	{
		if (isShowingPcLockTipMenu || isShowingLessMoneyMenuOrBuyPcSuccessMenu || tutorialPfb.isShowingTutorial)
			return;
		Vector3 dragPosition = theCamera.ScreenToWorldPoint (dragInfo.pos);
		if (dragPosition.x < hitPoint.x) {		  //往左拖拽
			if (IsTouchBtnsRect (dragPosition)) {
				return;
			}
			GetiTweenMove (1);
		} else if (dragPosition.x > hitPoint.x) {	//往右拖拽
			if (IsTouchBtnsRect (dragPosition)) {
				return;
			}
			GetiTweenMove (2);
		} else if (isLastDragingToLeft) {		  //往左拖拽
			if (IsTouchBtnsRect (dragPosition)) {
				return;
			}
			GetiTweenMove (1);
		} else {
			if (IsTouchBtnsRect (dragPosition)) {
				return;
			}
			GetiTweenMove (2);
		}
		isAllowTapBtnInPcBtn = true;
		// The page check waits for the snap tweens: 0 s if none started, 0.6 s when both did.
		Invoke ("CheckAndShowLeftRightArrow", resetPosWaitTime);
	}

	/// <summary>
	/// The move is skipped when it would take the list more than 20 units past either end.
	/// </summary>
	void illsMoveDirX (float dragDisX)
	{		 //在范围内拖拽
		if (IsOutOfDragRange (dragDisX))
			return;
		theMoveTrans.position = new Vector3 (theMoveTrans.position.x + dragDisX, theMoveTrans.position.y, theMoveTrans.position.z);
	}

	/// <summary>
	/// Returns false without tweening when the target is out of range, which also stops
	/// GetiTweenMove's second tween.
	/// </summary>
	bool illiTweenMove (float moveDisX)
	{	   //拖拽动画效果
		if (IsOutOfDragRange (moveDisX))
			return false;

		resetPosWaitTime += 0.3f;
		iTween.MoveBy (theMoveTrans.gameObject, iTween.Hash ("x", moveDisX, "easetype", "easeOutQuad", "time", 0.3f));
		return true;
	}

	void GetiTweenMove (int moveDir)
	{	  //动画移动
		if (IsOutOfDragRange (moveDir))
			return;

		//得到动画要移动的距离
		float need_dragDisX = 0;
		float need_finalPosX = 0;
		if (moveDir == 1) {
			float next_show_page_posX = page1RightLimitX - showingPageNo * moveEachPageDisX;
			need_dragDisX = next_show_page_posX - theMoveTrans.position.x;
			need_finalPosX = next_show_page_posX;
		} else {
			float last_show_page_posX = page1RightLimitX - (showingPageNo - 2) * moveEachPageDisX;
			need_dragDisX = last_show_page_posX - theMoveTrans.position.x;
			need_finalPosX = last_show_page_posX;
		}

		if (illiTweenMove (need_dragDisX)) {
			resetPosWaitTime += 0.3f;

			// Ends on the exact page x in 0.3 s; the extra wait time covers this second tween.
			iTween.MoveTo (theMoveTrans.gameObject, iTween.Hash ("x", need_finalPosX, "easetype", "linear", "time", 0.3f));
		}
	}

	/// <summary>
	/// Allows 20 units of overshoot beyond the first and last page.
	/// </summary>
	bool IsOutOfDragRange (float moveDisX)//拖拽的范围
	{
		if (theMoveTrans.position.x + moveDisX > page1RightLimitX + 20 || theMoveTrans.position.x + moveDisX < pageEndLeftLimitX - 20)
			return true;

		return false;
	}

	/// <summary>
	/// Checks the point against a fixed 164 by 165 box centred on each shown button. A hit counts
	/// as a tap only within 0.6 s of the press and within 20 units of it on both axes. Example:
	/// press at (100, 50), release at (110, 60) after 0.4 s inside a box returns true. A hit
	/// outside those limits clears the tap flag.
	/// </summary>
	bool IsTouchBtnsRect (Vector3 currPnt)
	{
		bool res_isPressOnePcBtn = false;
		for (int i = 0; i < canShowPcNums; i++) {
			float btn_width = 164;
			float btn_height = 165;

			float btn_sprite_left_localX = pcArr [i].transform.position.x - btn_width * 0.5f;
			float btn_sprite_top_localY = pcArr [i].transform.position.y + btn_height * 0.5f;
			if (currPnt.x >= btn_sprite_left_localX && currPnt.x <= btn_sprite_left_localX + btn_width && currPnt.y >= btn_sprite_top_localY - btn_height && currPnt.y <= btn_sprite_top_localY) {
				if (((Time.time - touchDownTime) <= 0.6f) && (Mathf.Abs (currPnt.x - touchDownPos.x) <= 20) && (Mathf.Abs (currPnt.y - touchDownPos.y) <= 20)) {
					res_isPressOnePcBtn = true;
					isAllowTapBtnInPcBtn = true;
					break;
				} else {
					isAllowTapBtnInPcBtn = false;
				}
			}
		}
		return res_isPressOnePcBtn;
	}

	/// <summary>
	/// Checks the and show left right arrow.左右移动
	/// </summary>
	private void CheckAndShowLeftRightArrow ()
	{
		// Runs after the snap delay, so the page is read from where the tweens left pc 0.
		CheckCurrPageAfterDrag ();
		if (showingPageNo == 1) {
			SetCurrDotPos ();
		} else {
			SetCurrDotPos ();
		}
		ResetPcListPos ();
	}

	private void CheckCurrPageAfterDrag ()	//移动后检查page
	{
		// Example: width 768 gives a 307.2 margin; pc 0 anywhere to the right of its page-1 x
		// minus 307.2 counts as page 1.
		if (pcArr [0].transform.position.x >= pcArr0PosXInFirstPage - moveEachPageDisX * 0.4f) { //拖拽右边到第一页时，可以不用到头，拖拽40%即可
			showingPageNo = 1;
		} else {
			float dis = Mathf.Abs (page1RightLimitX - pcArr [0].transform.position.x);
			// Both values are cast to int, so the division truncates: dis 1600 with width 768
			// gives 2, so page 3.
			showingPageNo = ((int)dis / (int)moveEachPageDisX) + 1;
		}
	}

	private void ResetPcListPos ()	 //重置pc listPos
	{
		// Example: page 3, width 768, page 1 at x 0 puts the list at -1536, removing any overshoot
		// left by the drag or tweens.
		float stopMovePosX = page1RightLimitX - (showingPageNo - 1) * moveEachPageDisX;
		theMoveTrans.position = new Vector3 (stopMovePosX, theMoveTrans.position.y, theMoveTrans.position.z);
	}
}
