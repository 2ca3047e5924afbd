/*
 * Drives a popup that unlocks one of three LevelMapType entries. SetType must run before the buy
 * button is used: it stores the type and, when GameDate reports the entry as locked, fills the
 * name, icon and price. Qiezi and Lajiao are paid with GameDate gems, shown as up to three digit
 * sprites. Mogu goes through the iapControl object in the current scene and is unlocked in
 * BuyIAPSuccess only for UnlockMoGu while iapControl waits for a reward. A purchase shows
 * buySuccussBoard; too few gems shows NoGemsBoard.
 */
using UnityEngine;
using T.Cheat.Type;

public class BuyPopBoard : MonoBehaviour
{
    //解锁成功购买后弹出的接口
    public GameObject buySuccussBoard;

    //以下是图标图片接口
    public GameObject icoObj;  //mainPop
    public GameObject name; //mainPop
    public GameObject RMB;
    public GameObject diamond;
    public GameObject xSignObj;
    /// <summary>
    /// Gem price digits, most significant first; SetPriceForGem shows only as many as the price
    /// has.
    /// </summary>
    public GameObject num01;
    public GameObject num02;
    public GameObject num03;
    public GameObject phoneNum;

    public GameObject buyBtnObj;
    public GameObject closeBuyPropBoardBtnObj;

    /// <summary>
    /// Prices are cached by the Set methods only while the entry is locked; otherwise they keep
    /// their earlier value, which starts at 0.
    /// </summary>
    private int numForQiezi;
    private int numForLajiao;
    private int numForMogu;
    private GameObject iapObj;

    static BuyPopBoard inst;

    private LevelMapType type;

    /// <summary>
    /// Stores this instance for the static Instance property.
    /// </summary>
    private BuyPopBoard()
    {
        inst = this;
    }

    public static BuyPopBoard Instance
    {
        get
        {
            return inst;
        }
    }

    public void SetType(LevelMapType type)
    {
        this.type = type;

        // Other types leave the name, icon and price as they were.
        switch (this.type)
        {
            case LevelMapType.Qiezi:
                SetQiezi();
                break;
            case LevelMapType.Lajiao:
                SetLajiao();
                break;
            case LevelMapType.Mogu:
                SetMogu();
                break;
        }

        // Phone number visibility is refreshed on every call, whatever the type.
        if (GameDate.IsAllowShowClientTelphoneSpt())
        {
            phoneNum.SetActive(true);
        }
        else
        {
            phoneNum.SetActive(false);
        }
    }

    private void SetPriceForGem(int numDiamond)
    {
        // All digits are hidden first, then the needed ones are shown. Example 305: num01 gets
        // "number10_3", num02 gets 305 / 10 % 10 = 0 and num03 gets 5. A price of 1000 or more
        // leaves every digit hidden.
        xSignObj.SetActive(true);
        num01.SetActive(false);
        num02.SetActive(false);
        num03.SetActive(false);

        if (numDiamond < 10)
        {
            num01.SetActive(true);
            num01.GetComponent<tk2dSprite>().spriteId = num01.GetComponent<tk2dSprite>().GetSpriteIdByName("number10_" + numDiamond.ToString());
        }
        else if (numDiamond > 9 && numDiamond < 100)
        {
            num01.SetActive(true);
            num02.SetActive(true);
            num01.GetComponent<tk2dSprite>().spriteId = num01.GetComponent<tk2dSprite>().GetSpriteIdByName("number10_" + (numDiamond / 10).ToString());
            num02.GetComponent<tk2dSprite>().spriteId = num02.GetComponent<tk2dSprite>().GetSpriteIdByName("number10_" + (numDiamond % 10).ToString());
        }
        else if (numDiamond > 99 && numDiamond < 1000)
        {
            num01.SetActive(true);
            num02.SetActive(true);
            num03.SetActive(true);

            num01.GetComponent<tk2dSprite>().spriteId = num01.GetComponent<tk2dSprite>().GetSpriteIdByName("number10_" + (numDiamond / 100).ToString());
            num02.GetComponent<tk2dSprite>().spriteId = num02.GetComponent<tk2dSprite>().GetSpriteIdByName("number10_" + (numDiamond / 10 % 10).ToString());
            num03.GetComponent<tk2dSprite>().spriteId = num03.GetComponent<tk2dSprite>().GetSpriteIdByName("number10_" + (numDiamond % 10).ToString());
        }
    }

    private void SetQiezi()
    {
        GameDate.PcLockStateAndGetWay theClass = GameDate.GetPcLockStateAndGetWay(LevelMapType.Qiezi);
        if (theClass.thelockStateForPc)
        {
            diamond.SetActive(true);
            numForQiezi = theClass.thePriceForPc;
            name.GetComponent<tk2dSprite>().spriteId = name.GetComponent<tk2dSprite>().GetSpriteIdByName("RoleName_7");
            icoObj.GetComponent<tk2dSprite>().spriteId = icoObj.GetComponent<tk2dSprite>().GetSpriteIdByName("Role_7");
            SetPriceForGem(numForQiezi);
            RMB.SetActive(false);
        }
    }

