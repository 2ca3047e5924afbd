/*
 * Sets up one level-select button. It anchors the button to the given camera and decides from the
 * next level waiting to be passed whether this level is unlocked. From that state it then picks
 * the button sprite, lock icon, unlock animation, digit sprites and whether the button is enabled.
 * InitOneBtn must run first, because it caches the transform and the lock flags that every other
 * method reads. A press on an unlocked button raises tapOneLevelBtnEvent with the level number.
 */
using UnityEngine;

public class btnPfb : MonoBehaviour {
	
	public GameObject lockIcoObj;
	public GameObject unlockBoneAniObj;	// boneAni_btnPfb
	public GameObject[] lvNosArr;
	
	public delegate void tapOneSelectBtnHandleEvent (int oneSelectIndex);
	/// <summary>
	/// Raised by btnPress with the level number. A handler must be attached before an unlocked
	/// button is pressed, because the event is invoked without a null check.
	/// </summary>
	public event tapOneSelectBtnHandleEvent tapOneLevelBtnEvent;
	
	
	bool isShowStarSign;
	bool isLockSign;
	
	Transform myTrans;
	
	
	int theLvNo;

	
	
	public void InitOneBtn (Camera theCamera, int lvIndex) {
		
		myTrans = this.transform;
		myTrans.GetComponent<tk2dCameraAnchor>().AnchorCamera = theCamera;
		myTrans.GetComponent<tk2dButton>().viewCamera = theCamera;	// 修复tk2dObj按钮在特大屏幕上点击无效的bug
		
		myTrans.name = "lvBtn"+lvIndex;
		
		int maxPassedLvIndex = GameDate.GetNextWaitToPassLevelIndex();
		// Levels up to and including the next one waiting to be passed are unlocked. For example,
		// with a next index of 5, levels up to 5 are open and level 6 is locked.
		isShowStarSign = lvIndex <= maxPassedLvIndex ? true : false;
		isLockSign = !isShowStarSign;
		
		theLvNo = lvIndex;
		
		InitSpt();
		InitLockObj();
		InitLvNoLabel();
		InitBtnEnableState();

	}
	
	
	
	void InitSpt () {
		GameBigLvStateEnum stateSign = GameDate.GetOneBigLvStateSign(theLvNo);
		string sptName = "icon_xg04";
		
		// Normal (MODE_1) levels use the first sprite set and every other level type uses the
		// second. A state outside the four checked keeps the default normal sprite.
		bool isNormalBtn = (int)(LevelTypeMap.CreateLevelType(theLvNo)) == (int)(LevelTypeMap.LevelType.MODE_1) ? true : false;
		if ((int)stateSign == (int)(GameBigLvStateEnum.NONE)) {
			sptName = isNormalBtn ? "icon_xg04" : "icon_xg08";
		} else if (stateSign == GameBigLvStateEnum.GOLD) {
			sptName = isNormalBtn ? "icon_xg01" : "icon_xg05";
		} else if (stateSign == GameBigLvStateEnum.SILVER) {
			sptName = isNormalBtn ? "icon_xg02" : "icon_xg06";
		} else if (stateSign == GameBigLvStateEnum.COPPER) {
			sptName = isNormalBtn ? "icon_xg03" : "icon_xg07";
		}
		
		myTrans.GetComponent<tk2dSprite>().spriteId = myTrans.GetComponent<tk2dSprite>().GetSpriteIdByName(sptName);
		
	}

	
	void InitLockObj () {
		if (lockIcoObj != null) {
			lockIcoObj.SetActive(isLockSign);		
		}
		
		if (unlockBoneAniObj != null) {
			// Locked buttons hide the unlock animation. Among unlocked buttons it plays only on
			// the level that is next to pass.
			if (isLockSign) {
				unlockBoneAniObj.SetActive(!isLockSign);
			} else if (theLvNo == GameDate.GetNextWaitToPassLevelIndex()) {
				unlockBoneAniObj.SetActive(true);
			} else {
				unlockBoneAniObj.SetActive(false);
			}
		}
		
	}
	
	
	void InitLvNoLabel () {
		
		if (lvNosArr != null) {
			// The digit sprite names share a prefix. The last character of the first digit's
			// current sprite name is dropped here, and each digit value is appended to the prefix
			// later.
			string headNameSpt = lvNosArr[0].transform.GetComponent<tk2dSprite>().CurrentSprite.name;
			headNameSpt = headNameSpt.Substring(0, headNameSpt.Length - 1);
			
			int theBase = 1;
			int theZeroNumsInJugeMode_2 = 0;
			// Slot 0 holds the ones digit, slot 1 the tens and slot 2 the hundreds. For level 123,
			// slot 0 gets 3, slot 1 gets (123/10)%10 = 2 and slot 2 gets 123/100 = 1.
			for (int i = 0; i < lvNosArr.Length; i ++) {
				
				// Locked buttons hide every digit.
				if (isLockSign || !isShowStarSign) {
					lvNosArr[i].SetActive(false);
				} else {
					int oneBit;
					if (theLvNo > 99) {
						if (i < 2) {
							oneBit = (theLvNo / theBase) % 10;
						} else {
							oneBit = theLvNo/theBase;
						}
						theBase *= 10;
					} else {
						// Levels up to 99 fill only two slots. For level 47, slot 0 gets 7 and
						// slot 1 gets 47/10 = 4.
						if (i == 2) break;
						
						if (i == 0) {
							oneBit = theLvNo % 10;
						} else {
							oneBit = theLvNo/theBase;
						}
						theBase *= 10;
					}
					
					
					lvNosArr[i].SetActive(isShowStarSign);
					
					// 关卡数字为个位且前位数字为0时，隐藏数字
					if (oneBit == 0 && i >= theLvNo.ToString().Length) {		//juge mode2,
						lvNosArr[i].SetActive(false);
						theZeroNumsInJugeMode_2 ++;
					} else {
						lvNosArr[i].SetActive(true);
						string theSptName = headNameSpt + oneBit;
						lvNosArr[i].transform.GetComponent<tk2dSprite>().spriteId = lvNosArr[i].transform.GetComponent<tk2dSprite>().GetSpriteIdByName(theSptName);
					}
				}
			}
			
			if (theLvNo < 10) {
				// Single-digit levels move the ones digit 12 units left because the tens slot is
				// hidden. The offset is added to the current position rather than set.
				lvNosArr[0].transform.localPosition += new Vector3(-12f, 0f, 0f);
			}
		}
	}
	
	
	
	void InitBtnEnableState () {
		// Locked buttons have their tk2dButton disabled, so they do not react to taps.
		myTrans.GetComponent<tk2dButton>().enabled = isLockSign ? false : true;
	}
	
	
	
	/// <summary>
	/// Returns early for locked buttons even though their tk2dButton is already disabled.
	/// </summary>
	void btnPress () {
		if (isLockSign) {
			return;
		}
		tapOneLevelBtnEvent(theLvNo);
	}
	
	
}
