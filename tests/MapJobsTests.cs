/*
 * Plays the game end to end through GameSession. Each test launches the mainMenu scene, seeds
 * saved state in the launch callback, then drives it with text commands such as tap, wait, key
 * back, drag and screen. It checks GameDate, PlayerPrefs, the managers' static state and the
 * printed output. Launch seeds the save, OnMap goes on to the level map and waits for the server's
 * data, and Tap presses buttons one after another, failing on any printed error. Purchases end
 * "(answered unpaid)" unless a test sets the static AndroidPlatformInterface.payAnswersPaid, which
 * it must set back afterwards. Until and Shown come from GameSession through the static using.
 */
using System;
using System.Globalization;
using T.Network;
using UnityEngine;
using Xunit;
using static GameSession;

// The title screen, the level map and its menus, and the game-ready panel (scene
// mainMenu), each played through the start's typed commands from a fresh data folder.
[Collection("Engine")]
public class MapJobsTests
{
	// A launch on a fresh data folder. With passed >= 0 it holds a saved game: that many levels
	// passed, every tutorial done, today's sign-in taken, and the given gems.
	static GameSession Launch(int passed = -1, int gems = 0, Action more = null)
	{
		// This is the setup callback. With the default passed of -1 it only sets the gems and runs
		// more, so the game sees a first launch.
		return new GameSession("mainMenu", () =>
		{
			if (passed >= 0)
			{
				tutorialData.SetAllTutorialFinishForTest();
				PlayerPrefs.SetInt("hasPassedBigLvNums_dx", passed);
				// The next level to play is the one after the passed ones: with 3 passed, level 4
				// waits.
				GameDate.SetNextWaitToPassLevelIndex(passed + 1);
				// ToShortDateString follows the current culture, so the stored form changes with
				// it (see the zh-CN case below).
				PlayerPrefs.SetString("todayTime", DateTime.Today.ToShortDateString());
				PlayerPrefs.SetInt("IsGetTodayLoginReward_dx", 0);
			}
			// Gems are set on every launch, so they default to 0.
			GameDate.SetTotalGemNum(gems);
			// This runs last, so it can override any seeded value, as the flag-walk test does with
			// the next level index.
			more?.Invoke();
		});
	}

	// From the title screen to the resting map, once the server's mails, activities and login days
	// are in.
	static GameSession OnMap(int passed, int gems = 0, Action more = null)
	{
		GameSession s = Launch(passed, gems, more);
		// Waits two seconds on the title screen before pressing start.
		s.Run("wait 2", "tap StartBtnPress");
		// The map counts as ready only once the mail and activity buttons are shown and the login
		// activity reports at least one day.
		Until(s, () => Shown("MailBtnPress") && Shown("ActivityBtnPress") && TActivityManager.Instance.GetLoginAwardActivity().LoginData > 0);
		s.Run("wait 0.5");
		return s;
	}

	static int Gems { get { return (int)GameDate.GetTotalGemNum(); } }

	/// <summary>
	/// Presses the buttons in order and waits one second after each. A name ending in #n picks the
	/// nth button of that name (see button in the ore test). Output containing "error:" fails the
	/// test at once. All output is returned for checks such as "(answered unpaid)".
	/// </summary>
	static string Tap(GameSession s, params string[] buttons)
	{
		string printed = "";
		foreach (string b in buttons)
		{
			string one = s.Run("tap " + b, "wait 1");
			Assert.DoesNotContain("error:", one);
			printed += one;
		}
		return printed;
	}

	[Fact]
	public void LaunchChecksTheVersionRegistersAndPlaysTheMenuMusic()
	{
		using GameSession s = Launch();
		// Waits until the version check's network call has succeeded and TUuid.Check() has turned
		// false.
		Until(s, () => TVersion.NetSuccess && !TUuid.Check());
		Assert.True(TVersion.VersionSuccess);
		Assert.Contains("AudioSource 'cross-sceneBGM' plays 'bgmMenu'", s.Output);
		// The screen command lists the visible buttons after "buttons:".
		Assert.Contains("buttons: StartBtnPress", s.Run("wait 2", "screen"));
		Tap(s, "StartBtnPress");
		// On a first launch, start opens the sign-in dock (RewardDock) rather than the map.
		Assert.True(Shown("RewardDock"));
	}

