/*
 * Starts platform payments and grants their rewards. BuyIap records the product, arms polling and
 * sends the enum's integer value to PlatformInterface. Update then watches the static
 * payResultType on unityPlatformMessageHandle, resets it to None and raises iapSuccessEvent or
 * iapFailEvent. Success only sets isWaittingAddIapReward; the goods are added by the static
 * AddRewardForOneIap, which writes counts, achievement progress and BuriedPoint records through
 * GameDate. The static arrays hold prices, sprite names and reward counts per product, with _ios
 * variants kept alongside.
 */
using UnityEngine;
using T.Cheat.Type;

public class iapControl : MonoBehaviour
{
    public static int[] iapSpBagPriceArr = new int[] { 20, 30 };
    public static string[] iapSpBagPriceSptNameArr = new string[2] { "word_sd03", "word_sd04" };
    /// <summary>
    /// Parallel to the matching rewards count array: entry i names the icon for the count at index
    /// i. Bag1 tables belong to SpecialBag_chaoZhi and Bag2 tables to SpecialBag_haoHua, as
    /// AddRewardForOneIap and iapBuySuccessMenu read them.
    /// </summary>
    public static string[] iapSpBag1RewardIcosNameArr = new string[] { "icon_gem01", "UI_Prop_402", "UI_Prop_401", "UI_Prop_403", "UI_Prop_404", "shop_icon09" };
    public static string[] iapSpBag2RewardIcosNameArr = new string[] { "icon_gem01", "UI_Prop_402", "UI_Prop_401", "UI_Prop_403", "UI_Prop_404", "shop_icon10" };

    /// <summary>
    /// Index order is the grant order in AddRewardForOneIap: 0 gems, 1 bombs, 2 LeiDa, 3
    /// AddStepsForOne props and 4 HeroPosTrans props. Index 5 is not read there.
    /// </summary>
    public static int[] iapSpBag1RewardsNumsArr = new int[] { 250, 5, 5, 5, 5, 1 };
    public static int[] iapSpBag2RewardsNumsArr = new int[] { 360, 10, 10, 10, 10, 1 };

    /// <summary>
    /// Index i is the same gem bag across iapGemNumsArr, iapGemPriceArr and iapGemPriceSptNameArr.
    /// GemBag1 to GemBag4 read indexes 0 to 3, and iapBuySuccessMenu shows these counts on its
    /// labels.
    /// </summary>
    public static int[] iapGemNumsArr = new int[] { 50, 110, 180, 250 };
    public static int[] iapGemPriceArr = new int[] { 5, 10, 15, 20 };
    public static string[] iapGemPriceSptNameArr = new string[] { "word_sd08", "word_sd05", "word_sd07", "word_sd06" };

    public static int[] iapSpBagPriceArr_ios = new int[] { 30, 60 };
    public static string[] iapSpBagPriceSptNameArr_ios = new string[2] { "word_sd04", "word_sd39" };

    public static string[] iapSpBag1RewardIcosNameArr_ios = new string[] { "icon_gem01", "UI_Prop_402", "UI_Prop_401", "shop_icon09" };
    public static string[] iapSpBag2RewardIcosNameArr_ios = new string[] { "icon_gem01", "UI_Prop_403", "UI_Prop_404", "shop_icon10" };

    public static int[] iapSpBag1RewardsNumsArr_ios = new int[] { 300, 6, 6, 1 };
    public static int[] iapSpBag2RewardsNumsArr_ios = new int[] { 700, 8, 8, 1 };

    public static int[] iapGemNumsArr_ios = new int[] { 60, 200, 350, 750, 1550, 4500 };
    public static int[] iapGemPriceArr_ios = new int[] { 6, 18, 30, 60, 118, 328 };
    public static string[] iapGemPriceSptNameArr_ios = new string[] { "word_sd33", "word_sd34", "word_sd35", "word_sd36", "word_sd37", "word_sd38" };

    public static int[] iapLmtTimeActivityBagPriceArr = new int[] { 3, 20 };
    public static string [] iapLmtTimeActivityBagPriceSptNameArr = new string [] {"word_sd28", "word_sd03"};
    public static string[] iapLmtTimeActivityBagTipSptNameArr = new string[] { "word_sd26", "word_sd25" };

    public static int[] iapLmtTimeActivityBagPriceArr_ios = new int[] { 1 ,3};
    public static string[] iapLmtTimeActivityBagPriceSptNameArr_ios = new string[] { "word_sd29", "word_sd28" };
    public static string[] iapLmtTimeActivityBagTipSptNameArr_ios = new string[] { "word_sd26", "word_sd25" };

