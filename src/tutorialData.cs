 /*
  * Maps each step of a tutorial sequence, named by the TutorialType enum, to display data, and
  * records which steps the player has finished. Three lookup methods turn a step into an image
  * sprite name, a tip name taken from teachWord members, and an integer sign of 0, 1 or 2.
  * Completion is kept per step in Unity PlayerPrefs under a key built from the enum member name:
  * SetHasFinishOneTutorialSign writes it, GetHasFinishOneTutorialSign reads it, and
  * SetAllTutorialFinishForTest writes it for every step except None. The class holds no fields, so
  * all state between calls lives in PlayerPrefs.
  */
 using UnityEngine;

/// <summary>
/// Static-only class, so callers use its methods directly and there is no instance to set up first.
/// </summary>
public static class tutorialData
{
	/// <summary>
	/// Explicit values run from 1 to 41 with no gaps, and None is 0. The stored keys use the member
	/// names, not the numbers, so renaming a member moves its finished flag to a new key and the
	/// old saved value is no longer read. A new member also needs cases in both switch methods and
	/// a line in SetAllTutorialFinishForTest to be covered there.
	/// </summary>
	public enum TutorialType
	{
		/// <summary>
		/// None has no case in either switch, so it takes the default paths: a null tip name with a
		/// log line, a sign of 0, and the fallback image name.
		/// </summary>
		None = 0,
		
		ToOpenGameReadyMenuForBigLv1 = 1,
		
		ToTapStartBtnInGameReadyForBigLv1Start = 2,
		
		ToTapBigLv2Btn = 3,
		
		ToTapStartBtnInGameReadyForBigLv2Start = 4,
		
		ToTapBigLv3Btn = 5,
		
		ToTapStartBtnInGameReadyForBigLv3Start = 6,
		
		ToTapRandomOreBtnWhenPassBigLv3 = 7,
		
		GetYfEnoughToUpgradePcTip = 8,
		
		ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3 = 9,
		
		ToTapFanQieUpgradeBtnInPcUpgradeMainMenu = 10,		
		
		YfEnoughTipInPcUpgradeMenu = 11,
		
		ToTapFanQieUpgradeBtnInPcUpgradeChildMenu = 12,
		
		ShowTipForFanQieUpgradeSuccess = 13,
		
		ShowTipForHowToUpgradePc = 14,
		
		ToTapClosePcUpgradeChildMenuBtn = 15,
		
		ToTapCloseBtnInPcUpgradeMenu = 16, 
		
		ToTapBigLv4Btn = 17,
		
		ToTapStartBtnInGameReadyForBigLv4Start = 18,
		
		ToTapBigLv5Btn = 19,
		
		ToTapStartBtnInGameReadyForBigLv5Start = 20,
		
		ToTapBigLv6Btn = 21,
		
		ToTapStartBtnInGameReadyForBigLv6Start = 22,
		
		ToTapBigLv7Btn = 23,
		
		ToTapStartBtnInGameReadyForBigLv7Start = 24,
		
		ToTapBigLv8Btn = 25,
		
		ToTapStartBtnInGameReadyForBigLv8Start = 26,
		
		ToTapPieceExchangeBtnInMapWhenPassBigLv8 = 27,
		
		pieceEnoughTipInPieceExchangeMenu = 28,
		
		ToTapLeiDaExchangeBtnInPieceExchangeMenu = 29,
		
		ToTapOkBtnInLeiDaExchangeSuccessMenu = 30,

		ShowTipForHowToExchangePiece = 31,
		
		ToTapOkBtnForFinishTutorial = 32,
		
		ToTapBigLv9Btn = 33,

		ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial = 34,
		
		ToTapLuoBoBtnInPcChooseMenu = 35,
		
		ToTapSureBtnInPcChooseMenu = 36,

		ToTapStartBtnInGameReadyAfterChooseLuoBo = 37,
		
		ToTapGoShopBtnInGameReadyForLessPower = 38,
		
		ShowTipForBuyIapPowerInBuyPowerMenu = 39,
		
		ToTapIapBagBtnInGameReadyForBigLvX6 = 40,
		
		ShowTimeConditionInGameReadyReadyForFirstTime = 41,
	}
	
	/// <summary>
	/// Chooses the image sprite name with an if-else chain whose fallback is sx_jc04. Only
	/// ShowTipForHowToExchangePiece and ToTapOkBtnForFinishTutorial get other names, so
	/// ToTapBigLv2Btn, None or any other step returns sx_jc04.
	/// </summary>
	public static string GetTutorialImgSptName(TutorialType currTutorialType)
	{
		string currTutorialImgSptName = "sx_jc04" ;
		// Gives the same name as the fallback, so for this step the result would be the same
		// without this branch.
		if(TutorialType.ShowTipForHowToUpgradePc == currTutorialType) currTutorialImgSptName = "sx_jc04";
		else if(TutorialType.ShowTipForHowToExchangePiece == currTutorialType) currTutorialImgSptName = "sx_jc08";
		else if(TutorialType.ToTapOkBtnForFinishTutorial == currTutorialType) currTutorialImgSptName = "Role_3";
		
		// Never returns null, unlike GetTutorialTipSptName, because the variable starts with a
		// name.
		return currTutorialImgSptName;
	}
	