	[Fact]
	public void StartGoesToTheMapAndBackKeysLeadToTheQuitPrompt()
	{
		using GameSession s = OnMap(3);
		Assert.Equal(GameDate.SceneName.BigLv, GameDate.GetCurrentSceneIndex());
		// Back on the map returns to the title (Main). Back on the title opens the quit prompt,
		// whose Cancel closes it and whose Quit asks the host to quit.
		s.Run("key back", "wait 2");
		Assert.Equal(GameDate.SceneName.Main, GameDate.GetCurrentSceneIndex());
		s.Run("key back");
		Tap(s, "Cancel");
		Assert.False(Shown("QuitApp"));
		s.Run("key back");
		s.Run("tap Quit");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void SettingsSwitchMusicOnTheTitleAndSoundOnTheMap()
	{
		using GameSession s = OnMap(3);
		s.Run("key back", "wait 2");
		// On the title, the settings panel's first toggle switches music. On the map, the second
		// toggle, SetMusicOrSound#2, switches sound. Both end off, and closing the panel puts the
		// map back in its Normal state.
		Tap(s, "SettingBtnPressInMainMenu", "SetMusicOrSound", "CloseBtnPress", "StartBtnPress");
		Tap(s, "SettingBtnPress", "SetMusicOrSound#2", "CloseBtnPress");
		Assert.False(GameDate.IsMusic());
		Assert.False(GameDate.IsSound());
		Assert.Equal(GameDate.BigLvShowState.Normal, GameDate.GetCurrBigLvShowState());
	}

	[Fact]
	public void CustomerServicePanelOpensAndClosesOnTheTitleAndTheMap()
	{
		using GameSession s = OnMap(3);
		// The map and the title each have their own customer-service panel. The map tracks its
		// panel as a show state, and the title's panel is checked as a shown object.
		Tap(s, "LianXiKeFuBtnPress");
		Assert.Equal(GameDate.BigLvShowState.lianXiKeFu, GameDate.GetCurrBigLvShowState());
		Tap(s, "CloseLianXiKeFuBtnPress");
		Assert.Equal(GameDate.BigLvShowState.Normal, GameDate.GetCurrBigLvShowState());
		s.Run("key back", "wait 2");
		Tap(s, "LianXiKeFuBtnInMainMenuPress");
		Assert.True(Shown("lianXiKeFuMenuObjInMainMenu"));
		Tap(s, "CloseLianXiKeFuBtnInMainMenuPress");
		Assert.False(Shown("lianXiKeFuMenuObjInMainMenu"));
	}

	[Fact]
	public void MoreGamesAndGiftCodesGoToThePlatformWhichRefusesCodes()
	{
		using GameSession s = Launch(3, 10);
		// The test stays on the title screen throughout.
		s.Run("wait 2");
		// More games is handed to the platform, which prints clickMoreGame.
		Assert.Contains("clickMoreGame", Tap(s, "MoreGameBtnPressInMainMenu"));
		// With no gift-code rewards set, nothing is granted and gems stay at 10.
		Tap(s, "VipBtnPressInMainMenu");
		Assert.Equal(10, Gems);
		AndroidPlatformInterface.giftCodeRewards = "101*100*50|402*400*2";
		// With rewards set, OK on the gift-code panel grants them, and gems rise from 10 to 60.
		Tap(s, "VipBtnPressInMainMenu", "OkBtnPress");
		Assert.Equal(60, Gems);
	}

	[Fact]
	public void MapShowsOpenLevelsScrollsAndWalksTheFlagToANewLevel()
	{
		// Level 12 was just won: the flag walks on to level 13 and opens it.
		using GameSession s = Launch(12, 0, () => { GameDate.SetNextWaitToPassLevelIndex(12); GameDate.SetIsNeedShowAutoAniForOpenNewLv(); });
		// The callback set the next level back to 12 after the seed made it 13, and set the
		// auto-walk flag. Start therefore plays the walk to 13 and opens level 13's ready panel.
		s.Run("wait 2", "tap StartBtnPress");
		Until(s, () => Shown("gameReadyScene"));
		Assert.Equal(13, GameDate.bigLevelIndex);
		Tap(s, "CloseGameReadyBtnPress");
		// Only levels up to the newly opened 13 have buttons.
		string buttons = Buttons(s);
		Assert.Contains("| lvBtn12 | lvBtn13", buttons);
		Assert.DoesNotContain("lvBtn14", buttons);
		float before = GameDate.GetBigLvSceneObjLastAnchorOffsetY();
		// Dragging through several points scrolls the map, which changes the stored anchor offset.
		s.Run("drag 320 300 320 350 320 400 320 450");
		Assert.NotEqual(before, GameDate.GetBigLvSceneObjLastAnchorOffsetY());
	}

	// Also under a device culture whose short dates put the year first.
	[Theory]
	[InlineData(null)]
	[InlineData("zh-CN")]
	public void SignInClaimsTheDayRewardOnce(string culture)
	{
		// The culture is restored in finally, so a failure here does not leave zh-CN in place for
		// later tests.
		CultureInfo was = CultureInfo.CurrentCulture;
		if (culture != null) CultureInfo.CurrentCulture = new CultureInfo(culture);
		try
		{
			using GameSession s = Launch();
			s.Run("wait 2");
			// On a fresh launch, start shows the sign-in. Claiming day 1 records one kept day and
			// 2 Fanqie nutrients.
			Tap(s, "StartBtnPress", "GetRewardButtonPress");
			Assert.Equal(1, PlayerPrefs.GetInt("loginKeepDay_dx"));
			Assert.Equal(2, GameDate.GetOnePcCurrYangFen(LevelMapType.Fanqie));
			// The game-ready panel opens on its own after the claim.
			Until(s, () => GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady);
			Tap(s, "CloseGameReadyBtnPress", "RegistBtnPress");
			Assert.True(Shown("RewardDock"));
			string cards = s.Run("screen");
			// Day 1 is marked as taken, and day 2 is masked as not reached.
			Assert.Contains("dayCard1/hasGetSignObj: sprite (no art)", cards);
			Assert.Contains("dayCard2/notReachedMaskObj: sprite (no art)", cards);
			// A second claim on the same day adds nothing: nutrients are still 2.
			Tap(s, "GetRewardButtonPress");
			Assert.Equal(2, GameDate.GetOnePcCurrYangFen(LevelMapType.Fanqie));
		}
		finally
		{
			CultureInfo.CurrentCulture = was;
		}
	}

	[Fact]
	public void PowerIsBoughtWithGemsAndTheForeverPowerPurchaseEndsUnpaid()
	{
		using GameSession s = OnMap(3, 40, () => { GameDate.SetCurrPower(2); GameDate.SetStoreWholeTimeForLastRecoverPowerInBigLv(); });
		// Pack 1 costs 10 gems for one point: power goes from 2 to 3 and gems from 40 to 30.
		Tap(s, "AddPowerBtnPress", "BuyPowerBtn1Press", "SureToBuyBtnPress");
		Assert.Equal(3, GameDate.GetCurrPower());
		Assert.Equal(30, Gems);
		// Pack 3 costs more than the 30 gems left, so the short-of-gems tip shows.
		Tap(s, "BuyPowerBtn3Press");
		Assert.True(Shown("lessMoneyTipMenuObj"));
		// Pack 4 is the forever-power purchase. It ends unpaid, so power and gems are unchanged.
		Assert.Contains("(answered unpaid)", Tap(s, "CancelBtnPressInLessMenu", "BuyPowerBtn4Press"));
		Assert.Equal(3, GameDate.GetCurrPower());
		Assert.Equal(30, Gems);
	}

	[Fact]
	public void ShopSellsPropsForGemsWithinTheirCapAndGemBagsEndUnpaid()
	{
		using GameSession s = OnMap(3, 100, () => GameDate.SetTotalLeiDaNums(99));
		// The first bundle's price is the price per prop times the bundle size.
		int price = GameDate.propPricesArr_new[0] * GameDate.propNumsArr_new[0];
		// Buys the first bundle, bombs, from the gem page.
		Tap(s, "ShopBtnPress", "ShowGemPageBtnPress", "BuyBtnPress", "OkBtnPress");
		Assert.Equal(GameDate.propNumsArr_new[0], GameDate.GetTotalBombNums());
		Assert.Equal(100 - price, Gems);
		// The second item would pass its cap, since LeiDa was seeded at 99, so the over-cap notice
		// shows instead of a sale.
		Tap(s, "BuyBtnPress#2");
		Assert.Contains("willMoreThanTextObj", s.Run("screen"));
		// A second bomb bundle is bought. A third would cost more than the gems left, so the
		// short-of-gems menu comes up.
		Tap(s, "CloseWillMoreThanMenuBtnPress", "BuyBtnPress", "OkBtnPress", "BuyBtnPress");
		Assert.Contains("CancelBtnPressInLessMenu", Buttons(s));
		// That menu's OK leads to the gem bags. Bag 2 ends unpaid, leaving 100 - 2 × price gems.
		Assert.Contains("(answered unpaid)", Tap(s, "OkBtnPressInLessMenu", "BuyIapGem2BtnPress"));
		Assert.Equal(100 - 2 * price, Gems);
		Assert.Equal(99, GameDate.GetTotalLeiDaNums());
		// Answered paid (this test's own call), the bag's gems are granted and the success menu shows.
		AndroidPlatformInterface.payAnswersPaid = true;
		// The finally block puts the static flag back, so later tests see unpaid answers again.
		try
		{
			Tap(s, "BuyIapGem2BtnPress");
			// iapGemNumsArr[1] is the second bag's gem count.
			Assert.Equal(100 - 2 * price + iapControl.iapGemNumsArr[1], Gems);
			Assert.True(Shown("iapBuySuccessMenuPfb(Clone)"));
		}
		finally
		{
			AndroidPlatformInterface.payAnswersPaid = false;
		}
	}

	[Fact]
	public void TrialBagAndSpecialBagPurchasesEndUnpaid()
	{
		using GameSession s = OnMap(8, 5);
		// The trial bag is offered on the map, and the special bag in level 2's ready panel. Both
		// purchases end unpaid.
		string printed = Tap(s, "TiYanBagOpenBtnPress", "SureToBuyBtnPress", "CloseBtnPress", "lvBtn2", "OpenIapBagBtnPress", "SureToBuyBtnPress");
		// Two unpaid answers, one per purchase. The trial-bag sign, gems and bombs stay as seeded.
		Assert.Equal(2, Count(printed, "(answered unpaid)"));
		Assert.False(GameDate.GetHasBuyTiYanBagSign());
		Assert.Equal(5, Gems);
		Assert.Equal(0, GameDate.GetTotalBombNums());
	}

	[Fact]
	public void HeroesUpgradeWithNutrientsOrGemsAndLockedOnesUnlock()
	{
		using GameSession s = OnMap(12, 400, () => GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, 10));
		Tap(s, "PcUpgradeBtnPress");
		string heroes = s.Run("screen");
		// Hero 8 shows a lock icon under its icon object.
		Assert.Contains("pc8/pcIcoObj/lockSptObj: sprite icon_lock", heroes);
		Assert.DoesNotMatch(@"pc1/\S*lockSptObj", heroes);   // the hero played from the start
		// The 10 Fanqie nutrients are enough to take hero 1 from level 1 to 2.
		Tap(s, "upOrSeeBtnPress", "UpgradeBtnPress");
		Assert.Equal(2, GameDate.GetOnePcLv(1));
		int gems = Gems;
		// The next upgrade is short of nutrients. OK in the tip pays the shortfall in gems, uses
		// up all nutrients and gives level 3.
		Tap(s, "UpgradeBtnPress", "OkBtnPressInLessYfTipMenu");
		Assert.Equal(3, GameDate.GetOnePcLv(1));
		Assert.Equal(0, GameDate.GetOnePcCurrYangFen(LevelMapType.Fanqie));
		Assert.True(Gems < gems);
		// Going straight to the top level is a purchase. It ends unpaid, so the level stays at 3.
		Assert.Contains("(answered unpaid)", Tap(s, "UpToTopBtnPress", "OkBtnPressInUpToTopM"));
		Assert.Equal(3, GameDate.GetOnePcLv(1));
		gems = Gems;
		// upOrSeeBtnPress#8 opens hero 8, Lajiao, which is locked for gems. OK unlocks it and
		// takes GetOnePcGemPrice(8) gems.
		Tap(s, "ClosePcUpgradeChildBtnPress", "upOrSeeBtnPress#8");
		Assert.True(Shown("lockPcForUnIapBuyMenuObj"));
		Tap(s, "OkBtnPressInLpfiM");
		Assert.True(GameDate.GetIsOnePcUnlock(LevelMapType.Lajiao));
		Assert.Equal(gems - GameDate.GetOnePcGemPrice(8), Gems);
	}

