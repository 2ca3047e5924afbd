/*
 * Drives one character entry in the upgrade menu list. InitPcBtn binds the entry to a character
 * number, parents that character's bone animation under it and sets its icon and name sprites.
 * SetPcStateChooseOrNot then shows either the animated, levelled, upgradeable view for an unlocked
 * character or the static icon with a see button for a locked one, reading all state fresh from
 * GameDate. Update pulses the upgrade button while the character's current amount covers the next
 * level. Taps on the upgrade/see and power-skill buttons pass the menu's input checks, store this
 * character as the menu's last selection and raise an event.
 */
using UnityEngine;

public class pcBtnInPcUpgradeMenu_new : MonoBehaviour{
    public delegate void playLockPcSoundHandleEvent ();
    public event playLockPcSoundHandleEvent playLockPcSoundEvent;

    /// <summary>
    /// Raised by upOrSeeBtnPress only after the tapped character has been stored as the menu's last
    /// selection, so a subscriber can read that selection from GameDate.
    /// </summary>
    public delegate void TapOnePcUpgradeOrSeeBtnHandleEvent ();
    public event TapOnePcUpgradeOrSeeBtnHandleEvent TapOnePcUpgradeOrSeeBtnEvent;
    
    /// <summary>
    /// Raised by pcPowerSkillBtnPress after the same stored-selection step as the upgrade/see
    /// event.
    /// </summary>
    public delegate void TapOnePcPowerSkillBtnHandleEvent ();
    public event TapOnePcPowerSkillBtnHandleEvent TapOnePcPowerSkillBtnEvent;
    
    public GameObject pcIcoObj;    
    public GameObject pcSelectSignObj;
    public GameObject pcLvPartObj;
    public GameObject pcLvObj;
    public GameObject lockSptObj;
    public GameObject pcNameObj;
    public GameObject upgradeBtnObj;
    public GameObject seePcLvInfoBtnObj;
    public GameObject seeBtnLabelObj;
    public GameObject powerSkilBtnObj;

    /// <summary>
    /// Animated model handed in by InitPcBtn and reparented under this entry; it is shown only
    /// while the character is unlocked.
    /// </summary>
    GameObject pcBoneAniObj;
	/// <summary>
	/// Stays false for the whole of InitPcBtn and becomes true once it has finished.
	/// </summary>
	public bool hasInitSign  = false;

    private bool isUnlockSign = false;//为false，代表球没解锁
    public int thePcType;//从1开始
	
    /// <summary>
    /// Time.time of the last pulse step; the 0.2 second check in Update spaces the scale tweens
    /// from it.
    /// </summary>
    float lastScaleUpgradePcBtnTime = 0;
    int seltPcCurrYfNums = 0;
    int seltPcToNextLvNeedYfNums = 0;

