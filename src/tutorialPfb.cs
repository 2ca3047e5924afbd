/*
 * Runs one tutorial overlay step on a Unity object. InitOneTutorial stores the step type, button
 * camera, tip position and finger target, builds the finger animation once, and then hands off to
 * ShowOneTutorial. ShowOneTutorial switches on currTutorialType to set the grey background, the OK
 * button groups, the finger, the tip panel, the completion flags and the tracking points.
 * GreyBgBtnPress, OkBtnPress and CloseTutorial change currTutorialType and run ShowOneTutorial
 * again. The None step hides everything, clears the static flags isShowingTutorial and
 * IsShowingCanCloseTutorial, and destroys the object. isShowTipMenuForImg is read once at init and
 * picks the panel layout: 0 for none, 1 for the image panel, anything else for the text panel.
 */
using UnityEngine;
using System.Text;
using DG.Tweening;

public class tutorialPfb : MonoBehaviour {

    /// <summary>
    /// There are three alternative tip panels. The image panel is used when isShowTipMenuForImg is
    /// 1 and the text panel for any other non-zero value. The unlock panel is shown only by
    /// ShowGetLuoBoPcMenu.
    /// </summary>
    public GameObject tipMenuObjForImg;
    public GameObject tipMenuObjForText;
    public GameObject tipMenuObjForUnlockLuoBo;
    /// <summary>
    /// Its tk2dSprite gets a sprite looked up by name from tutorialData.GetTutorialImgSptName, in
    /// the ShowTipForHowToUpgradePc and ShowTipForHowToExchangePiece steps.
    /// </summary>
    public GameObject imgObjForImg;

    private StringBuilder contentText = new StringBuilder();

    /// <summary>
    /// Holds the TextMesh that receives the tip string. ShowTipMenu fills the image one with 17 and
    /// the text one with 14 as the third argument to GameDate.SetOneTextMesh.
    /// </summary>
    public GameObject tipSptObjForImg;
    public GameObject tipSptObjForText;
    /// <summary>
    /// Full-screen backdrop that each step turns on or off. Some steps also rebuild its
    /// tk2dSlicedSprite colour with alpha 1 or 0. Its tk2dButton is pointed at btnAnchorCamera.
    /// </summary>
    public GameObject greyBgObj;
    /// <summary>
    /// Steps toggle the parents of these two buttons, not the buttons themselves.
    /// </summary>
    public GameObject okBtnObjForImg;
    public GameObject okBtnObjForText;
    /// <summary>
    /// Parent of the spine finger animation. It is moved to oriFingerPos when shown, and the alpha
    /// of its own tk2dSprite is switched between the static finger and the animated one.
    /// </summary>
    public GameObject fingerObj;
    /// <summary>
    /// Static, so other code can test whether any overlay is up. InitOneTutorial sets it, and the
    /// None step and Destroy() clear it.
    /// </summary>
    public static bool isShowingTutorial = false;

    /// <summary>
    /// The step being shown. The button handlers overwrite it to move to another step or to None
    /// before calling ShowOneTutorial.
    /// </summary>
    public tutorialData.TutorialType currTutorialType;


    /// <summary>
    /// Created lazily by InitFingerAniObj and kept for the life of this object.
    /// ShowFingerMoveAniOrNot reads activeSelf on it, so it must exist before any step runs.
    /// </summary>
    private GameObject fingerSpineAniObj;
    


    /// <summary>
    /// Only x and y are used. ShowTipMenu replaces z with a depth taken from greyBgObj.
    /// </summary>
    private Vector3 tipMenuPos;
    /// <summary>
    /// The finger target given to InitOneTutorial. Every finger-showing step passes it to
    /// SetFingerTargetPos unchanged.
    /// </summary>
    private Vector3 targetPos;
    /// <summary>
    /// Where the finger is placed: targetPos moved by -1 on z.
    /// </summary>
    private Vector3 oriFingerPos;
    private Vector3 moveEndFingerPos;
    /// <summary>
    /// Cached transform. The None step destroys its gameObject.
    /// </summary>
    private Transform myTrans;
    /// <summary>
    /// Camera from InitOneTutorial, assigned as viewCamera on all three tk2dButtons.
    /// </summary>
    private Camera btnAnchorCamera;

