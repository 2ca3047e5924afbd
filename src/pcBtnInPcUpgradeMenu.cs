using UnityEngine;

/// <summary>
/// Hero button of the older pcUpgradeMenu. It is pcBtnInPcUpgradeMenu_new (same fields, set-up and
/// lock display) plus the events that menu listens to: a tap chooses an unlocked hero, or reports
/// why a hero is locked so the menu opens the matching tip. The display asks
/// pcUpgradeMenu_new.Instance about lock reasons, so that menu must exist too.
/// </summary>
public class pcBtnInPcUpgradeMenu : pcBtnInPcUpgradeMenu_new {
	public delegate void chooseOnePcHandleEvent();
	public event chooseOnePcHandleEvent chooseOnePcEvent;
	public delegate void chooseOnePcLockForAchiUnCompleteHandleEvent(int tapPcType);
	public event chooseOnePcLockForAchiUnCompleteHandleEvent chooseOnePcLockForAchiUnCompleteEvent;
	public delegate void chooseOnePcLockForIapHandleEvent(int tapPcType);
	public event chooseOnePcLockForIapHandleEvent chooseOnePcLockForIapEvent;
	public delegate void chooseOnePcLockForTutorialHandleEvent(int tapPcType);
	public event chooseOnePcLockForTutorialHandleEvent chooseOnePcLockForTutorialEvent;
	// Hides the base event, which only its own class could raise.
	public new event playLockPcSoundHandleEvent playLockPcSoundEvent;
	
	/// <summary>
	/// An unlocked hero becomes the stored selection, which the menu reads when it redraws. Lock
	/// reasons are checked in the menu's order: achievement, tutorial, then purchase.
	/// </summary>
	void ChoosePcBtnPress(){
		if(!pcUpgradeMenu.isAllowTapBtnInPcUpgradeMenu){
			return;
		}
		if(GameDate.GetIsOnePcUnlock(GameDate.GetOnePcEnumType(thePcType))){
			GameDate.SetLastStoreSeltPcEnumTypeInPcUpgradeMenu(thePcType);
			chooseOnePcEvent();
			return;
		}
		playLockPcSoundEvent();
		if(GameDate.IsPcTuDou(thePcType) || GameDate.IsPcYangCong(thePcType) || GameDate.IsPcWanDou(thePcType)){
			chooseOnePcLockForAchiUnCompleteEvent(thePcType);
		}else if(GameDate.IsPcLuoBo(thePcType) && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial)){
			chooseOnePcLockForTutorialEvent(thePcType);
		}else if(GameDate.IsPcMoGu(thePcType) || GameDate.IsPcQieZi(thePcType) || GameDate.IsPcLaJiao(thePcType)){
			chooseOnePcLockForIapEvent(thePcType);
		}
	}
}