	void Update () {
        // Runs only while the upgrade button is shown, which SetPcStateChooseOrNot ties to the
        // character being unlocked.
        if (upgradeBtnObj.activeSelf) {
            LevelMapType pcType = GameDate.GetOnePcEnumType(thePcType);
            seltPcCurrYfNums = GameDate.GetOnePcCurrYangFen(pcType);
            seltPcToNextLvNeedYfNums = GameDate.GetOnePcUpToNextLvNeedYangFen(pcType);

     
            // Every 0.2 s, if affordable, the button tweens over 0.19 s to the other of two sizes,
            // so it alternates: at x = 1.0 the target is 1.2, and at x = 1.2 it is 1.0.
            if (Time.time - lastScaleUpgradePcBtnTime >= 0.2f) {
                if (seltPcCurrYfNums >= seltPcToNextLvNeedYfNums) {
                    lastScaleUpgradePcBtnTime = Time.time;
                   
                    Vector3 scaleVect = upgradeBtnObj.transform.localScale.x > 1 ? 
                                        new Vector3(1.0f, 1.0f, 1.0f) : new Vector3(1.2f, 1.2f, 1.2f);
                    iTween.ScaleTo(upgradeBtnObj, iTween.Hash("scale", scaleVect, "time", 0.19f, "easetype", "linear"));
                }
            }
            else {
                // Between pulse steps, an unaffordable button is set back to full size so no
                // enlarged scale remains; a scale of exactly 0.5 is left untouched.
                if (seltPcCurrYfNums < seltPcToNextLvNeedYfNums) {
                    if (upgradeBtnObj.transform.localScale.x != 0.5f) {
                        upgradeBtnObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Must run before the other refresh methods, because SetPcStateChooseOrNot toggles the
    /// pcBoneAniObj set here.
    /// </summary>
    public void InitPcBtn(int pcType, GameObject thePcBoneAniObj) {
        hasInitSign = false;
        thePcType = pcType;        
        
        LevelMapType seltLvMapEnumType = GameDate.GetOnePcEnumType(thePcType);
        isUnlockSign = GameDate.GetIsOnePcUnlock(seltLvMapEnumType);               
        
        pcBoneAniObj = thePcBoneAniObj;
        // As a child of this entry, the model's localPosition is relative to the entry and it
        // moves with it.
        pcBoneAniObj.transform.parent =  transform;        
        // Reuses the stored offset for the ready menu, raised by 20 units.
        Vector3 posInReadyMenu = new Vector3(0, 20.0f, 0) + GameDate.GetOnePcBoneAniLocalPosInPcSelectGameReadyChildMenu(thePcType);
        pcBoneAniObj.transform.localPosition = posInReadyMenu;        
        

        string normalPcIcoSptStr = GameDate.GetPcSptInShopAndReady(pcType);
        pcIcoObj.GetComponent<tk2dSprite>().spriteId = pcIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(normalPcIcoSptStr);
        string pcNameStr = GameDate.GetPcNameSptForPcListInPcUpgradeMenu(thePcType);
        pcNameObj.GetComponent<tk2dSprite>().spriteId = pcNameObj.GetComponent<tk2dSprite>().GetSpriteIdByName(pcNameStr);
        
        // The menu remembers one selected character, and comparing its number with thePcType
        // decides the flag passed below.
        int lastSaveSeltPcType = GameDate.GetOnePcType(GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu());
        
       
        if (lastSaveSeltPcType == thePcType) {
                SetPcStateChooseOrNot(true);
        }
        else {
                SetPcStateChooseOrNot(false);
        }
        
        
        hasInitSign = true;
    }
    
    public void SetPcStateChooseOrNot(bool isSelect) {
        
        LevelMapType seltLvMapEnumType = GameDate.GetOnePcEnumType(thePcType);
        isUnlockSign = GameDate.GetIsOnePcUnlock(seltLvMapEnumType);
        
        // The selection marker is always hidden here.
        pcSelectSignObj.SetActive(false);
        
        // A locked character's level display is hidden and set to 1 rather than to its stored
        // level.
        if (isUnlockSign) {
            pcLvObj.SetActive(isUnlockSign);
            int pcLv = GameDate.GetOnePcLv(thePcType);
            pcLvObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(pcLv);
        }
        else {
            pcLvObj.SetActive(isUnlockSign);
            pcLvObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(1);
        }

        // The locked and unlocked views exclude each other. The static icon and see button appear
        // only when locked, and the model, level part and upgrade button only when unlocked.
        pcIcoObj.SetActive(!isUnlockSign);
        pcBoneAniObj.SetActive(isUnlockSign);
        pcLvPartObj.SetActive(isUnlockSign);
        upgradeBtnObj.SetActive(isUnlockSign);
        
        ShowOrHideSeePcLvInfoBtn(!isUnlockSign);

        
        // Tutorial gate. It applies only when character 1 is below the max level, exactly 3 big
        // levels are passed (3 + 1 = 4), the drag camera is active, a tutorial is showing and the
        // enough-currency tip is finished.
        int boadrNums = GameDate.GetHasPassedBigLvNums() + 1;
        if (GameDate.GetOnePcLv(1) < GameDate.PcMaxLv && 
            boadrNums == 4
            && pcUpgradeMenu_new.Instance.theDragAnchorCamera.gameObject.activeSelf
            && tutorialPfb.isShowingTutorial
            && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip)) {

            // Inside the gate, buttons are restricted in two cases: before the Fanqie upgrade step
            // is done, or after the close-child-menu step but before the close-menu step.
            if (!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu)
                || (tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapClosePcUpgradeChildMenuBtn) 
                && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu))) {
                
                // Only the Fanqie entry keeps its upgrade button tappable, and only until that
                // upgrade step is done; every other button is disabled. Outside these conditions,
                // enabled states are left as they were.
                if (seltLvMapEnumType == LevelMapType.Fanqie) {
                    if (!tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu)) {
                        upgradeBtnObj.GetComponent<tk2dButton>().enabled = true;
                    }
                    else {
                        upgradeBtnObj.GetComponent<tk2dButton>().enabled = false;
                    }
                    
                    seePcLvInfoBtnObj.GetComponent<tk2dButton>().enabled = false;
                    powerSkilBtnObj.GetComponent<tk2dButton>().enabled = false;
                }
                else {
                    upgradeBtnObj.GetComponent<tk2dButton>().enabled = false;
                    seePcLvInfoBtnObj.GetComponent<tk2dButton>().enabled = false;
                    powerSkilBtnObj.GetComponent<tk2dButton>().enabled = false;
                }       
            }
        }
    }
	
