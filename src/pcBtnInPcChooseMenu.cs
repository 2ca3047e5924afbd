using UnityEngine;

/// <summary>
/// One hero button in the game-ready hero choice (pcChooseMenuInGameReady). An unlocked hero shows
/// its animation and level and is chosen for the next game when tapped; a locked one shows its icon
/// and a lock, and a tap reports why it is locked so the menu opens the matching tip.
/// </summary>
public class pcBtnInPcChooseMenu : MonoBehaviour {
	public delegate void chooseOnePcHandleEvent();
	public event chooseOnePcHandleEvent chooseOnePcEvent;
	public delegate void chooseOnePcLockForAchiUnCompleteHandleEvent(int tapPcType);
	public event chooseOnePcLockForAchiUnCompleteHandleEvent chooseOnePcLockForAchiUnCompleteEvent;
	public delegate void chooseOnePcLockForIapHandleEvent(int tapPcType);
	public event chooseOnePcLockForIapHandleEvent chooseOnePcLockForIapEvent;
	public delegate void chooseOnePcLockForTutorialHandleEvent(int tapPcType);
	public event chooseOnePcLockForTutorialHandleEvent chooseOnePcLockForTutorialEvent;
	
	public GameObject pcIcoObj;
	public GameObject pcNameObj;
	public GameObject pcSelectSignObj;
	public GameObject pcLvPartObj;
	public GameObject pcLvObj;
	public GameObject lockSptObj;
	
	GameObject pcBoneAniObj;
	public bool hasInitSign = false;
	public int thePcType;//从1开始
	
	public void InitPcBtn(int pcType, GameObject thePcBoneAniObj){
		thePcType = pcType;
		
		pcBoneAniObj = thePcBoneAniObj;
		pcBoneAniObj.transform.parent = transform;
		pcBoneAniObj.transform.localPosition = GameDate.GetOnePcBoneAniLocalPosInPcSelectGameReadyChildMenu(thePcType);
		
		string icoName = GameDate.GetPcSptInShopAndReady(thePcType);
		pcIcoObj.GetComponent<tk2dSprite>().spriteId = pcIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(icoName);
		string nameSptName = GameDate.GetPcNameSptInShopAndReady(thePcType);
		pcNameObj.GetComponent<tk2dSprite>().spriteId = pcNameObj.GetComponent<tk2dSprite>().GetSpriteIdByName(nameSptName);
		
		UpdatePcStateLockOrNot();
		
		hasInitSign = true;
	}
	
	/// <summary>
	/// Only an unlocked hero can carry the selection mark.
	/// </summary>
	public void SetPcStateChooseOrNot(bool isSelect){
		bool isUnlock = GameDate.GetIsOnePcUnlock(GameDate.GetOnePcEnumType(thePcType));
		
		pcSelectSignObj.SetActive(isUnlock && isSelect);
		pcIcoObj.SetActive(!isUnlock);
		lockSptObj.SetActive(!isUnlock);
		pcBoneAniObj.SetActive(isUnlock);
		pcLvPartObj.SetActive(isUnlock);
		if(isUnlock){
			pcLvObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(GameDate.GetOnePcLv(thePcType));
		}
	}
	
	/// <summary>
	/// Redraws after a hero may have been unlocked; the selection is the hero chosen for the game.
	/// </summary>
	public void UpdatePcStateLockOrNot(){
		SetPcStateChooseOrNot(GameDate.GetUsePcTypeInGame() == thePcType);
	}
	
	/// <summary>
	/// Ignored while the list is being dragged. A locked hero is never chosen: the lock reasons are
	/// checked in the order the upgrade menu uses (achievement, tutorial, then purchase with money
	/// or gems).
	/// </summary>
	void ChoosePcBtnPress(){
		if(!pcChooseMenuInGameReady.isAllowTapBtnInPcBtn){
			return;
		}
		LevelMapType pcEnumType = GameDate.GetOnePcEnumType(thePcType);
		if(GameDate.GetIsOnePcUnlock(pcEnumType)){
			GameDate.SetUsePcTypeInGame(thePcType);
			chooseOnePcEvent();
		}else if(GameDate.IsPcTuDou(thePcType) || GameDate.IsPcYangCong(thePcType) || GameDate.IsPcWanDou(thePcType)){
			chooseOnePcLockForAchiUnCompleteEvent(thePcType);
		}else if(GameDate.IsPcLuoBo(thePcType) && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial)){
			chooseOnePcLockForTutorialEvent(thePcType);
		}else if(GameDate.IsPcMoGu(thePcType) || GameDate.IsPcQieZi(thePcType) || GameDate.IsPcLaJiao(thePcType)){
			chooseOnePcLockForIapEvent(thePcType);
		}
	}
}