	/// <summary>
	/// Selects the tip name for a step through a switch. There are three kinds of result: a
	/// teachWord member for most steps, string.Empty for two steps, and null plus a log line for
	/// None or for any integer cast to TutorialType outside 1 to 41.
	/// </summary>
	public static string GetTutorialTipSptName(TutorialType currTutorialType)
	{
		// Starts as null so that an unmatched type comes back as null rather than as any name.
		string currTutorialTipSptName = null;
		
		switch(currTutorialType)
		{
		// Both level-one steps return the same teachWord member, huanYing_01, so a caller cannot
		// tell these two steps apart by their tip name.
		case TutorialType.ToOpenGameReadyMenuForBigLv1:
			currTutorialTipSptName = teachWord.huanYing_01;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv1Start:
			currTutorialTipSptName = teachWord.huanYing_01;
			break;
			
		case TutorialType.ToTapBigLv2Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv2_07;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv2Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv2_08;
			break;
			
		case TutorialType.ToTapBigLv3Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv3_12;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv3Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv3_13;
			break;
			
		case TutorialType.ToTapRandomOreBtnWhenPassBigLv3:
			currTutorialTipSptName = teachWord.suiJiKuangDianWeiZhiZhiShi_20;
			break;
			
		case TutorialType.GetYfEnoughToUpgradePcTip:
			currTutorialTipSptName = teachWord.dianJiBaoXiangHuoDeYangFen_21;
			break;
			
		case TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3:
			currTutorialTipSptName = teachWord.kaiFangJueSeAnNiu_22;
			break;
			
		case TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu:
			// Returns an empty string rather than null, so a caller can tell this step from the
			// unmatched default by empty versus null.
			currTutorialTipSptName = string.Empty;
			break;
			
		case TutorialType.YfEnoughTipInPcUpgradeMenu:
			currTutorialTipSptName = teachWord.yangFenShuLiangTiShi_23;
			break;
			
		case TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu:
			currTutorialTipSptName = teachWord.shengJiCaoZuo_24;
			break;
			
		case TutorialType.ShowTipForFanQieUpgradeSuccess:
			currTutorialTipSptName = teachWord.shengJiWanCheng_25;
			break;
			
		case TutorialType.ShowTipForHowToUpgradePc:
			currTutorialTipSptName = teachWord.shengJiFuZhu_26;
			break;
			
		case TutorialType.ToTapClosePcUpgradeChildMenuBtn:
			// Same as above: an empty string, not null, for this step.
			currTutorialTipSptName = string.Empty;
			break;
			
		case TutorialType.ToTapCloseBtnInPcUpgradeMenu:
			currTutorialTipSptName = teachWord.fanHuiDaDiTu_toLv4_27;
			break;
			
		case TutorialType.ToTapBigLv4Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv4_28;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv4Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv4_29;
			break;
			
		case TutorialType.ToTapBigLv5Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv5_32;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv5Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv5_33; 
			break;
			
		case TutorialType.ToTapBigLv6Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv6_34; 
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv6Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv6_35; 
			break;
			
		case TutorialType.ToTapBigLv7Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv7_40;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv7Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv7_41;
			break;
			
		case TutorialType.ToTapBigLv8Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv8_42;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyForBigLv8Start:
			currTutorialTipSptName = teachWord.kaiShiYouXiYinDao_toLv8_43;
			break;
			
		case TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8:
			currTutorialTipSptName = teachWord.daDiTuKaiFangDuiHuanAnNiu_53;
			break;
			
		case TutorialType.pieceEnoughTipInPieceExchangeMenu:
			currTutorialTipSptName = teachWord.suiPianShuLiangTiSheng_54;
			break;
			
		case TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu:
			currTutorialTipSptName = teachWord.duiHuanDianJiTiShi_55;
			break;
			
		case TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu:
			currTutorialTipSptName = teachWord.duiHuanChengGongTiShi_56;
			break;
			
		case TutorialType.ShowTipForHowToExchangePiece:
			currTutorialTipSptName = teachWord.duiHuanGuiZeShuoMing_57;
			break;
			
		case TutorialType.ToTapOkBtnForFinishTutorial:
			currTutorialTipSptName = teachWord.songLuoBo_58;
			break;
			
		// This level-nine step has its own case, separate from the level two to eight pattern of
		// one tap step and one start step.
		case TutorialType.ToTapBigLv9Btn:
			currTutorialTipSptName = teachWord.xiaYiGuanYinDao_toLv9_58_2;
			break;
			
		case TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial:
			currTutorialTipSptName = teachWord.dianJiQieHuanAnNiu_59;
			break;
			
		case TutorialType.ToTapLuoBoBtnInPcChooseMenu:
			currTutorialTipSptName = teachWord.dianJiLuoBoTe_60;
			break;
			
		case TutorialType.ToTapSureBtnInPcChooseMenu:
            currTutorialTipSptName = teachWord.dianJiQueDing_61;
			break;
			
		case TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo:
			currTutorialTipSptName = teachWord.dianJiKaiShi_62;
			break;
			
		case TutorialType.ToTapGoShopBtnInGameReadyForLessPower:
			currTutorialTipSptName = teachWord.tiLiZhiGouMaiYinDao_81; 
			break;
			
		case TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu:
			currTutorialTipSptName = teachWord.tiLiZhiGouMaiYinDao_82; 
			break;
			
		case TutorialType.ToTapIapBagBtnInGameReadyForBigLvX6:
			currTutorialTipSptName = teachWord.tanChuChaoZhiLiBaoGouMaiYinDao_90; 
			break;
			
		case TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime:
			currTutorialTipSptName = teachWord.diYiCiShiJianWeiGuanKaTiaoJian_91; 
			break;
			
		// Reached for None and for any integer cast to TutorialType that matches no case; the
		// variable stays null, and the log only reports it, so the caller still gets null.
		default:
			Debug.Log("Error in get tutorial tip spt name!!! currTutorialType.=" + currTutorialType);
			break;
		}
		
		// A caller may receive null, an empty string, or a teachWord value, depending on the step.
		return currTutorialTipSptName;
	}
	