	[Fact]
	public void PiecesAreExchangedForPropsAndGemsMakeUpAShortfall()
	{
		// Read before the launch, so the seed holds exactly one set of kind 1.
		int need = GameDate.GetOnePieceNeedNumsToExchangeOneProp(1);
		using GameSession s = OnMap(12, 200, () => GameDate.SetOneExchangePieceNum(1, need));
		// One full set gives one LeiDa prop and leaves no pieces.
		Tap(s, "PieceExchangeBtnPress", "PieceBtnPress", "OkBtnPress");
		Assert.Equal(1, GameDate.GetTotalLeiDaNums());
		Assert.Equal(0, GameDate.GetOneExchangePieceNum(1));
		// Kind 2, with no pieces, is traded for gems. GetNeedGemNumForLessPieceToExchange(2) is
		// read afterwards, while the pieces are still 0, so it gives the price that was paid.
		Tap(s, "PieceBtnPress#2", "ShowUseGemExchangeBtnPress", "OkBtnPress");
		Assert.Equal(1, GameDate.GetTotalBombNums());
		Assert.Equal(200 - GameDate.GetNeedGemNumForLessPieceToExchange(2), Gems);
	}

	[Fact]
	public void AchievementListAndAClaimedAchievementReward()
	{
		// Seeds the count one short of what BuyBomb100 needs.
		int bombs = GameDate.GetOneAchiCompleteNeedNum(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.BuyBomb100));
		using GameSession s = OnMap(3, 100, () => GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100, bombs - 1));
		Tap(s, "AchiBtnPress");
		// The list shows the achievement's percentage as digit sprites; at one short, the test
		// expects num_9 on the first digit object.
		Assert.Contains("achiItemPfb(Clone)/percentPartObj/percentNumsObj/percentNumsObj_0: sprite num_9", s.Run("screen"));
		// Buying a bomb bundle in the shop reaches the count and completes the achievement.
		Tap(s, "CloseBtnPress", "ShopBtnPress", "ShowGemPageBtnPress", "BuyBtnPress");
		int achiId = GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.BuyBomb100);
		Assert.True(GameDate.GetOneAchiCompleteSign(achiId));
		int gems = Gems;
		// OK in the complete menu grants the achievement's gem reward.
		Tap(s, "OkBtnInCompleteAchiMenuPress");
		Assert.Equal(gems + GameDate.GetAchiRewardNumsByAchiId(achiId), Gems);
	}

	[Fact]
	public void OresRefreshAfterFourHoursGiveGemsAndBoxesCostGems()
	{
		// The last refresh was five hours ago, and pickup 1 of it was taken.
		DateTime last = DateTime.Now.AddHours(-5);
		using GameSession s = OnMap(12, 3, () =>
		{
			// The last ore refresh is stored as separate year, month, day and hour values.
			PlayerPrefs.SetInt("lastUpdateKuangYear_dx", last.Year);
			PlayerPrefs.SetInt("lastUpdateKuangMonth_dx", last.Month);
			PlayerPrefs.SetInt("lastUpdateKuangDay_dx", last.Day);
			PlayerPrefs.SetInt("lastUpdateKuangHour_dx", last.Hour);
			OreDate.SetHasTakenUpdateOre1Sign(true);
		});
		// More than four hours have passed since the refresh, so all four slots are filled and the
		// pickup-1 sign is cleared.
		GameObject[] ores = GameObject.Find("OreAndTreasueMenu").GetComponent<OreAndTreasueControl>().fourOreObjArr;
		Assert.All(ores, o => Assert.NotNull(o));
		Assert.False(OreDate.GetHasTakenUpdateOre1Sign());
		// Names the i-th slot's button: the first has no suffix, and the others are #2 to #4.
		Func<int, string> button = i => "oreOrTreasurePfb(Clone)" + (i == 0 ? "" : "#" + (i + 1));
		Func<int, int> product = i => ores[i].GetComponent<oreOrTreasurePfb>().productId;
		// The test needs one slot holding a gem ore and one holding a treasure box.
		int gemOre = Array.FindIndex(ores, o => OreDate.IsGemOre(o.GetComponent<oreOrTreasurePfb>().productId));
		int box = Array.FindIndex(ores, o => !OreDate.IsGemOre(o.GetComponent<oreOrTreasurePfb>().productId));
		// Opening a box costs more than the 3 gems held, so the short-of-gems menu shows.
		Tap(s, button(box), "SureToOpenTreasureBtnPress");
		Assert.True(Shown("lessMoneyForTMenuObj"));
		Tap(s, "closeLessMenuBtnPress", "CloseToOpenTreasureBtnPress");
		// productId counts from 1, so its gem amount sits at index productId - 1.
		int gain = OreDate.productNumsArr_whole[product(gemOre) - 1];
		Tap(s, button(gemOre), "CloseOneValueBtnPress");
		Assert.Equal(3 + gain, Gems);
		// Taking the gem ore empties its slot, leaving 3 filled.
		Assert.Equal(3, Array.FindAll(ores, o => o != null).Length);
	}

	[Fact]
	public void ThirdBigLevelPassedInANewHourOfTheWindowShowsTheOreTutorial()
	{
		// The last refresh was two clock hours ago, and the ore tutorial waits.
		DateTime last = DateTime.Now.AddHours(-2);
		using GameSession s = OnMap(3, 0, () =>
		{
			PlayerPrefs.SetInt("lastUpdateKuangYear_dx", last.Year);
			PlayerPrefs.SetInt("lastUpdateKuangMonth_dx", last.Month);
			PlayerPrefs.SetInt("lastUpdateKuangDay_dx", last.Day);
			PlayerPrefs.SetInt("lastUpdateKuangHour_dx", last.Hour);
			// The tutorial for tapping an ore after passing level 3 is marked as not done.
			PlayerPrefs.SetInt("hasFinishTutorial_ToTapRandomOreBtnWhenPassBigLv3_dx", 0);
		});
		// Two clock hours later, slot 0 is filled and the ore tutorial shows.
		Assert.NotNull(GameObject.Find("OreAndTreasueMenu").GetComponent<OreAndTreasueControl>().fourOreObjArr[0]);
		Assert.True(Shown("tutorialPfb"));
	}

	[Fact]
	public void MailsAreReadAndTheirAttachmentClaimedOnce()
	{
		using GameSession s = OnMap(3);
		// Opens the second mail.
		Tap(s, "MailBtnPress", "OpenMailBtnPress#2");
		Until(s, () => Shown("GetOneMailRewardBtnPress"));
		// The claim is tapped twice with no wait; the gem count below shows it was granted once.
		s.Run("tap GetOneMailRewardBtnPress", "tap GetOneMailRewardBtnPress");
		Until(s, () => Shown("getRewardsMenuPfb(Clone)"));
		Tap(s, "OkBtnPress");
		Assert.Equal(20, Gems);
		// Read and claimed, the mail leaves the list.
		Assert.False(TMailManager._Mails.ContainsKey(1002));
		// The server knows the player after a relaunch: the claimed mail is not offered again.
		s.Relaunch("mainMenu");
		s.Run("wait 2", "tap StartBtnPress");
		// Waits for the mail button and the mail list again after the relaunch.
		Until(s, () => Shown("MailBtnPress") && TMailManager._Mails != null);
		Tap(s, "MailBtnPress");
		// Two of the three mails remain; 1002 is not offered again, and gems are still 20.
		Assert.Equal(2, TMailManager._Mails.Count);
		Assert.False(TMailManager._Mails.ContainsKey(1002));
		Assert.Equal(20, Gems);
	}
	[Fact]
	public void ActivitiesWindowClaimsTheLoginAwardAndSellsPacketsAndProps()
	{
		using GameSession s = OnMap(3, 50);
		Tap(s, "ActivityBtnPress");
		// Four activity pages are listed.
		Assert.Equal(4, Count(Buttons(s), "activityPageBtnPfb(Clone)"));
		// The third page is the login activity.
		Tap(s, "activityPageBtnPfb(Clone)#3");
		Assert.Equal(AListShowState.ShowActivityPage_login, activitysListMenuManager.Instance.currListShowingPageState);
		// Claiming day 1 of the login award gives 10 gems: 50 becomes 60.
		Tap(s, "GetAwardBtnPress");
		Until(s, () => Shown("getRewardsMenuPfb(Clone)"));
		Assert.True(activitysListMenuManager.Instance.theLoginActivity.GetAward(1).State);
		Assert.Equal(60, Gems);
		// The first page sells a packet, which ends unpaid.
		Assert.Contains("(answered unpaid)", Tap(s, "OkBtnPress", "activityPageBtnPfb(Clone)", "BuyBtnPress"));
		// The fourth page sells props for gems: 3 bombs are gained and gems drop.
		Tap(s, "activityPageBtnPfb(Clone)#4", "BuyBtnPress", "OkBtnPress");
		Assert.Equal(3, GameDate.GetTotalBombNums());
		Assert.True(Gems < 60);
		Tap(s, "CloseActivitysListMenuBtnPress");
		Assert.Equal(GameDate.BigLvShowState.Normal, GameDate.GetCurrBigLvShowState());
	}

	[Fact]
	public void DrawerOpensAndClosesAndRedDotsMarkWhatWaits()
	{
		using GameSession s = OnMap(3);
		// Three unread mails wait; today's sign-in is taken.
		Assert.True(Shown("mailRedPointObj"));
		Assert.False(Shown("registRedPointObj"));
		// The drawer state is kept in isDrawerShowing_dx: 1 when open, 0 when closed.
		Tap(s, "DrawerBtnPress");
		Assert.True(drawerMenu.IsDrawerShowing);
		Assert.Equal(1, PlayerPrefs.GetInt("isDrawerShowing_dx"));
		Tap(s, "DrawerBtnPress");
		Assert.Equal(0, PlayerPrefs.GetInt("isDrawerShowing_dx"));
	}

	[Fact]
	public void TheFirstLevelsGuideThePlayer()
	{
		using GameSession s = Launch();
		s.Run("wait 2");
		// On a first launch, after the sign-in reward, the tutorial takes the player to level 1's
		// ready panel.
		Tap(s, "StartBtnPress", "GetRewardButtonPress");
		Until(s, () => Shown("tutorialPfb"));
		Assert.Equal(1, GameDate.bigLevelIndex);
		// The test expects this tutorial's sign to be set while its start button is on screen.
		Assert.True(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapStartBtnInGameReadyForBigLv1Start));
		Assert.Contains("StartGameBtnPress", s.Run("screen"));
	}

	[Fact]
	public void GameReadyShowsTheGoalsChoosesAHeroAndStartsForOnePower()
	{
		using GameSession s = OnMap(12, 0, () => GameDate.SetIsOnePcUnlock(LevelMapType.Luobo));
		// The seed unlocked Luobo. Choosing pc3 stores use type 3.
		Tap(s, "lvBtn3");
		Assert.True(Shown("targetPartObj"));
		Tap(s, "ChoosePcBtnPress", "pc3", "ClosePcChooseMenuBtnPress");
		Assert.Equal(3, GameDate.GetUsePcTypeInGame());
		int power = GameDate.GetCurrPower();
		// Starting costs one power and moves to the Game scene.
		Tap(s, "StartGameBtnPress");
		s.Run("wait 2");
		Assert.Equal(power - 1, GameDate.GetCurrPower());
		Assert.Equal(GameDate.SceneName.Game, GameDate.GetCurrentSceneIndex());
	}

	/// <summary>
	/// Returns everything in the screen output from "buttons:" onward. Substring throws if the
	/// marker is missing, since IndexOf then gives -1.
	/// </summary>
	static string Buttons(GameSession s)
	{
		string screen = s.Run("screen");
		return screen.Substring(screen.IndexOf("buttons:"));
	}

	/// <summary>
	/// Counts overlapping matches, because each search starts one character after the last match:
	/// "aa" in "aaa" counts 2.
	/// </summary>
	static int Count(string text, string part)
	{
		int n = 0;
		for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1)) n++;
		return n;
	}
}
