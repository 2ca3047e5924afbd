/*
 * Shows the confirmation popup after a purchase. InitIapSuccessMenu stores the product and the two
 * menus the reward machine may hide, activates the one icon that matches the product and writes
 * gem and bag reward counts from iapControl's static tables. The static isNeedShowDoubleRewardNums
 * makes the cheapest gem bag and the special bag counts show twice their table values;
 * iapControl.AddRewardForOneIap sets it on a first doubled purchase. Pressing OK plays the sound
 * event, hands special bags to machinePfb for the reward animation, then hides this popup.
 */
using UnityEngine;

public class iapBuySuccessMenu : MonoBehaviour
{
    public GameObject greyBgObj;
    public GameObject okBtnObj;
    public GameObject[] iapIcoObjArr;
    public GameObject[] gemNumsLabelArr_android;
    public GameObject[] gemNumsLabelArr_ios;
    public GameObject[] chaoZhiBagRewardNumsObjArr_android;
    public GameObject[] chaoZhiBagRewardNumsObjArr_ios;
    public GameObject[] haoHuaBagRewardNumsObjArr_android;
    public GameObject[] haoHuaBagRewardNumsObjArr_ios;

    public Camera theBtnViewCamera;

    //*******************************
    //static var setting-----------------------
    public static bool isNeedShowDoubleRewardNums = false;
    //---------------------------------
    iapControl.IapProductNo successIapNo;
    /// <summary>
    /// Kept from InitIapSuccessMenu until OK, then forwarded to machinePfb.InitSelf as the menus it
    /// hides during the animation and shows again afterwards.
    /// </summary>
    GameObject showRandomYfMenuObj;
    GameObject buyIapBagMenuObj;
    //*******************************
    //event var setting-----------------------------------
    public delegate void playCancelSoundHandleEvent();
    public event playCancelSoundHandleEvent playCancelSoundEvent;
    //------------------------------------------------------------
    bool hasInitSelf = false;
    /// <summary>
    /// Only the camera wiring is limited to the first call; the product-dependent steps run on
    /// every call, so the same popup can be reused for each purchase.
    /// </summary>
    public void InitIapSuccessMenu(iapControl.IapProductNo theIapProductNo, GameObject currMenuObj = null, GameObject theBuyIapBagMenuObj = null)
    {
        successIapNo = theIapProductNo;
        showRandomYfMenuObj = currMenuObj;
        buyIapBagMenuObj = theBuyIapBagMenuObj;
        if (!hasInitSelf)
        {
            if (theBtnViewCamera != null)
            {
                greyBgObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
                okBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
            }
            hasInitSelf = true;
        }

        InitGemNumLabels();
        for (int i = 0; i < iapIcoObjArr.Length; i++)
        {
            // GetIapIndexBy gives the same result on every pass. For example, GemBag2 maps to 3,
            // so only iapIcoObjArr[3] stays active and all others are hidden.
            int iapIndex = this.GetIapIndexBy(successIapNo);
            if (iapIndex == i)
            {
                iapIcoObjArr[i].SetActive(true);
                if (successIapNo == iapControl.IapProductNo.SpecialBag_chaoZhi || successIapNo == iapControl.IapProductNo.SpecialBag_haoHua)
                {//if now show chaoZhi bag or haoHua bag
                    SetChaoZhiOrHaoHuaBagRewardNums(successIapNo);
                }
            }
            else
            {
                iapIcoObjArr[i].SetActive(false);
            }
        }
    }

