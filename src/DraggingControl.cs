/*
 * Turns drag gestures into scrolling of an object positioned by a tk2dCameraAnchor, kept within
 * set limits. Vertical drags end in an eased fling after release, and horizontal drags move in
 * direct steps. InitDraggingControl stores the mode, limits and camera, and StartTouch/EndTouch
 * attach and detach the three IT_Gesture handlers. During a drag, each event shifts the anchor's
 * pixel offset by the world-space delta since the previous event. On a vertical release, the
 * drag's duration picks a fling distance and time, iTween moves the transform, and MoveYEnd folds
 * the moved distance back into the anchor offset and saves it. The static drag state and tap flag
 * are shared by all instances; they are cleared while dragging and set again when the movement
 * settles.
 */
using UnityEngine;

public class DraggingControl : MonoBehaviour {
	public Transform theMoveTrans;
	public Transform oreArrowControlTrans;
	/// <summary>
	/// Rows of four values for each button area: left x, top y, width, height, in world units, with
	/// the area spanning downward from top y; a short release inside one counts as a tap instead of
	/// a drag.
	/// </summary>
	public float[,] avoidBtnsRectArr;
	/// <summary>
	/// 1 while a drag is under way, 0 after release or before any drag.
	/// </summary>
	public int dragState;

	private float lmtLeftX;
	private float lmtRightX;
	private float lmtTopY;
	private float lmtBottomY;
	private bool isMoveWithY;

	public Camera theCamera;
	private Vector3 hitPoint;
	private Vector3 touchDownPos;
	
	/// <summary>
	/// Fling distance handed to the tween; MoveYEnd reuses it for the distance actually moved.
	/// </summary>
	private float tweenMoveDisY;
	/// <summary>
	/// Transform y when the fling tween starts, so MoveYEnd can measure how far iTween moved it.
	/// </summary>
	private float lastMoveTransPosY;
	private float touchDownTime;
	

	/// <summary>
	/// Counts of StartTouch and EndTouch calls that took effect; handlers are attached exactly when
	/// startTouch_num exceeds endTouch_num, and the drag handlers check the same condition.
	/// </summary>
	private int startTouch_num;
	private int endTouch_num;
	// NormalState is mainMenu's name for WaitToStartDrag, the resting state in which taps are allowed.
	public enum DragStateType { WaitToStartDrag, Dragging, DraggingEnd, NormalState = WaitToStartDrag }
	public static DragStateType theDragStateType = DragStateType.WaitToStartDrag;

	private bool isLastDraggingToTop;
	private float dragStartTime;
	private float dragEndTime;

	/// <summary>
	/// Seconds from drag start to release; shorter drags give longer, farther flings.
	/// </summary>
	private float dragOffsetTime;

	public static bool isAllowTapBtnInBigLvScene = true;

	/// <summary>
	/// Must run before drags are handled: it resets the drag state, enables taps and stores the
	/// limits, which otherwise stay 0. If no camera was assigned, it takes the one from the
	/// tk2dCamera component on the object named tk2dCamera.
	/// </summary>
	public void InitDraggingControl(bool isTopToDownMove, float theLimitTopY, float theLimitBottonY, float theLimitLeftX, float theLimitRightX) {
		dragState = 0;
		theDragStateType = DragStateType.WaitToStartDrag;
		isAllowTapBtnInBigLvScene = true;

		isMoveWithY = isTopToDownMove;
		lmtLeftX = theLimitLeftX;
		lmtRightX = theLimitRightX;
		lmtTopY = theLimitTopY;
		lmtBottomY = theLimitBottonY;
		if(theCamera == null) {
			theCamera = GameObject.Find("tk2dCamera").transform.GetComponent<tk2dCamera>().camera;
		}
	}
	
	/// <summary>
	/// Detaches the gesture handlers so the static events keep no handler of this object.
	/// </summary>
	void OnDestroy() { EndTouch(); }
	public void StartTouch() {
		// Returns when handlers are already attached, so repeated calls never subscribe twice.
		if(startTouch_num > endTouch_num) return;
		startTouch_num++;
		
		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}
	
