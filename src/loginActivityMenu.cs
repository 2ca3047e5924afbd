/*
 * Builds and runs the login-activity page. On the first InitSelf it reads the current login
 * activity from activitysListMenuManager, fills in the description and open-time text, and creates
 * up to seven reward rows under loginRewardPartObj, listening to each row's tap event. A tap on a
 * row that is inside the visible rect sends a claim request through the manager.
 * GetResponseForNetAward or GetNetErrorResponseForNetAward then reloads the activity data, hides
 * this page and shows a reward or error menu over it; the matching Close method brings the page
 * back. Drag gestures from IT_Gesture scroll the row list up and down between two limit objects,
 * and a pair of counters keeps those handlers subscribed at most once.
 */
using UnityEngine;
using DG.Tweening;

public class loginActivityMenu : MonoBehaviour {
    //prepared
    public GameObject titleAndInfosPartObj,infoTextObj;
    public GameObject openTimeTextObj;

    //login reward
    public GameObject loginRewardPartObj;
    public GameObject topLimitPosObj_showRect,downLimitPosObj_showRect;
    /// <summary>
    /// One row per day slot, indexed by day number minus one; sized 7 in InitMe, and a slot stays
    /// null when GetAward returns null for that day.
    /// </summary>
    GameObject [] lRewardItemsObjArr;

    //getRewardMenu
    GameObject getRewardMenuObj;

    //errorTipMenu
    GameObject errorTipMenuObj;

    private Transform myTrans;
    private bool hasInit;
    //reward pos
    private Vector3 firstItemLocalPos;
    /// <summary>
    /// Vertical step between rows: row i sits at firstItemLocalPos minus i*114, so day 3 (i = 2) is
    /// placed at y = -228.
    /// </summary>
    private float disHeight_eachItem;

    //drag List Rect
    public GameObject topLimitPosObj_list,downLimitPosObj_list;
    public Camera theCamera;
    /// <summary>
    /// World-space point of the previous drag step; each step moves the list by the y difference
    /// from this point and then replaces it.
    /// </summary>
    private Vector3 hitPoint;

    /// <summary>
    /// Pairing counters: the drag handlers are subscribed exactly while startTouch_num exceeds
    /// endTouch_num, so a repeated StartTouch or EndTouch does nothing.
    /// </summary>
    private int startTouch_num,endTouch_num;

    //start
    public void InitSelf()
    {
        // Rows are built only once; later calls only subscribe the drag handlers again.
        if(!hasInit)
        {
            InitMe();
        }

        StartTouch();
    }
    
    void OnDestroy()
    {
        // The IT_Gesture events are reached through the type, not an instance, so they would keep
        // calling this component after it is destroyed unless the handlers are removed here.
        EndTouch();
    }

    public void EndTouchWhenClose()
    {
        EndTouch();
    }

    private void InitMe()
    {
        myTrans = transform;
        // Set before SetVabs, so a second InitSelf never creates a second set of rows.
        hasInit = true;

        //reward
        lRewardItemsObjArr = new GameObject[7];
        firstItemLocalPos = new Vector3(0,0,0);
        disHeight_eachItem = 114f;

        SetVabs();
    }