    public static int tiYanBagGemPrice = 1;
    /// <summary>
    /// The TiYan bag reads its counts in a different order from the special bags: 0 bombs, 1 LeiDa,
    /// 2 HeroPosTrans, 3 AddStepsForOne. The types, ids and icon name arrays share these indexes.
    /// </summary>
    public static int[] iapTiYanBagRewardsNumsArr = new int[] { 1, 1, 1, 1 };
    public static int[] iapTiYanBagRewardsTypesArr = new int[] { 400, 400, 400, 400 };
    public static int[] iapTiYanBagRewardsIdsArr = new int[] { 402, 401, 404, 403 };
    public static string[] iapTiYanBagRewardIcosNameArr = new string[] { "UI_Prop_402", "UI_Prop_401", "UI_Prop_404", "UI_Prop_403" };

    /// <summary>
    /// BuyIap sends (int)iapNo to the platform, so each member's position is its product code.
    /// Inserting or reordering members changes the code of every later member.
    /// </summary>
    public enum IapProductNo
    {
        AddPower,
        GemBag1,//50
        GemBag2,//110
        GemBag3,//180
        GemBag4,//250
        UpToTopPcLv,
        SpecialBag_haoHua,//360 gem
        SpecialBag_chaoZhi,//250 gem
        BuyLeiDaInGame,
        BuyBombInGame,
        AddStepsForOneInGame,
        HeroPosTransPropInGame,
        AddStepsForFive,
        UnlockMoGu,
        Rmb3Bag_limitTimeBagActivity,
        Rmb20Bag_limitTimeBagActivity,
        TiYanBag_1Jiao,
        GemBag1_ios,
        GemBag2_ios,
        GemBag3_ios,
        GemBag4_ios,
        GemBag5_ios,
        GemBag6_ios,
        Rmb1Bag_ios_limitTimeBagActivity,
        Rmb3Bag_ios_limitTimeBagActivity
    };

    //***************************
    //static var setting-----------------------
    public static IapProductNo theIapProductNoInIapControl = IapProductNo.GemBag1;
    //-------------------------------------------------
    bool isNeedListen = false;
    /// <summary>
    /// True from BuySuccess until AddRewardForOneIap runs, and cleared when a new BuyIap starts. It
    /// marks a paid purchase whose goods are not yet added.
    /// </summary>
    public static bool isWaittingAddIapReward = false;

    //---------------------------------
    //event var setting----------------------------
    public delegate void iapSuccessHandleEvent();
    /// <summary>
    /// Each event is raised at most once per armed purchase. Both are null-checked before raising,
    /// so having no subscriber is allowed.
    /// </summary>
    public event iapSuccessHandleEvent iapSuccessEvent;
    public delegate void iapFailHandleEvent();
    public event iapFailHandleEvent iapFailEvent;
    //--------------------------------------
	// Update is called once per frame
	void Update ()
    {
        // isNeedListen is set by BuyIap and cleared on the first result, so one purchase yields
        // one event. The shared payResultType is put back to None before the handler runs, so a
        // later purchase cannot consume the same result again.
        if (isNeedListen)
        {
            if(unityPlatformMessageHandle.payResultType == unityPlatformMessageHandle.UnityPlatformPayResultType.PaySuccess)
            {
                isNeedListen = false;
                unityPlatformMessageHandle.payResultType = unityPlatformMessageHandle.UnityPlatformPayResultType.None;
                BuySuccess();
            }
            else if (unityPlatformMessageHandle.payResultType == unityPlatformMessageHandle.UnityPlatformPayResultType.PayFail)
            {
                isNeedListen = false;
                unityPlatformMessageHandle.payResultType = unityPlatformMessageHandle.UnityPlatformPayResultType.None;
                BuyFail();
            }
        }
    }


    public void BuyIap(IapProductNo iapNo)
    {
        theIapProductNoInIapControl = iapNo;
        isNeedListen = true;
        isWaittingAddIapReward = false;
        // The listening state is set before the pay call, so Update sees a result however soon it
        // arrives. A second BuyIap before any result overwrites the stored product, and only one
        // result is awaited.
        PlatformInterface.getInstance().pay((int)iapNo, PlatformInterface.getInstance().getOrderID(), 0);
    }

    void BuySuccess()
    {
        // No rewards are granted here; the flag stays set until AddRewardForOneIap is called.
        isWaittingAddIapReward = true;
        if (iapSuccessEvent != null)
        {
            iapSuccessEvent();
        }
    }

    void BuyFail()
    {
        if (iapFailEvent != null)
        {
            iapFailEvent();
        }
    }


