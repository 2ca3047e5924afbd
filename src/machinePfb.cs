/*
 * Plays the reward machine animation after a special bag purchase as a chain of timed states 1 to
 * 5 driven by Invoke. The machine drops in from above and opens (1, 2), then waits for a button:
 * the reward button plays the sign step (3) before closing, while the close button goes straight
 * to closing (4). Finally it leaves downwards (5) and the hidden menus are shown again. InitSelf
 * must run first: it wires the camera, stores the menus to hide and creates the Spine object once.
 * The static isShowingRandomYfMachine marks the whole run, so the menus are restored only once.
 */
using UnityEngine;

public class machinePfb : MonoBehaviour
{
    public GameObject rewardPartObj;
    public GameObject rewardYfPartObj;
    public GameObject rightTopBtnObj;
    public GameObject rightDownBtnObj;
    public GameObject greyBtnObj;
    public AudioClip closeDoorS;

    //==============================================
    //static var setting-----------------------
    public static bool isShowingRandomYfMachine = false;
    //------------------------------------------------------

    GameObject machineAniObj;

    GameObject lastMenu;
    GameObject buyIapBagMenuObj;
    /// <summary>
    /// One-shot guards that InitSelf resets, so each button starts its step only once per run.
    /// </summary>
    bool canTapCloseBtnSign;
    bool canTapGetRewardBtnSign;

    public void InitSelf(Camera theCamera, GameObject needHideLastMenu, GameObject theBuyIapBagMenuObj)
    {
        isShowingRandomYfMachine = true;

        canTapCloseBtnSign = true;
        canTapGetRewardBtnSign = true;
        if (needHideLastMenu != null)
        {
            lastMenu = needHideLastMenu;
        }
        else
        {
            lastMenu = null;
        }
        buyIapBagMenuObj = theBuyIapBagMenuObj;

        rewardPartObj.transform.GetComponent<tk2dCameraAnchor>().AnchorCamera = theCamera;
        rightTopBtnObj.GetComponent<tk2dButton>().viewCamera = theCamera;
        rightDownBtnObj.GetComponent<tk2dButton>().viewCamera = theCamera;
        greyBtnObj.GetComponent<tk2dButton>().viewCamera = theCamera;

        if (machineAniObj == null)
        {
            // Created on first use only and kept for later runs. State 1 repositions it every
            // time, so the position set here is overwritten straight away.
            machineAniObj = Instantiate(Resources.Load("spinePrefabs/PC_chouyangfen1")) as GameObject;
            machineAniObj.transform.parent = null;
            machineAniObj.transform.position = new Vector3(rewardYfPartObj.transform.position.x, rewardYfPartObj.transform.position.y + 1100.0f, rewardYfPartObj.transform.position.z - 0.5f);
        }
        else
        {

        }
        ShowMachineAniByState(1);
    }