    private void SetVabs()
    {
        string theActivityDes = activitysListMenuManager.Instance.theLoginActivity.Des;
        TActivityBean.TTime openTime = activitysListMenuManager.Instance.theLoginActivity.STime;
        TActivityBean.TTime endTime = activitysListMenuManager.Instance.theLoginActivity.ETime;

        // Days already logged in; each row compares this with its own day number to decide if its
        // claim button can be tapped.
        int hasLoginDays = activitysListMenuManager.Instance.theLoginActivity.LoginData;

        if (titleAndInfosPartObj != null)
        {
            titleAndInfosPartObj.SetActive(true);
        }

        if (infoTextObj != null)
        {
            GameDate.SetOneTextMesh(infoTextObj.GetComponent<TextMesh>(), theActivityDes,19);
        }

        if (openTimeTextObj)
        {
            // Produces "Y.M.D h:m:s--Y.M.D h:m:s". The date parts use plain ToString, and the time
            // parts go through GameDate.GetFormatTime.
            string temStr = openTime._year.ToString() + "." + openTime._month.ToString() + "." + openTime._day.ToString() + " " +
                GameDate.GetFormatTime(openTime._hour) + ":" + GameDate.GetFormatTime(openTime._minute) + ":" + GameDate.GetFormatTime(openTime._second);

            temStr += "--"+endTime._year.ToString()+"."+ endTime._month.ToString() + "." + endTime._day.ToString() + " " +
                GameDate.GetFormatTime(endTime._hour) + ":" + GameDate.GetFormatTime(endTime._minute) + ":" + GameDate.GetFormatTime(endTime._second);

                openTimeTextObj.GetComponent<TextMesh>().text = temStr;
        }

        //login reward
        loginRewardPartObj.SetActive(true);

            for (int i = 0; i < lRewardItemsObjArr.Length; i++)
            {
                // GetAward is 1-based while the row array is 0-based, hence i + 1.
                LoginAward dayLoginAwardFrLuaTable = activitysListMenuManager.Instance.theLoginActivity.GetAward(i + 1);

                if (dayLoginAwardFrLuaTable != null)
                {
                    // The row's day number comes from parsing AwardID, and int.Parse throws if
                    // that string is not numeric. The slot lookups in GetOneDayLoginAward and
                    // GetResponseForNetAward expect this number to equal i + 1.
                    int dayNo = int.Parse(dayLoginAwardFrLuaTable.AwardID);
                    LoginAward.Award[] awardsArr = dayLoginAwardFrLuaTable.Awards;
                    bool hasGetRewardSign = dayLoginAwardFrLuaTable.State;

                    lRewardItemsObjArr[i] = Instantiate(Resources.Load("loginActivityRewardItemPfb")) as GameObject;
                    // Parenting each row to loginRewardPartObj lets a drag move every row at once
                    // by moving that one object.
                    lRewardItemsObjArr[i].transform.parent = loginRewardPartObj.transform;
                    lRewardItemsObjArr[i].transform.localPosition = firstItemLocalPos + new Vector3(0, i * -1 * disHeight_eachItem, 0);
                    lRewardItemsObjArr[i].GetComponent<loginActivityRewardItemPfb>().tapGetOndDayLoginAwardBtnEvent += GetOneDayLoginAward;
                    lRewardItemsObjArr[i].GetComponent<loginActivityRewardItemPfb>().InitOneItemForLoginAward(hasLoginDays, dayNo, awardsArr, hasGetRewardSign, theCamera);
                }
            }
    }

    #region get reward Btn Handle
    void GetOneDayLoginAward(int dayNo)
    {
        // Taps on a row that is scrolled fully outside the show rect are ignored.
        if (CheckTapItemIsOutOfItemsShowRect(dayNo))
        {
            return;
        }

        LoginAward dayLoginAwardFrLuaTable = activitysListMenuManager.Instance.theLoginActivity.GetAward(dayNo);

        // This only sends the request; nothing here waits for the reply or changes the row.
        activitysListMenuManager.Instance.SendMsgForGetOneLoginAward(dayLoginAwardFrLuaTable.AwardID);
    }