    void InitGemNumLabels()
    {
        // Only label 0, the 50-gem bag, is doubled: with the flag set it shows 100, while labels 1
        // to 3 show 110, 180 and 250. The loop indexes iapGemNumsArr by the android label count,
        // so that array must hold at least as many entries as there are labels.
        int doubleTimesNum = (isNeedShowDoubleRewardNums == true) ? 2 : 1;
        for (int i = 0; i < gemNumsLabelArr_android.Length; i++)
        {
            int gemNum = iapControl.iapGemNumsArr[i];
            if (i == 0)
            {//if cheapest gem bag (50 gems), the 1st iap gem bag
                gemNum *= doubleTimesNum;
            }
            gemNumsLabelArr_android[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(gemNum);
        }
    }

    int GetIapIndexBy(iapControl.IapProductNo theIapProductNo)
    {
        // Maps a product to its slot in iapIcoObjArr. Any product not listed below, such as
        // AddPower, keeps 0 and so shares the chaoZhi slot.
        int index = 0;
        Debug.Log("in UNITY_ANDROID");
        if(theIapProductNo == iapControl.IapProductNo.SpecialBag_chaoZhi)
        {
            index = 0;
        }
        else if (theIapProductNo == iapControl.IapProductNo.SpecialBag_haoHua)
        {
            index = 1;
        }
        else if (theIapProductNo == iapControl.IapProductNo.GemBag1)
        {
            index = 2;
        }
        else if (theIapProductNo == iapControl.IapProductNo.GemBag2)
        {
            index = 3;
        }
        else if (theIapProductNo == iapControl.IapProductNo.GemBag3)
        {
            index = 4;
        }
        else if (theIapProductNo == iapControl.IapProductNo.GemBag4)
        {
            index = 5;
        }
        else if (theIapProductNo == iapControl.IapProductNo.UnlockMoGu)
        {
            index = 6;
        }
        return index;
    }

    void SetChaoZhiOrHaoHuaBagRewardNums(iapControl.IapProductNo theIapProductNo)
    {
        // Each shown count is the table value times 1 or 2. For example, a doubled haoHua bag
        // turns the table values 360, 10, 10, 10, 10, 1 into 720, 20, 20, 20, 20, 2.
        int doubleTimesR = (isNeedShowDoubleRewardNums == true) ? 2 : 1;
        if (theIapProductNo == iapControl.IapProductNo.SpecialBag_chaoZhi)
        {
            // Returns quietly when no labels are assigned. Otherwise the label count must not
            // exceed the six entries of the matching reward table.
            if (chaoZhiBagRewardNumsObjArr_android == null || chaoZhiBagRewardNumsObjArr_android.Length == 0)
            {
                return;
            }
            for(int i = 0; i < chaoZhiBagRewardNumsObjArr_android.Length; i++)
            {
                int theNum = (iapControl.iapSpBag1RewardsNumsArr[i]) * doubleTimesR;
                chaoZhiBagRewardNumsObjArr_android[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(theNum);
            }
        }
        else if (theIapProductNo == iapControl.IapProductNo.SpecialBag_haoHua)
        {
            if (haoHuaBagRewardNumsObjArr_android == null || haoHuaBagRewardNumsObjArr_android.Length == 0)
            {
                return;
            }
            for (int i = 0; i < haoHuaBagRewardNumsObjArr_android.Length; i++)
            {
                int theNum = (iapControl.iapSpBag2RewardsNumsArr[i]) * doubleTimesR;
                haoHuaBagRewardNumsObjArr_android[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(theNum);
            }
        }
    }

    void OkBtnPress()
    {
        // Order matters here: the machine is started while this popup is still active, and the
        // popup is deactivated last whatever the product.
        playCancelSoundEvent();
        CheckIsShowRewardForRandomYfBag();
        gameObject.SetActive(false);
    }

    void CheckIsShowRewardForRandomYfBag()
    {
        if (successIapNo == iapControl.IapProductNo.SpecialBag_chaoZhi || successIapNo == iapControl.IapProductNo.SpecialBag_haoHua)
        {//if player just now buy one special bag
            // GameObject.Find only returns active objects, so the animation is skipped when
            // machinePfb is absent or inactive; scenes not listed below get no animation either.
            if (GameObject.Find("machinePfb") != null)
            {
                if (GameDate.GetCurrentSceneIndex() == GameDate.SceneName.Shop)
                {
                    GameObject.Find("machinePfb").GetComponent<machinePfb>().InitSelf(theBtnViewCamera, showRandomYfMenuObj, buyIapBagMenuObj);
                }
                else if (GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady)
                {
                    // In GameReady the special bag menu is closed here and null is passed, so the
                    // machine does not reactivate it when it finishes.
                    buyIapBagMenuObj.GetComponent<buySpecialBagMenu>().CloseSelf();
                    GameObject.Find("machinePfb").GetComponent<machinePfb>().InitSelf(theBtnViewCamera, showRandomYfMenuObj, null);
                }
                else if (GameDate.GetCurrentSceneIndex() == GameDate.SceneName.BigLv && GameDate.GetCurrBigLvShowState() == GameDate.BigLvShowState.activity)
                {
                    // In the BigLv activity view only the bag menu is handed over, so the menu
                    // passed as currMenuObj stays visible.
                    GameObject.Find("machinePfb").GetComponent<machinePfb>().InitSelf(theBtnViewCamera, null, buyIapBagMenuObj);
                }
                else if (GameDate.GetCurrentSceneIndex() == GameDate.SceneName.Game)
                {
                    GameObject.Find("machinePfb").GetComponent<machinePfb>().InitSelf(theBtnViewCamera, showRandomYfMenuObj, buyIapBagMenuObj);
                }
            }
            else
            {
            }
        }
        else
        {
            // Non-special products start no machine that would clear the flag, so it is reset
            // here.
            if (isNeedShowDoubleRewardNums == true)
            {
                isNeedShowDoubleRewardNums = false;
            }
        }
    }

}//class