    //*****************************
    public static void AddRewardForOneIap(IapProductNo oneIapProductNo)
    {
        // Works without any instance and grants whichever product is passed, clearing the waiting
        // flag first. Each branch adds to the current GameDate totals by reading then setting, and
        // logs price and stage points. A product matching no branch, such as AddPower, grants
        // nothing.
        isWaittingAddIapReward = false;
        if (oneIapProductNo == IapProductNo.SpecialBag_chaoZhi)
        {
            // chaoZhi always grants the plain table values with no first-purchase doubling, for
            // example 250 gems added to the current total.
            GameDate.GetOneSmallBagYf();
            int theChaoZhiBagGemNum = GameDate.GetTotalGemNum() + iapSpBag1RewardsNumsArr[0];//250
            GameDate.SetTotalGemNum(theChaoZhiBagGemNum);
            int theChaoZhiBagBombNum = GameDate.GetTotalBombNums() + iapSpBag1RewardsNumsArr[1];//5
            GameDate.SetTotalBombNums(theChaoZhiBagBombNum);
            int theChaoZhiBagLeiDaNum = GameDate.GetTotalLeiDaNums() + iapSpBag1RewardsNumsArr[2];//5
            GameDate.SetTotalLeiDaNums(theChaoZhiBagLeiDaNum);
            GameDate.UpdateTotalPropNumsForAddStepsForOne(iapSpBag1RewardsNumsArr[3]);//5
            GameDate.UpdateTotalPropNumsForHeroPosTrans(iapSpBag1RewardsNumsArr[4]);//5

            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100, iapSpBag1RewardsNumsArr[1]);//5
            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyLeiDa100, iapSpBag1RewardsNumsArr[2]);//5

            BuriedPoint.CollectPriceItemPoint(6);
            BuriedPoint.CollectFirstPriceItemPoint(6);

            int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

            BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
            BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
        }
        else if (oneIapProductNo == IapProductNo.SpecialBag_haoHua)
        {
            // Doubling applies to the first haoHua purchase only, because the once sign set here
            // makes later purchases use 1. On a first purchase 360 * 2 = 720 gems and 10 * 2 = 20
            // of each prop are added. Achievements count the doubled amounts too, and the success
            // menu is told to show doubled numbers.
            int timeTimesNum = 1;
            if (GameDate.GetHasBuyOnceSignForIapHaoHuaBag() == false)
            {
                timeTimesNum = 2;
                iapBuySuccessMenu.isNeedShowDoubleRewardNums = true;
                GameDate.SetHasBuyOnceSignForIapHaoHuaBag();
            }
            else
            {

            }

            GameDate.GetOneBigBagYf();

            int theHaoHuaBagGemNum = GameDate.GetTotalGemNum() + iapSpBag2RewardsNumsArr[0] * timeTimesNum;//360
            GameDate.SetTotalGemNum(theHaoHuaBagGemNum);
            int theHaoHuaBagBombNum = GameDate.GetTotalBombNums() + iapSpBag2RewardsNumsArr[1] * timeTimesNum;//10
            GameDate.SetTotalBombNums(theHaoHuaBagBombNum);
            int theHaoHuaBagLeiDaNum = GameDate.GetTotalLeiDaNums() + iapSpBag2RewardsNumsArr[2] * timeTimesNum;//10
            GameDate.SetTotalLeiDaNums(theHaoHuaBagLeiDaNum);
            GameDate.UpdateTotalPropNumsForAddStepsForOne(iapSpBag2RewardsNumsArr[3] * timeTimesNum);//10
            GameDate.UpdateTotalPropNumsForHeroPosTrans(iapSpBag2RewardsNumsArr[4] * timeTimesNum);//10

            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100, iapSpBag2RewardsNumsArr[1] * timeTimesNum);//10
            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyLeiDa100, iapSpBag2RewardsNumsArr[2] * timeTimesNum);//10

            BuriedPoint.CollectPriceItemPoint(5);
            BuriedPoint.CollectFirstPriceItemPoint(5);

            int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

            BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
            BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
        }
        else if (oneIapProductNo == IapProductNo.GemBag1 || oneIapProductNo == IapProductNo.GemBag1_ios)
        {
            // Uses the same first-purchase doubling as haoHua: 50 * 2 = 100 gems the first time,
            // 50 afterwards. The _ios members share these branches, so they add iapGemNumsArr
            // values rather than iapGemNumsArr_ios ones.
            int timeTimesNum = 1;
            if (GameDate.GetHasBuyOnceSignForCheapestIapGemBag() == false)
            {
                timeTimesNum = 2;
                iapBuySuccessMenu.isNeedShowDoubleRewardNums = true;
                GameDate.SetHasBuyOnceSignForCheapestIapGemBag();
            }
            else
            {

            }
            int theGemNum = 0;
            theGemNum = iapGemNumsArr[0] * timeTimesNum;//50

            BuriedPoint.CollectPriceItemPoint(0);
            BuriedPoint.CollectFirstPriceItemPoint(0);

            int theBagGemNum = GameDate.GetTotalGemNum() + theGemNum;
            GameDate.SetTotalGemNum(theBagGemNum);

            int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

            BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
            BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
        }
        else if (oneIapProductNo == IapProductNo.GemBag2 || oneIapProductNo == IapProductNo.GemBag2_ios)
        {
            int theGemNum = 0;
            theGemNum = iapGemNumsArr[1];//110
            
            BuriedPoint.CollectPriceItemPoint(1);
            BuriedPoint.CollectFirstPriceItemPoint(1);

            int theBagGemNum = GameDate.GetTotalGemNum() + theGemNum;
            GameDate.SetTotalGemNum(theBagGemNum);

            int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

            BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
            BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
        }
        else if (oneIapProductNo == IapProductNo.GemBag3 || oneIapProductNo == IapProductNo.GemBag3_ios)
        {
            int theGemNum = 0;
            theGemNum = iapGemNumsArr[2];//180
            
            BuriedPoint.CollectPriceItemPoint(2);
            BuriedPoint.CollectFirstPriceItemPoint(2);

            int theBagGemNum = GameDate.GetTotalGemNum() + theGemNum;
            GameDate.SetTotalGemNum(theBagGemNum);

            int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

            BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
            BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
        }
        else if (oneIapProductNo == IapProductNo.GemBag4 || oneIapProductNo == IapProductNo.GemBag4_ios)
        {
            int theGemNum = 0;
            theGemNum = iapGemNumsArr[3];//250
            
            BuriedPoint.CollectPriceItemPoint(3);
            BuriedPoint.CollectFirstPriceItemPoint(3);

            int theBagGemNum = GameDate.GetTotalGemNum() + theGemNum;
            GameDate.SetTotalGemNum(theBagGemNum);

            int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

            BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
            BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
        }
        else if (oneIapProductNo == IapProductNo.GemBag5_ios)
        {
            // Returns before any gem, price or stage record is written.
            return;
        }
        else if (oneIapProductNo == IapProductNo.GemBag6_ios)
        {
            return;
        }
        else if(oneIapProductNo == IapProductNo.UnlockMoGu)
        {
            // The unlock is written only when not already unlocked, so a repeat purchase changes
            // nothing.
            if (GameDate.GetIsOnePcUnlock(LevelMapType.Mogu) == false)
            {
                GameDate.SetIsOnePcUnlock(LevelMapType.Mogu);
            }
        }
        else if (oneIapProductNo == IapProductNo.TiYanBag_1Jiao)
        {
            // Each prop is added once per purchase with no doubling. Bombs and LeiDa also advance
            // their achievements by the same counts.
            int theBag1Time1Num = GameDate.GetTotalBombNums() + iapTiYanBagRewardsNumsArr[0];//1
            GameDate.SetTotalBombNums(theBag1Time1Num);
            int theBag1Time2Num = GameDate.GetTotalLeiDaNums() + iapTiYanBagRewardsNumsArr[1];//1
            GameDate.SetTotalLeiDaNums(theBag1Time2Num);
            GameDate.UpdateTotalPropNumsForHeroPosTrans(iapTiYanBagRewardsNumsArr[2]);//1
            GameDate.UpdateTotalPropNumsForAddStepsForOne(iapTiYanBagRewardsNumsArr[3]);//1
            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100, iapTiYanBagRewardsNumsArr[0]);//1
            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyLeiDa100, iapTiYanBagRewardsNumsArr[1]);//1

            BuriedPoint.CollectPriceItemPoint(15);
            BuriedPoint.CollectFirstPriceItemPoint(15);


            // Price points are logged on every purchase. Stage points are logged only on the first
            // TiYan purchase, and only when the EXPERIENCE state is SOQI, RENNETIX or LIHUAN;
            // otherwise the first-purchase sign is not set, so a later purchase under those states
            // still logs them.
            CorSpecification cor = CorSpecification.Instance;
            if (cor.GetCorObjectState(CorSpecification.FunctionCodeType.EXPERIENCE) == CorSpecification.CorType.SOQI
                || cor.GetCorObjectState(CorSpecification.FunctionCodeType.EXPERIENCE) == CorSpecification.CorType.RENNETIX
                || cor.GetCorObjectState(CorSpecification.FunctionCodeType.EXPERIENCE) == CorSpecification.CorType.LIHUAN)
            {
                if (GameDate.GetHasBuyTiYanBagSign() == false)
                {
                    GameDate.SetHasBuyTiYanBagSign();

                    int nextWaittingGStage = GameDate.GetNextWaitToPassLevelIndex();

                    BuriedPoint.CollectIapGameStagePoint(nextWaittingGStage);
                    BuriedPoint.CollectFirstIapGameStagePoint(nextWaittingGStage);
                }
            }
        }
    }
}//class