	public void EndTouch() {
		// Returns unless a StartTouch is outstanding, so each removal pairs with one earlier
		// subscription.
		if(endTouch_num >= startTouch_num) return;
		endTouch_num++;
		
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}

	/// <summary>
	/// Drags are ignored outside the Normal state of the BigLv scene and while a tutorial, the
	/// player flag move, the random machine, the quit dialog or the game-ready scene is active.
	/// </summary>
	private void OnDraggingStart(DragInfo dragInfo) {
		if(!IsCurrSceneStateAllowDrag() || theCamera == null || tutorialPfb.isShowingTutorial 
		   || mainMenu.isPlayerFlagMoving || machinePfb.isShowingRandomYfMachine || mainMenu.Instance.QuitApp.activeSelf || gameReadyScene.Instance.IsGameReadySceneShowing()) return;
		if(endTouch_num >= startTouch_num) return;
		// Stopping all tweens and then calling MoveYEnd commits a fling interrupted by this new
		// drag into the anchor offset; when no fling was pending the state is WaitToStartDrag and
		// MoveYEnd only re-allows taps.
		iTween.Stop();
		MoveYEnd();
		dragEndTime = dragStartTime;
		dragStartTime = Time.time;
		theDragStateType = DragStateType.Dragging;
		dragState = 1;
		isAllowTapBtnInBigLvScene = false;
		// hitPoint then follows the finger event by event, while touchDownPos and touchDownTime
		// stay fixed for the tap test in IsTouchBtnsRect.
		hitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
		touchDownPos = hitPoint;
		touchDownTime = Time.time;
	}

	private void OnDragging(DragInfo dragInfo) {
		if(!IsCurrSceneStateAllowDrag() || theCamera == null || tutorialPfb.isShowingTutorial || theDragStateType != DragStateType.Dragging 
		   || mainMenu.isPlayerFlagMoving || machinePfb.isShowingRandomYfMachine || mainMenu.Instance.QuitApp.activeSelf || gameReadyScene.Instance.IsGameReadySceneShowing()) return;
		if(endTouch_num >= startTouch_num) return;
		dragState = 1;
		Vector3 currHitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
		// Each event moves the object by the world delta since the previous event, e.g. finger y
		// going from 300 to 290 moves it by -10, and records the last vertical direction for the
		// release fling.
		if(isMoveWithY) {
			if(currHitPoint.y < hitPoint.y) {//向下滑
				illsMoveDirY(currHitPoint.y - hitPoint.y);
				isLastDraggingToTop = false;
				hitPoint = currHitPoint;
			}
			else if(currHitPoint.y > hitPoint.y) {//向上滑
				illsMoveDirY(currHitPoint.y - hitPoint.y);
				isLastDraggingToTop = true;
				hitPoint = currHitPoint;
			}
			else {
				hitPoint = currHitPoint;
			}
		}
		else {
			if(currHitPoint.x < hitPoint.x) {//向左滑
				illsMoveDirX(currHitPoint.x - hitPoint.x);
				hitPoint = currHitPoint;
			}
			else if(currHitPoint.x > hitPoint.x) {//向右滑
				illsMoveDirX(currHitPoint.x - hitPoint.x);
				hitPoint = currHitPoint;
			}
			else {
				hitPoint = currHitPoint;
			}
		}
	}