    /// <summary>
    /// Re-reads unlock and selection state from GameDate and reapplies the view; unlike InitPcBtn,
    /// it leaves the model and sprites alone.
    /// </summary>
    public void UpdatePcStateLockOrNot () {
        LevelMapType seltLvMapEnumType = GameDate.GetOnePcEnumType(thePcType);
        isUnlockSign = GameDate.GetIsOnePcUnlock(seltLvMapEnumType);
        int lastSaveSeltPcType = GameDate.GetOnePcType(GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu());
        
       
        if (lastSaveSeltPcType == thePcType) {
                SetPcStateChooseOrNot(true);
        }
        else {
                SetPcStateChooseOrNot(false);
        }
    }

 
    /// <summary>
    /// The label changes only when the button is shown. Achievement, tutorial and gem locks share
    /// one sprite and the purchase lock uses another; any other case keeps the previous label.
    /// </summary>
    void ShowOrHideSeePcLvInfoBtn (bool isShowTheBtn) {
        seePcLvInfoBtnObj.SetActive(isShowTheBtn);
        
        LevelMapType resTypeOfThePcEnumValue = GameDate.GetOnePcEnumType(thePcType);
        if (isShowTheBtn) {
            if (pcUpgradeMenu_new.Instance.IsLockPcForAchiInPcupgradeMenu_new(resTypeOfThePcEnumValue) || 
                pcUpgradeMenu_new.Instance.IsLockPcForWaitFinishTutorialInPcupgradeMenu_new(resTypeOfThePcEnumValue) ||
                pcUpgradeMenu_new.Instance.IsLockPcForGemBuyInPcUpgradeMenu_new(resTypeOfThePcEnumValue)) {
                    
                seeBtnLabelObj.GetComponent<tk2dSprite>().spriteId = seeBtnLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_an27");
            }
            else if (pcUpgradeMenu_new.Instance.IsLockPcForIapInPcupgradeMenu_new(resTypeOfThePcEnumValue)) {
                seeBtnLabelObj.GetComponent<tk2dSprite>().spriteId = seeBtnLabelObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_an57");
            }
        }
    }

// ----------- click ---------

    void ChoosePcBtnPress () {
    }
    
    void upOrSeeBtnPress () {
        // Taps are ignored while the menu disallows input, a popup is open or the drag camera is
        // inactive.
        if (!pcUpgradeMenu_new.isAllowTapBtnInPcUpgradeMenu) {
            return;
        }
         
        if (pcUpgradeMenu_new.Instance.IsAnyPopupMenuShowing() || 
            !pcUpgradeMenu_new.Instance.theDragAnchorCamera.gameObject.activeSelf) {
            return;
        }
        
        // Stored before the event is raised, so listeners already see this character as the
        // selection.
        GameDate.SetLastStoreSeltPcEnumTypeInPcUpgradeMenu(thePcType);
        TapOnePcUpgradeOrSeeBtnEvent();
    }

    void pcPowerSkillBtnPress () {
        // Unlike the upgrade/see tap, this tap is also blocked while a tutorial is showing.
        if (!pcUpgradeMenu_new.isAllowTapBtnInPcUpgradeMenu || 
            tutorialPfb.isShowingTutorial || 
            pcUpgradeMenu_new.Instance.IsAnyPopupMenuShowing() ||
            !pcUpgradeMenu_new.Instance.theDragAnchorCamera.gameObject.activeSelf
           ) {
            return;
        }

        //记录技能解锁埋点：（一次点击一次埋点，解锁和未解锁都要统计）        
        BuriedPoint.CollectRoleTeachPoint();
                        
        GameDate.SetLastStoreSeltPcEnumTypeInPcUpgradeMenu(thePcType);
        TapOnePcPowerSkillBtnEvent();
    }

    void GreyRectBtnPress () {
    }
    
}