    /// <summary>
    /// Layout sign from tutorialData. It is read once, so a step reached later through OkBtnPress
    /// keeps the layout of the first step.
    /// </summary>
    private int isShowTipMenuForImg;

    /// <summary>
    /// True only for the Lv2 to Lv8 group, GetYfEnoughToUpgradePcTip,
    /// ShowTipForBuyIapPowerInBuyPowerMenu and ShowTimeConditionInGameReadyReadyForFirstTime. Every
    /// other case that does work sets it false, and so does None.
    /// </summary>
    public static bool IsShowingCanCloseTutorial = false;

    
    /// <summary>
    /// A parameterless overload. It does not clash with UnityEngine.Object.Destroy(Object), which
    /// the None step calls with an argument. It only clears the static showing flag.
    /// </summary>
    void Destroy()
    {
        isShowingTutorial = false;
    }

    /// <summary>
    /// Unity calls this whenever the object is destroyed, including by a scene unload in the middle
    /// of a step. In that case currTutorialType is still a real step, and the flag must be cleared
    /// here.
    /// </summary>
    void OnDestroy()
    {
        // The None step has cleared the flag already, and by the end of its frame another overlay
        // may have raised it again.
        if (currTutorialType != tutorialData.TutorialType.None)
        {
            Destroy();
        }
    }


    /// <summary>
    /// Parameterless void signature used by updateTotalGemEvent.
    /// </summary>
    public delegate void updateTotalGemHandleEvent();

    public event updateTotalGemHandleEvent updateTotalGemEvent;


    /// <summary>
    /// Entry point for showing a step; it must run before any button handler. The order matters.
    /// The layout sign must be read before ShowOneTutorial branches on it. The finger object must
    /// exist before SetFingerTargetPos reaches ShowFingerMoveAniOrNot. The camera must be stored
    /// before SetBtnsAnchorCamera uses it.
    /// </summary>
    public void InitOneTutorial(tutorialData.TutorialType oneTutorialType, Camera theCamera,
        Vector3 theTipMenuPos, Vector3 theFingerTargetPos)
    {
        // Raised first. If oneTutorialType is None, the ShowOneTutorial call below clears it again
        // and destroys the object on the same call.
        isShowingTutorial = true;

        myTrans = this.transform;
        // Instantiate gives clones a "(Clone)" suffix. This resets the name to a fixed value
        // whatever the prefab instance was called.
        this.transform.name = "tutorialPfb";

        this.currTutorialType = oneTutorialType;

        btnAnchorCamera = theCamera;

        tipMenuPos = theTipMenuPos;
        targetPos = theFingerTargetPos;

        // Example: a sign of 2 selects the text panel and tipSptObjForText, with 14 passed to
        // SetOneTextMesh.
        isShowTipMenuForImg = tutorialData.GetIsShowTipMenuForImgSign(currTutorialType);

        // Must come before ShowOneTutorial, because the finger code dereferences
        // fingerSpineAniObj.
        InitFingerAniObj();

        SetBtnsAnchorCamera();

        // Renders the current step. Steps that only wait, such as ToOpenGameReadyMenuForBigLv1,
        // change nothing here.
        ShowOneTutorial();
    }