    public void GetResponseForNetAward(int state, string awardID)
    {
        // Reloads the activity from TActivityManager so that later GetAward calls see the updated
        // claim states.
        activitysListMenuManager.Instance.theLoginActivity = mainMenu.Instance.tActivityManagerObj.GetComponent<TActivityManager>().GetLoginAwardActivity();
        // An award id that matches no slot falls back to day 1.
        int dayNo=GetTheDayNoByAwardId(awardID);
        int itemsArIndex = dayNo - 1;

        lRewardItemsObjArr[itemsArIndex].GetComponent<loginActivityRewardItemPfb>().UpdateGetAwardBtnState(state);

        // Switches the list back to the login page if another page is showing, so the menu opens
        // over the right page.
        if(activitysListMenuManager.Instance.currListShowingPageState!=AListShowState.ShowActivityPage_login)
        {
            activitysListMenuManager.Instance.ShowOneAcPage(TActivityType.LoginAward);
        }

        // State 1 is a successful claim; any other state opens the error menu and passes the state
        // code to it.
        if(state==1)
        {
            //show get rewards menu
            //buried
            BuriedPoint.CollectActivityLianXuDengLuHuoDongPoint(dayNo);
            GameDate.CheckIsStoreBuriedPointForOneActive(3);

            ToShowGetAwardMenu(dayNo);
        }
        else
        {
            //handle error menu
            activitysListMenuManager.Instance.currLoginPageShowState=LoginPageShowState.ShowErrorTipMenuForCantGetOneDayLoginAward;

            activitysListMenuManager.Instance.PlayWindowSound();

            // The page and its page and arrow buttons stay hidden until the overlay menu is
            // closed.
            gameObject.SetActive(false);
            activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();

            // Created on demand and placed at this page's x and y with z of -10. CloseErrorTipMenu
            // destroys it, so it is built again the next time.
            if (errorTipMenuObj == null)
            {
                errorTipMenuObj = Instantiate(Resources.Load("errorTipMenuPfb")) as GameObject;
                errorTipMenuObj.transform.parent = myTrans.parent;
                errorTipMenuObj.transform.localPosition = new Vector3(myTrans.localPosition.x, myTrans.localPosition.y, -10f);
                errorTipMenuObj.GetComponent<errorTipMenu>().theBtnViewCamera = activitysListMenuManager.Instance.closeListMenuBtnObj.GetComponent<tk2dButton>().viewCamera;
                // The menu's cancel event routes closing back to CloseErrorTipMenu.
                errorTipMenuObj.GetComponent<errorTipMenu>().playCancelSoundEvent += CloseErrorTipMenu;
            }

            errorTipMenuObj.SetActive(true);
            errorTipMenuObj.GetComponent<errorTipMenu>().InitSelf(state);
        }
    }

    public void CloseErrorTipMenu()
    {
        activitysListMenuManager.Instance.currLoginPageShowState=LoginPageShowState.Normal;
        activitysListMenuManager.Instance.PlayCancelSound();

        gameObject.SetActive(true);
        activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();

        if (errorTipMenuObj != null)
        {
            errorTipMenuObj.SetActive(false);
            Destroy(errorTipMenuObj);
        }
    }

    //net error or no feed back
    public void GetNetErrorResponseForNetAward()
    {
        activitysListMenuManager.Instance.theLoginActivity = mainMenu.Instance.tActivityManagerObj.GetComponent<TActivityManager>().GetLoginAwardActivity();

        if(activitysListMenuManager.Instance.currListShowingPageState!=AListShowState.ShowActivityPage_login)
        {
            activitysListMenuManager.Instance.ShowOneAcPage(TActivityType.LoginAward);
        }

        activitysListMenuManager.Instance.currLoginPageShowState=LoginPageShowState.ShowNetWithNoResponseError;
        activitysListMenuManager.Instance.PlayWindowSound();

        gameObject.SetActive(false);
        activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();

        // The manager owns this error menu; CloseNetErrorMenuDone only restores this page.
        activitysListMenuManager.Instance.ShowNetWithNoResponseErrorMenu();
    }

    public void CloseNetErrorMenuDone()
    {
        activitysListMenuManager.Instance.currLoginPageShowState=LoginPageShowState.Normal;
        activitysListMenuManager.Instance.PlayCancelSound();

        gameObject.SetActive(true);
        activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();
    }

    #endregion get reward Btn Handle

    //hand tool fun
    private int GetTheDayNoByAwardId(string awardID)
    {
        // Default result when no slot's AwardID matches.
        int dayNo = 1;

        // Searches slots 1 to 7 in order, so the first match wins.
        for(int i=1;i<=lRewardItemsObjArr.Length;i++)
        {
            LoginAward dayLoginAwardFrLuaTable = activitysListMenuManager.Instance.theLoginActivity.GetAward(i);
            if(dayLoginAwardFrLuaTable != null && dayLoginAwardFrLuaTable.AwardID.Equals(awardID))
            {
                dayNo = i;
                break;
            }
        }

        return dayNo;
    }