    private void SetLajiao()
    {
        GameDate.PcLockStateAndGetWay theClass = GameDate.GetPcLockStateAndGetWay(LevelMapType.Lajiao);
        if (theClass.thelockStateForPc)
        {
            diamond.SetActive(true);
            numForLajiao = theClass.thePriceForPc;
            name.GetComponent<tk2dSprite>().spriteId = name.GetComponent<tk2dSprite>().GetSpriteIdByName("RoleName_8");
            icoObj.GetComponent<tk2dSprite>().spriteId = icoObj.GetComponent<tk2dSprite>().GetSpriteIdByName("Role_8");
            SetPriceForGem(numForLajiao);
            RMB.SetActive(false);
        }
    }

    private void SetMogu()
    {
        GameDate.PcLockStateAndGetWay theClass = GameDate.GetPcLockStateAndGetWay(LevelMapType.Mogu);
        if (theClass.thelockStateForPc)
        {
            // Mogu shows the RMB marker and hides the whole gem price row.
            RMB.SetActive(true);
            numForMogu = theClass.thePriceForPc;
            name.GetComponent<tk2dSprite>().spriteId = name.GetComponent<tk2dSprite>().GetSpriteIdByName("RoleName_5");
            icoObj.GetComponent<tk2dSprite>().spriteId = icoObj.GetComponent<tk2dSprite>().GetSpriteIdByName("Role_5");
            diamond.SetActive(false);
            xSignObj.SetActive(false);
            num01.SetActive(false);
            num02.SetActive(false);
            num03.SetActive(false);
        }
    }

    private void BuyButtonPress()
    {
        // Dispatches on the type last stored by SetType.
        switch (type)
        {
            case LevelMapType.Qiezi:
                BuyQiezi();
                break;
            case LevelMapType.Lajiao:
                BuyLajiao();
                break;
            case LevelMapType.Mogu:
                BuyMogu();
                break;
        }
    }

    private void BuyQiezi()
    {
        // Gems are deducted through GameDate before the unlock is recorded.
        if (GameDate.GetTotalGemNum() >= numForQiezi)
        {
            GameDate.SetTotalGemNum(GameDate.GetTotalGemNum() - numForQiezi);
            GameDate.SetIsOnePcUnlock(LevelMapType.Qiezi);
            buySuccussBoard.SetActive(true);
            buySuccussBoard.GetComponent<BuySuccess>().SetType(type);
            // The shown gem totals are refreshed only in the mainMenu scene.
            CheckIsUpdateTotalGemLabelInMapScene();
        }
        else
        {
            NoGemsBoard.Instance.gameObject.SetActive(true);
        }
    }

    private void BuyLajiao()
    {
        if (GameDate.GetTotalGemNum() >= numForLajiao)
        {
            GameDate.SetTotalGemNum(GameDate.GetTotalGemNum() - numForLajiao);
            GameDate.SetIsOnePcUnlock(LevelMapType.Lajiao);
            buySuccussBoard.SetActive(true);
            buySuccussBoard.GetComponent<BuySuccess>().SetType(type);
            CheckIsUpdateTotalGemLabelInMapScene();
        }
        else
        {
            NoGemsBoard.Instance.gameObject.SetActive(true);
        }
    }

    private void BuyMogu()
    {
        // The iapControl object is found by tag in "main" and by name in "mainMenu"; in any other
        // scene iapObj keeps its earlier value.
        if (Application.loadedLevelName.Equals("main"))
        {
            iapObj = GameObject.FindGameObjectWithTag("iApControl");
        }
        else if (Application.loadedLevelName.Equals("mainMenu"))
        {
            iapObj = GameObject.Find("iapControl");
        }
        // Both handlers are attached before the purchase starts, and each one detaches itself when
        // it runs.
        iapObj.GetComponent<iapControl>().iapSuccessEvent += BuyIAPSuccess;
        iapObj.GetComponent<iapControl>().iapFailEvent += BuyIAPFail;
        iapObj.GetComponent<iapControl>().BuyIap(iapControl.IapProductNo.UnlockMoGu);
    }

    public bool IsRightNoIap(iapControl.IapProductNo type)
    {
        // True only for UnlockMoGu.
        if (type == iapControl.IapProductNo.UnlockMoGu)
        {
            return true;
        }
        return false;
    }

    public void BuyIAPSuccess()
    {
        //不为自己的物品或者为启动添加状态，不进行物品领取
        if (!IsRightNoIap(iapControl.theIapProductNoInIapControl) || !iapControl.isWaittingAddIapReward)
        {
            return;
        }
        // Clearing the flag makes the guard above reject any further success events for this
        // reward, so Mogu is unlocked only once.
        iapControl.isWaittingAddIapReward = false;
        iapObj.GetComponent<iapControl>().iapSuccessEvent -= BuyIAPSuccess;
        GameDate.SetIsOnePcUnlock(LevelMapType.Mogu);
        buySuccussBoard.SetActive(true);
        buySuccussBoard.GetComponent<BuySuccess>().SetType(type);
    }

    private void BuyIAPFail()
    {
        // A failure only detaches this handler; nothing is shown.
        iapObj.GetComponent<iapControl>().iapFailEvent -= BuyIAPFail;
    }

    private void CloseButtonPress()
    {
        // Only hides the popup; the cached prices and type are kept.
        this.gameObject.SetActive(false);
    }

    private void CheckIsUpdateTotalGemLabelInMapScene()
    {
        if (Application.loadedLevelName.Equals("mainMenu"))
        {
            mainMenu.Instance.UpdateAllShowGemObjs();
        }
    }
}