	private void OnDraggingEnd(DragInfo dragInfo) {
		// Cleared before the guard, so dragState is 0 even when the release is ignored.
		dragState = 0;
		if(!IsCurrSceneStateAllowDrag() || theCamera == null || tutorialPfb.isShowingTutorial || theDragStateType != DragStateType.Dragging 
		   || mainMenu.isPlayerFlagMoving || machinePfb.isShowingRandomYfMachine || mainMenu.Instance.QuitApp.activeSelf || gameReadyScene.Instance.IsGameReadySceneShowing()) return;

		dragEndTime = Time.time;
		dragOffsetTime = dragEndTime - dragStartTime;
		Vector3 currHitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
		if(isMoveWithY) {
			theDragStateType = DragStateType.DraggingEnd;
			// Because the branch tests also use the last drag direction, the direction of the
			// final drag movement sets the fling's sign even if the release point did not move.
			if(currHitPoint.y < hitPoint.y || !isLastDraggingToTop) {//向下滑
				// A short, nearly stationary touch ending on a button area is treated as a tap: no
				// fling starts and taps are re-enabled.
				if(IsTouchBtnsRect(currHitPoint)) {
					theDragStateType = DragStateType.WaitToStartDrag;
					isAllowTapBtnInBigLvScene = true;
					return;
				}

				// The seed is -1 when the last move was downward, else the negative release delta;
				// GetUsefulTweenDisY uses only its sign and whether it already crosses a limit.
				tweenMoveDisY = !isLastDraggingToTop ? -1 : currHitPoint.y - hitPoint.y;
				hitPoint = currHitPoint;
				tweenMoveDisY = GetUsefulTweenDisY(tweenMoveDisY);
				
				lastMoveTransPosY = theMoveTrans.position.y;
				TweenMoveY(tweenMoveDisY);
			}
			else if(currHitPoint.y > hitPoint.y || isLastDraggingToTop) {//向上滑
				if(IsTouchBtnsRect(currHitPoint)) {
					theDragStateType = DragStateType.WaitToStartDrag;
					isAllowTapBtnInBigLvScene = true;
					return;
				}
				
				// Mirror of the downward case, with a positive seed.
				tweenMoveDisY = isLastDraggingToTop ? 1 : currHitPoint.y - hitPoint.y;
				hitPoint = currHitPoint;
				tweenMoveDisY = GetUsefulTweenDisY(tweenMoveDisY);
				
				lastMoveTransPosY = theMoveTrans.position.y;
				TweenMoveY(tweenMoveDisY);
			}
			else {
				theDragStateType = DragStateType.WaitToStartDrag;
				isAllowTapBtnInBigLvScene = true;
			}
		}
		else {
			// Horizontal mode has no fling: the state resets at once and the release delta is
			// applied directly.
			theDragStateType = DragStateType.WaitToStartDrag;
			if(currHitPoint.x < hitPoint.x) {//向左滑
				if(IsTouchBtnsRect(currHitPoint)) { isAllowTapBtnInBigLvScene = true; return; }
				illsMoveDirX(currHitPoint.x - hitPoint.x);
			}
			else if(currHitPoint.x > hitPoint.x) {
				if(IsTouchBtnsRect(currHitPoint)) { isAllowTapBtnInBigLvScene = true; return; }
				illsMoveDirX(currHitPoint.x - hitPoint.x);
			}
		}
		// Re-enables taps once release handling is done, even while a vertical fling is still
		// tweening.
		isAllowTapBtnInBigLvScene = true;
	}

	/// <summary>
	/// True only in the BigLv scene when its show state is Normal.
	/// </summary>
	private bool IsCurrSceneStateAllowDrag() {
		GameDate.SceneName allTotalSceneName = GameDate.GetCurrentSceneIndex();
		GameDate.BigLvShowState currBigLvShowState = GameDate.GetCurrBigLvShowState();
		if(allTotalSceneName != GameDate.SceneName.BigLv || currBigLvShowState != GameDate.BigLvShowState.Normal) return false;
		return true;
	}