    private void ToShowGetAwardMenu(int dayNo)
    {
        activitysListMenuManager.Instance.currLoginPageShowState=LoginPageShowState.ShowGetOneDayLoginRewardMenu;
        activitysListMenuManager.Instance.PlayWindowSound();

        gameObject.SetActive(false);
        activitysListMenuManager.Instance.HidePageBtnsAndArrowBtns();

        if (getRewardMenuObj == null)
        {
            // Same lazy create-and-destroy cycle as the error menu; CloseGetRewardMenu destroys
            // it.
            getRewardMenuObj = Instantiate(Resources.Load("getRewardsMenuPfb")) as GameObject;
            getRewardMenuObj.transform.parent = myTrans.parent;
            getRewardMenuObj.transform.localPosition = new Vector3(myTrans.localPosition.x, myTrans.localPosition.y, -10f);
            getRewardMenuObj.GetComponent<getRwardsMenu>().theBtnViewCamera = activitysListMenuManager.Instance.closeListMenuBtnObj.GetComponent<tk2dButton>().viewCamera;
            getRewardMenuObj.GetComponent<getRwardsMenu>().playCancelSoundEvent += CloseGetRewardMenu;
        }

        getRewardMenuObj.SetActive(true);
        // The menu is reset before its icons are filled in below.
        getRewardMenuObj.GetComponent<getRwardsMenu>().InitGetRewardMenu();

        LoginAward dayLoginAwardFrLuaTable = activitysListMenuManager.Instance.theLoginActivity.GetAward(dayNo);

        // Besides showing the rewards, this call adds them to the stored totals through
        // GameDate.AddAndStoreReward.
        InitRewardsInGetRwardMenu(dayLoginAwardFrLuaTable);
    }

    private bool CheckTapItemIsOutOfItemsShowRect(int dayNo)
    {
        bool isOutOfItemsShowRectSign = false;

        int itemsArIndex = dayNo - 1;

        // World position of the row's center, compared below with the world positions of the
        // show-rect limits.
        Vector3 temPosi = lRewardItemsObjArr[itemsArIndex].transform.position;

        float temItemHeight = 105;
        // With a row height of 105 and a center at y = 0, the row spans -52.5 to 52.5. It counts
        // as outside only if its top is at or below the lower limit, or its bottom is at or above
        // the upper limit, so a row that is partly visible can still be tapped.
        float temItemsPartUpYPosi = temPosi.y + temItemHeight * 0.5f;
        float temItemsPartDownYPosi = temPosi.y - temItemHeight * 0.5f;

        if (temItemsPartUpYPosi <= downLimitPosObj_showRect.transform.position.y || temItemsPartDownYPosi >= topLimitPosObj_showRect.transform.position.y)
        {
            isOutOfItemsShowRectSign = true;
        }

        return isOutOfItemsShowRectSign;
    }

