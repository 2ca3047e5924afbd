/*
 * Shows a reward popup whose icon slots are filled one at a time. InitGetRewardMenu wires the view
 * camera once and hides every icon, then the caller turns on slots with ShowIcoAndNums, using
 * GetIcoArrLen as the slot count. The OK button only raises playCancelSoundEvent.
 */
using UnityEngine;

public class getVipRewardsMenuPfb : MonoBehaviour
{
    public GameObject greyBgObj;
    public GameObject okBtnObj;
    public GameObject[] icoObjArr;
    public GameObject[] numsObjArr;

    public Camera theBtnViewCamera;

    //*******************************
    Transform myTrans;
    /// <summary>
    /// Guards the camera wiring so it runs on the first InitGetRewardMenu call only; later calls
    /// just hide the icons again.
    /// </summary>
    bool hasInitSelf = false;
    //*******************************
    //event var setting-----------------------------------
    public delegate void playCancelSoundHandleEvent();
    public event playCancelSoundHandleEvent playCancelSoundEvent;
    //------------------------------------------------------------

    public void InitGetRewardMenu()
    {
        if (myTrans == null)
        {
            myTrans = transform;
        }
        if (!hasInitSelf)
        {
            if (theBtnViewCamera != null)
            {
                greyBgObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
                okBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
                myTrans.GetComponent<tk2dCameraAnchor>().AnchorCamera = theBtnViewCamera;
            }
            hasInitSelf = true;
        }
        HideAllRewards();
    }
    /// <summary>
    /// icoArrIndex indexes both icoObjArr and numsObjArr, so numsObjArr must be at least as long as
    /// the icon slots used. HideAllRewards hides only icons, so number objects keep their last
    /// value and active state.
    /// </summary>
    public void ShowIcoAndNums(int icoArrIndex, string icoSptName, int rNum)
    {
        icoObjArr[icoArrIndex].SetActive(true);
        icoObjArr[icoArrIndex].GetComponent<tk2dSprite>().spriteId = icoObjArr[icoArrIndex].GetComponent<tk2dSprite>().GetSpriteIdByName(icoSptName);
        numsObjArr[icoArrIndex].GetComponent<numsDsp>().SetNumsArrFromHighToLow(rNum);
    }

    /// <summary>
    /// Returns 0 when the array is unassigned, so a caller looping up to this length does nothing.
    /// </summary>
    public int GetIcoArrLen()
    {
        if (icoObjArr == null)
        {
            return 0;
        }
        return icoObjArr.Length;
    }


    void HideAllRewards()
    {
        if (icoObjArr != null)
        {
            for(int i = 0; i < icoObjArr.Length; i++)
            {
                icoObjArr[i].SetActive(false);
            }
        }
    }

    void OkBtnPress()
    {
        playCancelSoundEvent();
    }

}//class
