/*
 * Shows one day's login reward row: its day-number sprite, up to one icon and count per award, and
 * a claim button that is either hidden, tappable or disabled. InitOneItemForLoginAward stores the
 * day number and claimed flag and draws the row. The button press raises
 * tapGetOndDayLoginAwardBtnEvent with the day number. The owning menu later passes the server's
 * reply code to UpdateGetAwardBtnState, which sets the flags again and redraws the button.
 */
using UnityEngine;

public class loginActivityRewardItemPfb : MonoBehaviour {

    public delegate void tapGetOndDayLoginAwardBtnHandleEvent(int theDayNo);
    public event tapGetOndDayLoginAwardBtnHandleEvent tapGetOndDayLoginAwardBtnEvent;

    public GameObject dayNoObj, getAwardBtnBgObj, hasGetSptObj;
    public GameObject[] awardsIcoArr, awardsNumArr;

    private bool hasGetAwardSign, canTapBtnSign;
    private int oneDayNo;

    public void InitOneItemForLoginAward(int hasLoginDays, int dayNo, LoginAward.Award[] awardsArr, bool hasGetRewardSign, Camera theBtnCamera)
    {
        oneDayNo = dayNo;
        hasGetAwardSign = hasGetRewardSign;
        // The button is tappable only when the logged-in days reach this day and the reward is not
        // yet claimed. For example, after 3 days, day 2 unclaimed is tappable and day 5 is not.
        canTapBtnSign = (hasLoginDays < dayNo || hasGetAwardSign) ? false : true;
        getAwardBtnBgObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;

        InitDayNo();

        InitGetAwardPart(awardsArr);
    }

    private void InitDayNo()
    {
        if (dayNoObj != null)
        {
            string sptNameStr = GameDate.GetNumberSptName(dayNoObj, oneDayNo);
            dayNoObj.GetComponent<tk2dSprite>().spriteId = dayNoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(sptNameStr);
        }
    }
    
    private void InitGetAwardPart(LoginAward.Award[] awardsArr)
    {
        //get btn
        InitGetAwardBtn();

        //icos and nums
        if (awardsArr == null || awardsArr.Length == 0)
        {
            return;
        }

        // Loops over icon slots: slots beyond the award count are hidden, and awards beyond the
        // slot count are not shown.
        for (int i = 0; i < awardsIcoArr.Length; i++)
        {
            if (i < awardsArr.Length)
            {
                int itemType = awardsArr[i].Type;
                int itemId = awardsArr[i].Id;
                int numInt = awardsArr[i].Num;
                string sptNameStr = GameDate.GetMailRewardIcoSptName(itemId, itemType);
                awardsIcoArr[i].SetActive(true);
                awardsIcoArr[i].GetComponent<tk2dSprite>().spriteId = awardsIcoArr[i].GetComponent<tk2dSprite>().GetSpriteIdByName(sptNameStr);
                awardsNumArr[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(numInt);
            }
            else
            {
                awardsIcoArr[i].SetActive(false);
            }
        }
    }

    private void InitGetAwardBtn()
    {
        // Claimed rows show the claimed sprite and hide the button. Other rows show the button,
        // enabled with sprite bt_ty02 or disabled with sprite bt_ty03.
        if (hasGetAwardSign)
        {
            hasGetSptObj.SetActive(true);
            getAwardBtnBgObj.SetActive(false);
        }
        else
        {
            hasGetSptObj.SetActive(false);
            getAwardBtnBgObj.SetActive(true);

            if (canTapBtnSign)
            {
                getAwardBtnBgObj.GetComponent<tk2dButton>().enabled = true;
                getAwardBtnBgObj.GetComponent<tk2dSprite>().spriteId = getAwardBtnBgObj.GetComponent<tk2dSprite>().GetSpriteIdByName("bt_ty02");
            }
            else
            {
                getAwardBtnBgObj.GetComponent<tk2dButton>().enabled = false;
                getAwardBtnBgObj.GetComponent<tk2dSprite>().spriteId = getAwardBtnBgObj.GetComponent<tk2dSprite>().GetSpriteIdByName("bt_ty03");
            }
        }
    }

    void GetAwardBtnPress()
    {
        // Passes the stored day number, which the menu uses both as the GetAward key and as its
        // row index plus one.
        tapGetOndDayLoginAwardBtnEvent(oneDayNo);
    }

    //response

    public void UpdateGetAwardBtnState(int askGetAwardFeedBackState)
    {
        // Codes 1 and -3 mark the reward as claimed; codes -1, -2 and -4 leave it unclaimed but
        // disable the button. Any other code keeps the current flags and only redraws the button.
        if (askGetAwardFeedBackState == 1)
        {
            //success
            hasGetAwardSign = true;
            canTapBtnSign = false;
        }
        else if (askGetAwardFeedBackState == -1)
        {
            //param error
            hasGetAwardSign = false;
            canTapBtnSign = false;
        }
        else if (askGetAwardFeedBackState == -2)
        {
            //lose date error
            hasGetAwardSign = false;
            canTapBtnSign = false;
        }
        else if (askGetAwardFeedBackState == -3)
        {
            //has gotten
            hasGetAwardSign = true;
            canTapBtnSign = false;
        }
        else if (askGetAwardFeedBackState == -4)
        {
            //time erroe
            hasGetAwardSign = false;
            canTapBtnSign = false;
        }

        InitGetAwardBtn();
    }
}