    /// <summary>
    /// Loads and instantiates the spine prefab only on the first call. Later calls only restart the
    /// "finger01" animation on the existing instance.
    /// </summary>
    private void InitFingerAniObj()
    {
        if (fingerSpineAniObj == null)
        {
            fingerSpineAniObj=Instantiate(Resources.Load("spinePrefabs/PC_Teach")) as GameObject;

            // Setting transform.parent keeps the world position. That is why the local position is
            // zeroed next, which snaps the animation onto fingerObj's origin.
            fingerSpineAniObj.transform.parent = this.fingerObj.transform;

            fingerSpineAniObj.transform.localPosition = new Vector3(0, 0, 0);
        }

        // Passes true for both flags of this project's SpineAnimation.Play on every init, whether
        // or not the object was just created.
        fingerSpineAniObj.GetComponent<SpineAnimation>().Play("finger01", true, true);
    }

    /// <summary>
    /// Points every tk2dButton the overlay uses at the same camera, so taps are tested against the
    /// view the overlay is drawn in.
    /// </summary>
    private void SetBtnsAnchorCamera()
    {
        greyBgObj.GetComponent<tk2dButton>().viewCamera=btnAnchorCamera;
        okBtnObjForImg.GetComponent<tk2dButton>().viewCamera = btnAnchorCamera;
        okBtnObjForText.GetComponent<tk2dButton>().viewCamera = btnAnchorCamera;
    }