	/// <summary>
	/// Reads the finished flag for one step. The key is a fixed prefix, the member name from
	/// ToString and a fixed suffix, so ToTapBigLv2Btn reads hasFinishTutorial_ToTapBigLv2Btn_dx. An
	/// integer outside the enum turns into its digits, for example hasFinishTutorial_42_dx.
	/// </summary>
	public static bool GetHasFinishOneTutorialSign(TutorialType toCheckTutorialType)
	{
		string currPlayerPrefsRecordFlagName = "hasFinishTutorial_" + toCheckTutorialType.ToString() + "_dx";
		// A missing key reads as the default 0 and so as not finished. Any stored value other than
		// 0 counts as finished, not only the 1 that the setter writes.
		return (PlayerPrefs.GetInt(currPlayerPrefsRecordFlagName, 0) == 0)?false:true;
	}
	
	/// <summary>
	/// Marks one step finished by storing 1 under the key the getter builds. The two key
	/// expressions must stay identical, or reads will miss what was written. Calling it again only
	/// writes 1 again, and nothing in this class sets a flag back to 0.
	/// </summary>
	public static void SetHasFinishOneTutorialSign(TutorialType theTutorialType)
	{
		string currPlayerPrefsRecordFlagName = "hasFinishTutorial_" + theTutorialType.ToString() + "_dx";
		// Written through PlayerPrefs, so the flag is shared with every other reader of the same
		// key and not held in this class.
		PlayerPrefs.SetInt(currPlayerPrefsRecordFlagName, 1);
	}
	