	private void TweenMoveY(float disY) {
		// The anchor is switched off while iTween moves the transform; MoveYEnd turns it back on
		// after adding the moved distance to its offset.
		if(theMoveTrans.GetComponent<tk2dCameraAnchor>().enabled) theMoveTrans.GetComponent<tk2dCameraAnchor>().enabled = false;
		// Later tests overwrite earlier ones, so the tightest matching band wins: a 0.18 s drag
		// passes <0.4, <0.25 and <0.2 and tweens for 0.95–1.05 s, while 0.4 s or more gives 0.01
		// s.
		float tweenTime = 1;
		if(dragOffsetTime >= 0.4f) {
			tweenTime = 0.01f;
		}
		if(dragOffsetTime < 0.4f) {
			tweenTime = Random.Range(0.4f, 0.5f);
		}
		if(dragOffsetTime < 0.25f) {
			tweenTime = Random.Range(0.7f, 0.8f);
		}
		if(dragOffsetTime < 0.2f) {
			tweenTime = Random.Range(0.95f, 1.05f);
		}
		if(dragOffsetTime < 0.15f) {
			tweenTime = Random.Range(1.2f, 1.3f);
		}
		if(dragOffsetTime < 0.1f) {
			tweenTime = Random.Range(1.45f, 1.6f);
		}
		// MoveBy shifts y relatively with cubic ease-out and calls MoveYEnd on this object when it
		// completes.
		iTween.MoveBy(theMoveTrans.gameObject, iTween.Hash("y", disY, "easetype", "easeOutCubic", "time", tweenTime,
		                                                   "oncomplete", "MoveYEnd", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Turns the seed's sign into a fling distance. If the seed itself would cross a limit, the
	/// move stops 10 units short of that limit; otherwise the distance comes from the drag-duration
	/// band and is clamped the same way.
	/// </summary>
	private float GetUsefulTweenDisY(float moveDisHeight) {
		float willMoveDisHeight = moveDisHeight;
		if(theMoveTrans.position.y + moveDisHeight > lmtTopY) {
			willMoveDisHeight = lmtTopY - theMoveTrans.position.y - 10;
		}
		else if(theMoveTrans.position.y + moveDisHeight < lmtBottomY) {
			willMoveDisHeight = -1 * (Mathf.Abs(lmtBottomY - theMoveTrans.position.y) - 10);
		}
		else {
			float free_value = 2 * Mathf.Abs(touchDownPos.y - hitPoint.y);
			if(moveDisHeight > 0) {
				willMoveDisHeight = free_value;
				// Bands overwrite in turn: 0.12 s lands in 1000–1300, 0.05 s in 1800–2200, and 0.4
				// s or more gives 0.
				if(dragOffsetTime >= 0.4f) {
					willMoveDisHeight = 0;
				}
				if(dragOffsetTime < 0.4f) {
					willMoveDisHeight = Random.Range(20f, 50f);
				}
				if(dragOffsetTime < 0.25f) {
					willMoveDisHeight = Random.Range(100f, 150f);
				}
				if(dragOffsetTime < 0.2f) {
					willMoveDisHeight = Random.Range(300f, 400f);
				}
				if(dragOffsetTime < 0.15f) {
					willMoveDisHeight = Random.Range(1000f, 1300f);
				}
				if(dragOffsetTime < 0.1f) {
					willMoveDisHeight = Random.Range(1800f, 2200f);
				}
			}
			else {
				willMoveDisHeight = -free_value;
				if(dragOffsetTime >= 0.4f) {
					willMoveDisHeight = 0;
				}
				if(dragOffsetTime < 0.4f) {
					willMoveDisHeight = -Random.Range(20f, 50f);
				}
				if(dragOffsetTime < 0.25f) {
					willMoveDisHeight = -Random.Range(100f, 150f);
				}
				if(dragOffsetTime < 0.2f) {
					willMoveDisHeight = -Random.Range(300f, 400f);
				}
				if(dragOffsetTime < 0.15f) {
					willMoveDisHeight = -Random.Range(1000f, 1300f);
				}
				if(dragOffsetTime < 0.1f) {
					willMoveDisHeight = -Random.Range(1800f, 2200f);
				}
			}
			// Example: at y 500 with a top limit of 1000, a 1200 fling becomes 1000 - 500 - 10 =
			// 490.
			if(theMoveTrans.position.y + willMoveDisHeight > lmtTopY) {
				willMoveDisHeight = lmtTopY - theMoveTrans.position.y - 10;
			}
			else if(theMoveTrans.position.y + willMoveDisHeight < lmtBottomY) {
				willMoveDisHeight = -1 * (Mathf.Abs(lmtBottomY - theMoveTrans.position.y) - 10);
			}
		}
		return willMoveDisHeight;
	}

	/// <summary>
	/// Commits a finished or interrupted fling; in WaitToStartDrag no fling is pending, so it only
	/// re-allows taps.
	/// </summary>
	private void MoveYEnd() {
		if(theDragStateType == DragStateType.WaitToStartDrag) {
			isAllowTapBtnInBigLvScene = true;
			return;
		}
		// Distance iTween moved since TweenMoveY started, added to the anchor offset before the
		// anchor is re-enabled.
		tweenMoveDisY = theMoveTrans.position.y - lastMoveTransPosY;
		theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels += new Vector2(0, tweenMoveDisY);
		if(!theMoveTrans.GetComponent<tk2dCameraAnchor>().enabled) theMoveTrans.GetComponent<tk2dCameraAnchor>().enabled = true;
		// If the object ended beyond a limit, the offset is pinned to a fixed value for that end.
		if(theMoveTrans.position.y > lmtTopY) {
			theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels = new Vector2(0, 13180);
		}
		else if(theMoveTrans.position.y < lmtBottomY) {
			theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels = new Vector2(0, 0);
		}
		// The offset y is saved through GameDate, and the state returns to WaitToStartDrag before
		// the ore arrows are refreshed.
		GameDate.SetBigLvSceneObjLastAnchorOffsetY(theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels.y);
		theDragStateType = DragStateType.WaitToStartDrag;
		isAllowTapBtnInBigLvScene = true;
		oreArrowControlTrans.GetComponent<oreArrowControl>().CheckAndShowUpDownArrowForOre();
	}
	
	
	/// <summary>
	/// illss the move dir x.
	/// </summary>
	/// <param name="moveDisX">Move dis x.</param>
	private void illsMoveDirX(float moveDisX) {
		// Horizontal steps are dropped if they would pass a limit by more than 20 units; unlike
		// vertical steps, the offset is not saved.
		if(theMoveTrans.position.x + moveDisX > lmtRightX + 20 || theMoveTrans.position.x + moveDisX < lmtLeftX - 20) { return; }
		theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels += new Vector2(moveDisX, 0);
	}

	/// <summary>
	/// illss the move dir y.
	/// </summary>
	/// <param name="moveDisY">Move dis y.</param>
	private void illsMoveDirY(float moveDisY) {
		// Vertical steps are dropped, not clamped, when they would pass a limit, so the object
		// stays at its last in-range position; each accepted step is saved through GameDate.
		if(theMoveTrans.position.y + moveDisY > lmtTopY || theMoveTrans.position.y + moveDisY < lmtBottomY) { return; }
		theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels += new Vector2(0, moveDisY);
		if(!theMoveTrans.GetComponent<tk2dCameraAnchor>().enabled) theMoveTrans.GetComponent<tk2dCameraAnchor>().enabled = true;
		GameDate.SetBigLvSceneObjLastAnchorOffsetY(theMoveTrans.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels.y);
	}

	private bool IsTouchBtnsRect(Vector3 currPnt) {
		bool isTouchBtnsRect = false;
		// Length counts all elements of the 2D array, so dividing by 4 gives the number of rows.
		int lenNum = avoidBtnsRectArr.Length / 4;
		for(int i = 0; i < lenNum; i++) {
			float btnLeftX = avoidBtnsRectArr[i, 0];
			float btnTopY = avoidBtnsRectArr[i, 1];
			float btnWdith = avoidBtnsRectArr[i, 2];
			float btnHeight = avoidBtnsRectArr[i, 3];
			// Example: row (100, 500, 80, 40) covers x 100–180 and y 460–500.
			if(currPnt.x >= btnLeftX && currPnt.x <= btnLeftX + btnWdith && currPnt.y >= btnTopY - btnHeight && currPnt.y <= btnTopY) {
				// Counts as a tap only within 0.6 s of touch-down and within 20 units of the
				// touch-down point on both axes; a longer or moving touch over a button clears the
				// tap flag instead.
				if(Time.time - touchDownTime <= 0.6f && Mathf.Abs(currPnt.x - touchDownPos.x) <= 20f
				   && Mathf.Abs(currPnt.y - touchDownPos.y) <= 20f) {
					isTouchBtnsRect = true;
					break;
				}
				else isAllowTapBtnInBigLvScene = false;
			}
		}
		return isTouchBtnsRect;
	}
}