    #region  getRewardMenu
    private void InitRewardsInGetRwardMenu(LoginAward oneDayLoginAward)
    {
        bool needUpdateGem = false;

        if (oneDayLoginAward != null)
        {
            LoginAward.Award[] awardsArr = oneDayLoginAward.Awards;
            // Only as many awards as the menu has icon slots are shown and stored; the loop stops
            // at the first extra award.
            int theArLen = getRewardMenuObj.GetComponent<getRwardsMenu>().GetIcoArrLen();

            for (int i = 0; i < awardsArr.Length; i++)
            {
                if (i < theArLen)
                {
                    int itemType = awardsArr[i].Type;
                    int itemId = awardsArr[i].Id;
                    int numInt = awardsArr[i].Num;
                    string sptNameStr = GameDate.GetMailRewardIcoSptName(itemId,itemType);
                    getRewardMenuObj.GetComponent<getRwardsMenu>().ShowIcoAndNums(i, sptNameStr, numInt);

                    GameDate.AddAndStoreReward(itemId, numInt);

                    // Gem totals are refreshed once after the loop, not once per gem award.
                    if (!needUpdateGem && GameDate.CheckOneRewardIsGem(itemId))
                    {
                        needUpdateGem = true;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        if (needUpdateGem)
        {
            activitysListMenuManager.Instance.UpdateTotalGem();
        }
    }
    
    public void CloseGetRewardMenu()
    {
        activitysListMenuManager.Instance.currLoginPageShowState=LoginPageShowState.Normal;
        activitysListMenuManager.Instance.PlayCancelSound();

        gameObject.SetActive(true);
        activitysListMenuManager.Instance.ShowPageBtnsAndArrowBtns();

        if (getRewardMenuObj != null)
        {
            getRewardMenuObj.SetActive(false);
            Destroy(getRewardMenuObj);
        }
    }
    #endregion getRewardMenu

    //drag/hand touch
    //drag
    public void StartTouch()
    {
        if(startTouch_num>endTouch_num)
        {
            return;
        }

        startTouch_num+=1;

        // Removing a handler later with -= and a new delegate works because delegates compare
        // equal when they have the same target and method.
        IT_Gesture.onDraggingStartE += new IT_Gesture.DraggingStartHandler(OnDraggingStart);
        IT_Gesture.onDraggingE += new IT_Gesture.DraggingHandler(OnDragging);
        IT_Gesture.onDraggingEndE += new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
    }

    public void EndTouch()
    {
        if(endTouch_num>=startTouch_num)
        {
            return;
        }

        endTouch_num+=1;

        IT_Gesture.onDraggingStartE -= new IT_Gesture.DraggingStartHandler(OnDraggingStart);
        IT_Gesture.onDraggingE -= new IT_Gesture.DraggingHandler(OnDragging);
        IT_Gesture.onDraggingEndE -= new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
    }

    void OnDraggingStart(DragInfo dragInfo)
    {
        if(endTouch_num>=startTouch_num)
        {
            return;
        }

        hitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
    }

    void OnDragging(DragInfo dragInfo)
    {
        if(endTouch_num>=startTouch_num)
        {
            return;
        }

        Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
        // Both branches make the same call; when y is unchanged, nothing moves.
        if (currPnt.y > hitPoint.y)
        {
            illsMoveDirY(currPnt.y - hitPoint.y);
        }
        else if (currPnt.y < hitPoint.y)
        {
            illsMoveDirY(currPnt.y - hitPoint.y);
        }
        else
        {

        }

        // Replacing the previous point on every step makes the movement incremental, not measured
        // from where the drag began.
        hitPoint = currPnt;
    }

    void OnDraggingEnd(DragInfo dragInfo)
    {
        Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
        if (currPnt.y > hitPoint.y)
        {
            // The final step of a drag is applied only if the release point lies strictly between
            // the list limits.
            if (CheckIsTouchPosOutOfItemsShowRect(currPnt))
            {
                return;
            }

            illsMoveDirY(currPnt.y - hitPoint.y);
        }
        else if (currPnt.y < hitPoint.y)
        {
            if (CheckIsTouchPosOutOfItemsShowRect(currPnt))
            {
                return;
            }

            illsMoveDirY(currPnt.y - hitPoint.y);
        }
        else
        {

        }
    }

    private void illsMoveDirY(float dragDisY)
    {
        // A step that would cross a limit is dropped whole, not clamped. For example, with the
        // list at y = 0 and the top limit at 100, a step of +120 is accepted and a step of +121 is
        // rejected.
        if (IsOutOfDragRange(dragDisY))
        {
            return;
        }

        loginRewardPartObj.transform.position = new Vector3(loginRewardPartObj.transform.position.x, loginRewardPartObj.transform.position.y + dragDisY, loginRewardPartObj.transform.position.z);
    }

    private bool IsOutOfDragRange(float moveDisY)
    {
        // The 20-unit margin lets the list overshoot each limit object slightly.
        if (loginRewardPartObj.transform.position.y + moveDisY > topLimitPosObj_list.transform.position.y + 20f || loginRewardPartObj.transform.position.y + moveDisY < downLimitPosObj_list.transform.position.y - 20f)
        {
            return true;
        }

        return false;
    }

    private bool CheckIsTouchPosOutOfItemsShowRect(Vector3 currPnt)
    {
        bool isOutOfItemsShowRectSign = false;

        // This check uses the list limits, not the show-rect limits that the tap check uses.
        if (currPnt.y >= topLimitPosObj_list.transform.position.y || currPnt.y <= downLimitPosObj_list.transform.position.y)
        {
            isOutOfItemsShowRectSign = true;
        }

        return isOutOfItemsShowRectSign;
    }

}