    private void SetOkBtnPos()
    {
        if (isShowTipMenuForImg == 0)
        {
            return;
        }
        else if (isShowTipMenuForImg==1)
        {
            
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Sends the overlay through the None step, which hides it, clears both static flags and
    /// destroys the object. It records no completion flag itself, so callers that need one set it
    /// first.
    /// </summary>
    public void CloseTutorial()
    {
        currTutorialType = tutorialData.TutorialType.None;

        ShowOneTutorial();
    }

    /// <summary>
    /// Fills and positions the tip panel for the current step. A null tip string returns at once
    /// and leaves the panels as the previous step left them.
    /// </summary>
    void ShowTipMenu()
    {
        string tipStr= tutorialData.GetTutorialTipSptName(currTutorialType);

        if (tipStr == null)
        { 
            return; 
        }
       
        // With no panel layout, all three panels are hidden, even though a tip string exists.
        if (isShowTipMenuForImg == 0)
        {
            tipMenuObjForImg.SetActive(false);
            tipMenuObjForText.SetActive(false);
            tipMenuObjForUnlockLuoBo.SetActive(false);
        }
        else if (isShowTipMenuForImg == 1)
        {
            // The image panel is shown only when tipSptObjForImg has a TextMesh. Otherwise all
            // panels keep their current state.
            if (tipSptObjForImg != null && tipSptObjForImg.GetComponent<TextMesh>() != null)
            { 
                tipMenuObjForImg.SetActive(true);
                tipMenuObjForText.SetActive(false);
                tipMenuObjForUnlockLuoBo.SetActive(false);
                // Depth comes from greyBgObj, not from tipMenuPos.z. Example: tipMenuPos (1, 2, 5)
                // with the background at z 10 gives (1, 2, 9.8).
                tipMenuObjForImg.transform.position = new Vector3(tipMenuPos.x, tipMenuPos.y,
                greyBgObj.transform.position.z - 0.2f);

                GameDate.SetOneTextMesh(tipSptObjForImg.GetComponent<TextMesh>(), tipStr, 17);
            }
        
        }
        else
        {
            if (tipSptObjForImg != null && tipSptObjForImg.GetComponent<TextMesh>() != null)
            { 
                tipMenuObjForImg.SetActive(false);
                tipMenuObjForText.SetActive(true);
                tipMenuObjForUnlockLuoBo.SetActive(false);

                // The text panel writes through tipSptObjForText, while the guard above tests
                // tipSptObjForImg.
                GameDate.SetOneTextMesh(tipSptObjForText.GetComponent<TextMesh>(), tipStr, 14);

                // This step alone uses a 2.2 offset instead of 0.2. With the background at z 10 it
                // lands at 7.8.
                if (currTutorialType == tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu)
                {

                    tipMenuObjForText.transform.position = new Vector3(tipMenuPos.x, tipMenuPos.y,
                    greyBgObj.transform.position.z - 2.2f);
                }
                else
                {
                    tipMenuObjForText.transform.position = new Vector3(tipMenuPos.x, tipMenuPos.y,
                    greyBgObj.transform.position.z - 0.2f);
                }

                if (currTutorialType == tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu)//otherwise the pokemon range is too small,can't tap the button
                {
                    // Nothing here restores the scale, so it stays at 0.8 for any later step shown
                    // on this same instance.
                    tipMenuObjForText.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                }
            }
        }
    }

    /// <summary>
    /// Shows only the unlock panel, whatever the layout sign. Only the ToTapOkBtnForFinishTutorial
    /// step uses it.
    /// </summary>
    private void ShowGetLuoBoPcMenu()
    {
        tipMenuObjForImg.SetActive(false);
        tipMenuObjForText.SetActive(false);
        tipMenuObjForUnlockLuoBo.SetActive(true);
    }


    /// <summary>
    /// The parameter hides the targetPos field; callers pass the field in. Each branch gives the
    /// same position. Example: target (3, 4, 0) gives oriFingerPos (3, 4, -1). The branches differ
    /// only in the rotation written to fingerObj.
    /// </summary>
    private void SetFingerTargetPos(Vector3 targetPos)
    {
        if (currTutorialType == tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3)
        {
            oriFingerPos = new Vector3(targetPos.x, targetPos.y, targetPos.z - 1.0f);
            // Writes quaternion components directly. Only x is replaced here, and y, z and w are
            // taken from the current rotation.
            fingerObj.transform.localRotation = new Quaternion(180, fingerObj.transform.localRotation.y, fingerObj.transform.localRotation.z, fingerObj.transform.localRotation.w);
        }
        else if(currTutorialType == tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu 
            || currTutorialType == tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu
            || currTutorialType == tutorialData.TutorialType.ToTapClosePcUpgradeChildMenuBtn)
        {
            oriFingerPos = new Vector3(targetPos.x, targetPos.y, targetPos.z - 1.0f);
            fingerObj.transform.localRotation = new Quaternion(180, 180, fingerObj.transform.localRotation.z, fingerObj.transform.localRotation.w);
        }
        else
        { 
            // Other steps leave the rotation alone. A rotation written by an earlier step on this
            // instance therefore carries over.
            oriFingerPos = new Vector3(targetPos.x, targetPos.y, targetPos.z - 1.0f);
        }

        // The finger is always shown after placement. Steps that want it hidden call
        // ShowFingerMoveAniOrNot(false) instead of this method.
        ShowFingerMoveAniOrNot(true);
    }

    /// <summary>
    /// Shows or hides the finger and chooses between two visuals. The spine animation is used with
    /// the static sprite's alpha at 0. The exception is YfEnoughTipInPcUpgradeMenu, which shows the
    /// static sprite opaque and disables the spine object.
    /// </summary>
    private void ShowFingerMoveAniOrNot(bool isShowFinger)
    {
        fingerObj.SetActive(isShowFinger);

        if (isShowFinger)
        {
            // Position is set only when showing. A hidden finger keeps its last position.
            fingerObj.transform.position = oriFingerPos;
        }
        
        // This check runs even when hiding. The None step and steps without a finger still switch
        // the visual, so fingerSpineAniObj must exist.
        if (currTutorialType == tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu)
        { 
            fingerSpineAniObj.SetActive(false);
            fingerObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        else if (!fingerSpineAniObj.activeSelf)
        {
            fingerSpineAniObj.SetActive(true);
            fingerObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
    }

    private void PlayFingerMoveAni()
    {

    }

    /// <summary>
    /// Background taps close the overlay for six step types. For every other type a tap does
    /// nothing here, and the step stays until some other code moves it.
    /// </summary>
    void GreyBgBtnPress()
    {
        if (currTutorialType == tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu)
        {
            // YfEnoughTipInPcUpgradeMenu and pieceEnoughTipInPieceExchangeMenu are not marked
            // finished when they close here. The later success steps of their chains mark them.
            CloseTutorial();
        }
        else if (currTutorialType == tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess)
        {
            CloseTutorial();
        }
        else if (currTutorialType == tutorialData.TutorialType.pieceEnoughTipInPieceExchangeMenu)
        {
            CloseTutorial();
        }
        else if (currTutorialType == tutorialData.TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu)
        {
            CloseTutorial();
        }
        else if (currTutorialType == tutorialData.TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu)
        {
            CloseTutorial();
        }
        else if (currTutorialType == tutorialData.TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime)
        {
            // This step's case in ShowOneTutorial records no completion. The flag is set here,
            // just before closing, so it counts as finished only once dismissed.
            tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

            CloseTutorial();
        }
    }

    /// <summary>
    /// The OK button moves the step forward. ShowTipForHowToUpgradePc goes to None.
    /// ShowTipForHowToExchangePiece goes to ToTapOkBtnForFinishTutorial, and that goes to None. For
    /// any other type currTutorialType is unchanged, and ShowOneTutorial replays the same step,
    /// including its tracking point and completion marks.
    /// </summary>
    void OkBtnPress()
    {
        if (currTutorialType == tutorialData.TutorialType.ShowTipForHowToUpgradePc)
        { 
            currTutorialType = tutorialData.TutorialType.None;
        }
        else if (currTutorialType == tutorialData.TutorialType.ShowTipForHowToExchangePiece)
        {
            currTutorialType = tutorialData.TutorialType.ToTapOkBtnForFinishTutorial;
        }
        else if (currTutorialType == tutorialData.TutorialType.ToTapOkBtnForFinishTutorial)
        {
            currTutorialType = tutorialData.TutorialType.None;
        }

        ShowOneTutorial();
    }

    /// <summary>
    /// Each working case follows the same pattern. It may send a BuriedPoint teach point and mark
    /// completion flags. It then sets the grey background, sets the OK button parents for the
    /// layout sign (0 hides both, 1 the image one, otherwise the text one), places or hides the
    /// finger, sets IsShowingCanCloseTutorial, and calls ShowTipMenu last so the tip depth uses the
    /// background state just set.
    /// </summary>
    void ShowOneTutorial()
    {
        switch (currTutorialType)//should follow sequence
        {
            // The teardown step. CloseTutorial and OkBtnPress reach it, and so does
            // InitOneTutorial when it is given None.
            case tutorialData.TutorialType.None:
                isShowingTutorial = false;

                // Layout 1 hides the image and unlock panels, and other non-zero layouts hide the
                // text and unlock panels. Each layout turns off the panels that ShowTipMenu or
                // ShowGetLuoBoPcMenu could have turned on for it.
                if (isShowTipMenuForImg == 0)
                {
                    tipMenuObjForImg.SetActive(false);
                    tipMenuObjForText.SetActive(false);
                    tipMenuObjForUnlockLuoBo.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    tipMenuObjForImg.SetActive(false);
                    tipMenuObjForUnlockLuoBo.SetActive(false);
                }
                else
                {
                    tipMenuObjForText.SetActive(false);
                    tipMenuObjForUnlockLuoBo.SetActive(false);
                }

                greyBgObj.SetActive(false);
                ShowFingerMoveAniOrNot(false);

                IsShowingCanCloseTutorial = false;

                // UnityEngine.Object.Destroy is deferred to the end of the frame. The caller's
                // remaining code still runs first. OnDestroy then sees None and skips clearing the
                // flag again.
                Destroy(this.myTrans.gameObject);
                break;

            // Does nothing. No panel, finger or flag changes, and isShowingTutorial stays true
            // from InitOneTutorial.
            case tutorialData.TutorialType.ToOpenGameReadyMenuForBigLv1:
                break;

            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv1Start:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_3_NewPlayerFirstOpenMainUi);//teach_start_3_NewPlayerFirstOpenMainUi

                // Marked finished as soon as it is displayed, not when the player taps the target.
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);
                
                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                { 
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            // Six pairs of step types, a level button and its start button, share one body. Only
            // the tracking point differs, and the chain below selects it.
            case tutorialData.TutorialType.ToTapBigLv2Btn:
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv2Start:

            case tutorialData.TutorialType.ToTapBigLv3Btn:
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv3Start:

            case tutorialData.TutorialType.ToTapBigLv5Btn:
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv5Start:

            case tutorialData.TutorialType.ToTapBigLv6Btn:
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv6Start:

            case tutorialData.TutorialType.ToTapBigLv7Btn:
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv7Start:

            case tutorialData.TutorialType.ToTapBigLv8Btn:
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv8Start:

                if (currTutorialType == tutorialData.TutorialType.ToTapBigLv2Btn)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_2_5_ggaaggaa);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv2Start)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_4_ggaaggaa);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapBigLv3Btn)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_3_1_diandubajie);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv3Start)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_5_diandubajie);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapBigLv5Btn)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_5_1_nanjingtudi);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv5Start)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_6_nanjingtudi);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapBigLv6Btn)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_6_1_shazi);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv6Start)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_7_shazi);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapBigLv7Btn)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_7_1_baimu);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv7Start)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_8_baimu);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapBigLv8Btn)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_8_1_webrata);
                }
                else if (currTutorialType == tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv8Start)
                {
                    BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_9_webrata);
                }

                // Each of these twelve steps marks itself finished on display. The grey background
                // is turned off, and this group allows closing through IsShowingCanCloseTutorial.
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(false);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                { 
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = true;

                ShowTipMenu();
                break;

            // Nothing is marked finished here, so this step can be shown again on a later run.
            case tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3:

                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_fight_after_level_3);	

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                { 
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            // Marks itself on display, like the level group, and also allows closing.
            case tutorialData.TutorialType.GetYfEnoughToUpgradePcTip:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_3_2_fantuan_collect_vegetable_seeds);	

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(false);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                { 
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                     okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = true;

                ShowTipMenu();
                break;

            // Not marked here. ShowTipForFanQieUpgradeSuccess marks it when the chain reaches its
            // end. SetFingerTargetPos gives this type its own finger rotation.
            case tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_toad_intro);		

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            // Sends no tracking point and marks nothing itself. It is recorded only by the success
            // step at the end of the chain.
            case tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu:

                greyBgObj.SetActive(false);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_toad_1_fill_up_the_energy);	

                greyBgObj.SetActive(true);
                // Color is a struct, so the whole colour is rebuilt with the old r, g and b and
                // alpha forced to 1. This makes the background fully opaque for this step.
                greyBgObj.GetComponent<tk2dSlicedSprite>().color = new Color(greyBgObj.GetComponent<tk2dSlicedSprite>().color.r,
                    greyBgObj.GetComponent<tk2dSlicedSprite>().color.g, greyBgObj.GetComponent<tk2dSlicedSprite>().color.b, 1.0f);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            // SetFingerTargetPos rotates the finger differently for this type. It is marked only
            // by the success step.
            case tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_toad_2_tap_upgrade);	

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ShowTipForFanQieUpgradeSuccess:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_toad_3_tutorial_completed);	

                // Marks the four earlier steps of this chain plus itself. Steps such as
                // YfEnoughTipInPcUpgradeMenu, which is closed by a background tap without marking,
                // are therefore recorded once the chain completes.
                tutorialData.SetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.YfEnoughTipInPcUpgradeMenu);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu);

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                greyBgObj.GetComponent<tk2dSlicedSprite>().color = new Color(
                    greyBgObj.GetComponent<tk2dSlicedSprite>().color.r,
                     greyBgObj.GetComponent<tk2dSlicedSprite>().color.g,
                     greyBgObj.GetComponent<tk2dSlicedSprite>().color.b, 1.0f);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }

                // Hides the finger. This step is dismissed by tapping the background, which
                // GreyBgBtnPress handles.
                ShowFingerMoveAniOrNot(false);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ShowTipForHowToUpgradePc:

                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_toad_4_tutorial_hints_touch_to_close);	

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    // One of only three steps that show an OK button parent. OkBtnPress then sends
                    // this step to None.
                    okBtnObjForImg.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(true);
                }

                ShowFingerMoveAniOrNot(false);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();


                // Set after ShowTipMenu. The sprite is chosen by name through
                // tk2dSprite.GetSpriteIdByName on the current sprite collection.
                string pokemonSptName = tutorialData.GetTutorialImgSptName(currTutorialType);
                imgObjForImg.GetComponent<tk2dSprite>().spriteId =
                        imgObjForImg.GetComponent<tk2dSprite>().GetSpriteIdByName(pokemonSptName);

                break;
            

            case tutorialData.TutorialType.ToTapClosePcUpgradeChildMenuBtn:
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(false);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    // Shows the OK button group but also a finger, with the background off.
                    // OkBtnPress replays this same step because it has no transition for this
                    // type.
                    okBtnObjForImg.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(true);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapCloseBtnInPcUpgradeMenu:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_toad_5_tutorial_completed);	
                
                // ShowTipMenu scales the text panel to 0.8 for this type.
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(false);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;
             
            // Handled apart from the Lv2 to Lv8 group. It keeps the background on, does not allow
            // closing, and does not mark itself. Only the start step that follows is marked.
            case tutorialData.TutorialType.ToTapBigLv4Btn:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_4_1_bantou);	

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;
            
            // Marks itself on display. The matching level button step above stays unmarked.
            case tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv4Start:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_start_10_bantou);	

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);
                
                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            // Not marked here. ToTapOkBtnInLeiDaExchangeSuccessMenu marks it at the end of this
            // chain.
            case tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_lv_8_2_leida);	

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.pieceEnoughTipInPieceExchangeMenu:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_leida_1_fill_up_the_adv_toad);	

                greyBgObj.SetActive(true);
                // Alpha 0 keeps the background active but invisible. GreyBgBtnPress can then close
                // this step while the view behind stays fully visible.
                greyBgObj.GetComponent<tk2dSlicedSprite>().color = new Color(greyBgObj.GetComponent<tk2dSlicedSprite>().color.r,
                    greyBgObj.GetComponent<tk2dSlicedSprite>().color.g, greyBgObj.GetComponent<tk2dSlicedSprite>().color.b, 0.0f);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_leida_2_tap_update);	

                greyBgObj.SetActive(true);
                // Restores full opacity after the transparent previous step, because the alpha is
                // only changed when a step sets it.
                greyBgObj.GetComponent<tk2dSlicedSprite>().color = new Color(greyBgObj.GetComponent<tk2dSlicedSprite>().color.r,
                    greyBgObj.GetComponent<tk2dSlicedSprite>().color.g, greyBgObj.GetComponent<tk2dSlicedSprite>().color.b, 1.0f);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_leida_3_tutorial_completed);	

                // Marks the three earlier steps of this chain plus itself, so the whole chain is
                // recorded even if earlier steps were never marked on display.
                tutorialData.SetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.pieceEnoughTipInPieceExchangeMenu);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu);

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                greyBgObj.GetComponent<tk2dSlicedSprite>().color =  new Color(greyBgObj.GetComponent<tk2dSlicedSprite>().color.r,
                     greyBgObj.GetComponent<tk2dSlicedSprite>().color.g, greyBgObj.GetComponent<tk2dSlicedSprite>().color.b, 0.0f);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }

                // The finger is hidden and the background is transparent. A background tap closes
                // the step through GreyBgBtnPress.
                ShowFingerMoveAniOrNot(false);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ShowTipForHowToExchangePiece:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_leida_4_tutorial_hints_touch_to_close);	

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                greyBgObj.GetComponent<tk2dSlicedSprite>().color =  new Color(greyBgObj.GetComponent<tk2dSlicedSprite>().color.r,
                     greyBgObj.GetComponent<tk2dSlicedSprite>().color.g, greyBgObj.GetComponent<tk2dSlicedSprite>().color.b, 1.0f);

                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    // OK button shown. OkBtnPress advances this step to
                    // ToTapOkBtnForFinishTutorial on the same instance.
                    okBtnObjForImg.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(true);
                }

                ShowFingerMoveAniOrNot(false);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();

                string imgSptName = tutorialData.GetTutorialImgSptName(currTutorialType);
                // The sprite is set only when imgObjForImg is assigned. The name comes from
                // tutorialData for this type.
                if (imgObjForImg != null)
                {
                    imgObjForImg.GetComponent<tk2dSprite>().spriteId =
                        imgObjForImg.GetComponent<tk2dSprite>().GetSpriteIdByName(imgSptName);
                }

                break;

            // Reached only through OkBtnPress from ShowTipForHowToExchangePiece. It does not touch
            // the OK buttons or the finger, so those keep the previous step's state: OK visible
            // and finger hidden. The unlock panel replaces any tip panel.
            case tutorialData.TutorialType.ToTapOkBtnForFinishTutorial:
                BuriedPoint.CollectTeachPoint(BuriedPoint.PointTeach.teach_leida_5_tutorial_completed);	

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);

                IsShowingCanCloseTutorial = false;

                ShowGetLuoBoPcMenu();

                // GameDate.SetIsOnePcUnlock is called with LevelMapType.Luobo every time this step
                // is shown, including on replays.
                GameDate.SetIsOnePcUnlock(LevelMapType.Luobo);

                break;


            // First of a four-step chain. None of the first three marks itself, and
            // ToTapSureBtnInPcChooseMenu records them all.
            case tutorialData.TutorialType.ToTapBigLv9Btn:
                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial:
                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapLuoBoBtnInPcChooseMenu:
                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapSureBtnInPcChooseMenu:
                // Records the three earlier steps of this chain before marking itself.
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.ToTapBigLv9Btn);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial);
                tutorialData.SetHasFinishOneTutorialSign(
                    tutorialData.TutorialType.ToTapLuoBoBtnInPcChooseMenu);

                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                // The background is off for this step, unlike the three steps before it.
                greyBgObj.SetActive(false);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo:
                // Marks itself on display and keeps the background on.
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                { 
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ToTapGoShopBtnInGameReadyForLessPower:
                // Marks itself on display, so it is recorded even if the player does not tap the
                // target.
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = false;

                ShowTipMenu();
                break;

            case tutorialData.TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu:
                // Marks itself, hides the finger and allows closing. A background tap closes it
                // through GreyBgBtnPress.
                tutorialData.SetHasFinishOneTutorialSign(currTutorialType);

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }

                ShowFingerMoveAniOrNot(false);

                IsShowingCanCloseTutorial = true;

                ShowTipMenu();
                break;

            // Does nothing, like ToOpenGameReadyMenuForBigLv1. The overlay stays in its initial
            // state with the showing flag set.
            case tutorialData.TutorialType.ToTapIapBagBtnInGameReadyForBigLvX6:
                break;

            // Shows a finger and allows closing, but records completion only when GreyBgBtnPress
            // dismisses it.
            case tutorialData.TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime:

                greyBgObj.SetActive(true);
                if (isShowTipMenuForImg == 0)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                else if (isShowTipMenuForImg == 1)
                {
                    okBtnObjForImg.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    okBtnObjForText.transform.parent.gameObject.SetActive(false);
                }
                SetFingerTargetPos(targetPos);

                IsShowingCanCloseTutorial = true;

                ShowTipMenu();
                break;

            default:
                // An unlisted type is only logged. The overlay stays up with the static flags as
                // they were, and the object is not destroyed.
                Debug.Log("Error!!! currTutorialType.=" + currTutorialType);
                break;

        }
    }

}