	/// <summary>
	/// Marks all 41 steps finished, one call per member from 1 to 41 in enum order, leaving None
	/// unset. A member added to the enum is not covered until a line is added here as well.
	/// </summary>
	public static void SetAllTutorialFinishForTest()
	{
		SetHasFinishOneTutorialSign(TutorialType.ToOpenGameReadyMenuForBigLv1);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv1Start);
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv2Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv2Start);
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv3Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv3Start);
		SetHasFinishOneTutorialSign(TutorialType.ToTapRandomOreBtnWhenPassBigLv3);
		SetHasFinishOneTutorialSign(TutorialType.GetYfEnoughToUpgradePcTip);
		SetHasFinishOneTutorialSign(TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu);
		SetHasFinishOneTutorialSign(TutorialType.YfEnoughTipInPcUpgradeMenu);
		SetHasFinishOneTutorialSign(TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu);
		SetHasFinishOneTutorialSign(TutorialType.ShowTipForFanQieUpgradeSuccess);
		SetHasFinishOneTutorialSign(TutorialType.ShowTipForHowToUpgradePc);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapClosePcUpgradeChildMenuBtn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapCloseBtnInPcUpgradeMenu);
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv4Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv4Start);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv5Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv5Start);
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv6Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv6Start);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv7Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv7Start);
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv8Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyForBigLv8Start);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8);
		SetHasFinishOneTutorialSign(TutorialType.pieceEnoughTipInPieceExchangeMenu);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu);
		SetHasFinishOneTutorialSign(TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu);
		SetHasFinishOneTutorialSign(TutorialType.ShowTipForHowToExchangePiece);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapOkBtnForFinishTutorial);
		SetHasFinishOneTutorialSign(TutorialType.ToTapBigLv9Btn);
		SetHasFinishOneTutorialSign(TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapLuoBoBtnInPcChooseMenu);
		SetHasFinishOneTutorialSign(TutorialType.ToTapSureBtnInPcChooseMenu);
		SetHasFinishOneTutorialSign(TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo);
		
		SetHasFinishOneTutorialSign(TutorialType.ToTapGoShopBtnInGameReadyForLessPower);
		SetHasFinishOneTutorialSign(TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu);
		SetHasFinishOneTutorialSign(TutorialType.ToTapIapBagBtnInGameReadyForBigLvX6);
		
		// Last value in the enum, so after this call every step from 1 to 41 reads as finished in
		// GetHasFinishOneTutorialSign.
		SetHasFinishOneTutorialSign(TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime);
	}
	
	/// <summary>
	/// Returns an integer sign per step through a switch, using only 0, 1 and 2. The value 1 goes
	/// only to ShowTipForHowToUpgradePc and ShowTipForHowToExchangePiece, two of the steps that
	/// also get their own image in GetTutorialImgSptName. 2 goes to many tip and tap steps, and the
	/// rest get 0, as does None through the default.
	/// </summary>
	public static int GetIsShowTipMenuForImgSign(TutorialType currTutorialType)
	{
		// Starts at 0 so the default case, after logging, returns 0 like the steps that set 0
		// explicitly.
		int infoResultForIsShowTutorialTipMenuForImg = 0;
		switch(currTutorialType)
		{
			//新手教程部分
			case TutorialType.ToOpenGameReadyMenuForBigLv1:
				// The two level-one steps differ here: opening the menu gives 0 while tapping
				// start gives 2, although GetTutorialTipSptName gives both the same tip name.
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv1Start:			
				// 2, the same as most steps outside the level tap-and-start pairs from level two
				// onward.
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			case TutorialType.ToTapBigLv2Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv2Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
			
			case TutorialType.ToTapBigLv3Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv3Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapRandomOreBtnWhenPassBigLv3:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.GetYfEnoughToUpgradePcTip:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapPcUpgradeBtnInMapWhenGetEnoughYfAndPassBigLv3:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeMainMenu:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.YfEnoughTipInPcUpgradeMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapFanQieUpgradeBtnInPcUpgradeChildMenu:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;

			case TutorialType.ShowTipForFanQieUpgradeSuccess:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			case TutorialType.ShowTipForHowToUpgradePc:
				// One of only two steps that get 1; the other is ShowTipForHowToExchangePiece
				// further down.
				infoResultForIsShowTutorialTipMenuForImg = 1;
				break;
			
			case TutorialType.ToTapClosePcUpgradeChildMenuBtn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
			
			case TutorialType.ToTapCloseBtnInPcUpgradeMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapBigLv4Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv4Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapBigLv5Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv5Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapBigLv6Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv6Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapBigLv7Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv7Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapBigLv8Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapStartBtnInGameReadyForBigLv8Start:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.pieceEnoughTipInPieceExchangeMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			case TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			case TutorialType.ShowTipForHowToExchangePiece:
				infoResultForIsShowTutorialTipMenuForImg = 1;
				break;

			case TutorialType.ToTapOkBtnForFinishTutorial:
				// Gets 0 even though GetTutorialImgSptName gives this step its own image, Role_3,
				// so the sign does not simply follow whether a step has a special image.
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapBigLv9Btn:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
				
			case TutorialType.ToTapChoosePcBtnInGameReadyAterFinishNewPlayerTutorial:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapLuoBoBtnInPcChooseMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			case TutorialType.ToTapSureBtnInPcChooseMenu:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
			
			case TutorialType.ToTapStartBtnInGameReadyAfterChooseLuoBo:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
			
			case TutorialType.ToTapGoShopBtnInGameReadyForLessPower:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			case TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
			
			case TutorialType.ToTapIapBagBtnInGameReadyForBigLvX6:
				infoResultForIsShowTutorialTipMenuForImg = 0;
				break;
			
			case TutorialType.ShowTimeConditionInGameReadyReadyForFirstTime:
				infoResultForIsShowTutorialTipMenuForImg = 2;
				break;
				
			// Reached for None or an out-of-range integer; it only logs, and the result stays 0.
			default:
				Debug.Log("Error for is show tutorial tip menu for Img!!! currTutorialType.=" + currTutorialType);
				break;
		}
		
		// Always 0, 1 or 2, since no case sets any other value.
		return infoResultForIsShowTutorialTipMenuForImg;
	}
}