    /// <summary>
    /// Steps are chosen by number: 1 moves in, 2 opens, 3 plays sign, 4 closes and 5 starts
    /// leaving. Each step schedules the next callback by method name, so renaming a callback breaks
    /// the chain without a compile error.
    /// </summary>
    void ShowMachineAniByState(int showState)
    {//"move", "open", "sign", "close"
        if (showState == 1)
        {
            if (lastMenu != null)
            {
                lastMenu.SetActive(false);
            }
            if (buyIapBagMenuObj != null)
            {
                buyIapBagMenuObj.SetActive(false);
            }
            // The object is unparented so the tween moves it in world space. It starts 1100 units
            // above rewardYfPartObj and 0.5 in front on z, then travels down onto it over 1
            // second, matching the 1.0 s Invoke.
            machineAniObj.transform.parent = null;
            machineAniObj.transform.position = new Vector3(rewardYfPartObj.transform.position.x, rewardYfPartObj.transform.position.y + 1100.0f, rewardYfPartObj.transform.position.z - 0.5f);
            machineAniObj.GetComponent<SpineAnimation>().Play("move", true, true);

            Vector3 targetV = new Vector3(rewardYfPartObj.transform.position.x, rewardYfPartObj.transform.position.y, machineAniObj.transform.position.z);
            iTween.MoveTo(machineAniObj, iTween.Hash("position", targetV, "time", 1.0f, "easetype", "linear"));
            this.Invoke("MoveIntoScreenOver", 1.0f);
        }
        else if (showState == 2)
        {
            // Parented to this object while the door is open so it moves with the menu; state 5
            // unparents it again before leaving.
            machineAniObj.transform.parent = this.transform;
            machineAniObj.GetComponent<SpineAnimation>().Play("open", false, true);
            // After 0.67 s OpenDoorOver stops the animation, and the chain goes no further until a
            // button is pressed.
            this.Invoke("OpenDoorOver", 0.67f);
        }
        else if (showState == 3)
        {
            machineAniObj.GetComponent<SpineAnimation>().Play("sign", false, false);
            // After 0.59 s the chain continues to closing, so the reward button leads through sign
            // and close in order.
            this.Invoke("TapGetRewardBtnOver", 0.59f);
        }
        else if (showState == 4)
        {
            GameDate.PlaySound(GetComponent<AudioSource>(), closeDoorS);
            machineAniObj.GetComponent<SpineAnimation>().Play("close", false, false);
            this.Invoke("CloseDoorOver", 0.67f);
        }
        else if (showState == 5)
        {
            rewardYfPartObj.SetActive(false);
            machineAniObj.transform.parent = null;
            machineAniObj.GetComponent<SpineAnimation>().Play("move", true, true);
            this.Invoke("StartMoveOutOfScreen", 1.0f);
        }
    }

    void MoveIntoScreenOver()
    {
        rewardYfPartObj.SetActive(true);
        // The doubled-display flag is cleared only after the dock's InitSelf has run.
        rewardPartObj.GetComponent<randomYfBagDockInMachine>().InitSelf();
        //if show double times rewards
        if (iapBuySuccessMenu.isNeedShowDoubleRewardNums == true)
        {//reset static var, fix number show bug for event double times
            iapBuySuccessMenu.isNeedShowDoubleRewardNums = false;
        }
        ShowMachineAniByState(2);
    }
    void OpenDoorOver()
    {
        machineAniObj.GetComponent<SpineAnimation>().Stop();
    }
    void TapGetRewardBtnOver()
    {
        ShowMachineAniByState(4);
    }
    void CloseDoorOver()
    {
        ShowMachineAniByState(5);
    }
    void StartMoveOutOfScreen()
    {
        // The target is 1100 units below rewardPartObj, reached over 1 second; the 1.1 s Invoke
        // gives the tween time to finish before the menus are restored.
        Vector3 targetV = new Vector3(rewardPartObj.transform.position.x, rewardPartObj.transform.position.y - 1100.0f, machineAniObj.transform.position.z);
        iTween.MoveTo(machineAniObj, iTween.Hash("position", targetV, "time", 1.0f, "easetype", "linear"));
        this.Invoke("MoveOutScreenOver", 1.1f);
    }
    void MoveOutScreenOver()
    {
        CloseSelfAndShowLastMenu();
    }
    void CloseSelfAndShowLastMenu()
    {
        // The static flag makes this body run once per InitSelf. In GameReady the recommended menu
        // is checked again after the bag menus are back.
        if (machinePfb.isShowingRandomYfMachine == true)
        {
            if (lastMenu != null)
            {
                lastMenu.SetActive(true);
            }
            if (buyIapBagMenuObj != null)
            {
                buyIapBagMenuObj.SetActive(true);
            }
            if (GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady)
            {
                gameReadyScene.Instance.CheckIsShowRecommedMenu();
            }
            machinePfb.isShowingRandomYfMachine = false;
        }
    }
    public void CloseBtnPress()
    {
        if (canTapCloseBtnSign == true)
        {
            // Going straight to state 4 closes the door without the sign step.
            canTapCloseBtnSign = false;
            ShowMachineAniByState(4);
        }
        else
        {
            return;
        }
    }

    public void RightDownBtnPress()
    {
        if (canTapGetRewardBtnSign == true)
        {
            canTapGetRewardBtnSign = false;
            ShowMachineAniByState(3);
        }
        else
        {
            return;
        }
    }

}//clazz
