/*
 * Tests the map scene's menu components by building each one through Make, which adds the
 * component to a new object and fills its serialized references with placeholder objects. Each
 * test then drives the component by direct calls or SendMessage, and checks which child objects
 * turn active, which sprites show and which events fire. The constructor and Dispose bracket every
 * test with a fresh engine reset and a unique temporary data directory, so saved prefs and static
 * menu state don't carry over. The Engine collection keeps these tests from running in parallel
 * with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The rules the map scene's own classes carry: badges, hero buttons, sign-in cards, map pickups
// and their arrows, and the achievement list.
[Collection("Engine")]
public class MapMenuTests : IDisposable
{
	/// <summary>
	/// The Guid suffix gives each test its own directory, because xunit creates a new instance of
	/// the class for every fact.
	/// </summary>
	readonly string dataDir = Path.Combine(Path.GetTempPath(), "security-map-" + Guid.NewGuid().ToString("N"));

	public MapMenuTests()
	{
		// Runs before every fact. The static drag and tap flags below are shared by all
		// components, so they are restored to the tap-allowing values each time, and tests that
		// need blocked taps set them themselves.
		EngineHost.Reset(dataDir);
		EngineHost.BlankComponent = Placeholders.Give;
		DraggingControl.theDragStateType = DraggingControl.DragStateType.WaitToStartDrag;
		DraggingControl.isAllowTapBtnInBigLvScene = true;
	}

	public void Dispose()
	{
		// Clears the static state the tests touch: the engine host and the mail dictionary the
		// badge test fills. The per-test directory is then deleted recursively.
		EngineHost.Reset(null);
		TMailManager._Mails = null;
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}

	// A scene object with the component, its serialized fields filled with blank objects as the
	// start does for missing art.
	static T Make<T>(string name) where T : Component
	{
		T c = new GameObject(name).AddComponent<T>();
		Placeholders.Fill(c);
		return c;
	}

	/// <summary>
	/// Gives the object a numsDsp with an empty numSptsArr. The helpers call it on every number
	/// object a tested component writes to.
	/// </summary>
	static void Nums(GameObject go) { go.AddComponent<numsDsp>().numSptsArr = new GameObject[0]; }

	/// <summary>
	/// Tests check which icon a component picked by the name of the tk2d sprite it currently shows.
	/// </summary>
	static string Sprite(GameObject go) { return go.GetComponent<tk2dSprite>().CurrentSprite.name; }

	[Fact]
	public void BadgesLightForWaitingSignInNewAchievementOpenMailAndUnseenActivity()
	{
		redPointSignControl badges = Make<redPointSignControl>("mainMenu");
		badges.UpdateAllRedPointSigns();
		// With no prefs saved, only the sign-in badge lights.
		Assert.True(badges.registRedPointObj.activeSelf);   // never signed in
		Assert.False(badges.achiRedPointObj.activeSelf);
		Assert.False(badges.mailRedPointObj.activeSelf);
		Assert.False(badges.activityRedPointObj.activeSelf);

		// Today's reward taken; an achievement completed; a read mail with its attachment unclaimed;
		// an open activity page not yet viewed.
		PlayerPrefs.SetString("todayTime", DateTime.Today.ToShortDateString());
		PlayerPrefs.SetInt("IsGetTodayLoginReward_dx", 0);
		GameDate.SetOneAchiCompleteSign(2);
		// This mail counts because it is read, carries an item and has _isGet 0; setting _isGet to
		// 1 later is what clears the mail badge.
		TMailManager._Mails = new Dictionary<long, TMail> { { 7, new TMail { _isRead = 1, _isHaveItem = true, _isGet = 0 } } };
		// With these two objects present and their flags untouched, the activity badge lights. It
		// goes dark below only once all four ShowActivityPoint flags are cleared.
		ActivityPointControl points = new GameObject("ActivityPointControl").AddComponent<ActivityPointControl>();
		new GameObject("activitysMenu").AddComponent<activitysListMenuManager>();
		badges.UpdateAllRedPointSigns();
		Assert.False(badges.registRedPointObj.activeSelf);
		Assert.True(badges.achiRedPointObj.activeSelf);
		Assert.True(badges.mailRedPointObj.activeSelf);
		Assert.True(badges.activityRedPointObj.activeSelf);

		// Opening the list clears the achievement badge; a claimed mail and viewed pages clear theirs.
		GameDate.SetIsNewAchievementCompleteSign(false);
		TMailManager._Mails[7]._isGet = 1;
		points.ShowActivityPoint_loginAward = points.ShowActivityPoint_dailyMisson = false;
		points.ShowActivityPoint_limitPacket = points.ShowActivityPoint_limitShop = false;
		badges.UpdateAllRedPointSigns();
		Assert.False(badges.achiRedPointObj.activeSelf);
		Assert.False(badges.mailRedPointObj.activeSelf);
		Assert.False(badges.activityRedPointObj.activeSelf);
	}

	/// <summary>
	/// Subscribes every event before InitPcBtn and records each one as text in heard. Lock events
	/// append the int they pass, and the choose event appends the hero GameDate holds after the
	/// tap.
	/// </summary>
	static pcBtnInPcChooseMenu HeroButton(LevelMapType hero, List<string> heard)
	{
		pcBtnInPcChooseMenu btn = Make<pcBtnInPcChooseMenu>("pcBtn" + (int)hero);
		Nums(btn.pcLvObj);
		btn.chooseOnePcEvent += () => heard.Add("choose " + GameDate.GetUsePcTypeInGame());
		btn.chooseOnePcLockForAchiUnCompleteEvent += t => heard.Add("achievement " + t);
		btn.chooseOnePcLockForTutorialEvent += t => heard.Add("tutorial " + t);
		btn.chooseOnePcLockForIapEvent += t => heard.Add("buy " + t);
		btn.InitPcBtn((int)hero, new GameObject("bone"));
		return btn;
	}

	[Fact]
	public void LockedHeroButtonShowsItsLockAndOffersTheTipForWhyOnlyUnlockedHeroesAreChosen()
	{
		var heard = new List<string>();
		pcBtnInPcChooseMenu tudou = HeroButton(LevelMapType.Tudou, heard);
		Assert.True(tudou.lockSptObj.activeSelf);
		Assert.False(tudou.pcLvPartObj.activeSelf);
		Assert.Equal("Role_" + (int)LevelMapType.Tudou, Sprite(tudou.pcIcoObj));

		// Each locked hero fires a different event: Tudou gives "achievement 2", Luobo "tutorial
		// 3", Mogu "buy 5" and Qiezi "buy 7". None of them fires choose.
		tudou.SendMessage("ChoosePcBtnPress");
		HeroButton(LevelMapType.Luobo, heard).SendMessage("ChoosePcBtnPress");
		HeroButton(LevelMapType.Mogu, heard).SendMessage("ChoosePcBtnPress");
		HeroButton(LevelMapType.Qiezi, heard).SendMessage("ChoosePcBtnPress");
		Assert.Equal(new[] { "achievement 2", "tutorial 3", "buy 5", "buy 7" }, heard.ToArray());
		// No locked tap changed the game's hero, so it is still Fanqie.
		Assert.Equal((int)LevelMapType.Fanqie, GameDate.GetUsePcTypeInGame());

		// Once bought, the same tap chooses the hero for the game; never while the list is dragged.
		heard.Clear();
		GameDate.SetIsOnePcUnlock(LevelMapType.Qiezi);
		pcBtnInPcChooseMenu qiezi = HeroButton(LevelMapType.Qiezi, heard);
		// While isAllowTapBtnInPcBtn is false the tap is ignored, so the only entry heard gets is
		// "choose 7", from the second tap.
		pcChooseMenuInGameReady.isAllowTapBtnInPcBtn = false;
		qiezi.SendMessage("ChoosePcBtnPress");
		pcChooseMenuInGameReady.isAllowTapBtnInPcBtn = true;
		qiezi.SendMessage("ChoosePcBtnPress");
		Assert.Equal(new[] { "choose 7" }, heard.ToArray());
		// After the refresh the selected mark shows, because Qiezi is now the game's hero, and the
		// lock is hidden, because it was unlocked.
		qiezi.UpdatePcStateLockOrNot();
		Assert.True(qiezi.pcSelectSignObj.activeSelf);
		Assert.False(qiezi.lockSptObj.activeSelf);
	}

	[Fact]
	public void OldUpgradeMenuButtonChoosesUnlockedHeroesAndReportsLockedOnes()
	{
		var heard = new List<string>();
		// Only the unlocked Tudou tap fires choose. After thePcType is switched to Lajiao without
		// re-initializing, the next tap fires the lock sound and then the buy event with 8, and
		// the stored last selection stays Tudou.
		pcBtnInPcUpgradeMenu btn = Make<pcBtnInPcUpgradeMenu>("pcBtn");
		Nums(btn.pcLvObj);
		btn.chooseOnePcEvent += () => heard.Add("choose");
		btn.playLockPcSoundEvent += () => heard.Add("lock sound");
		btn.chooseOnePcLockForIapEvent += t => heard.Add("buy " + t);
		GameDate.SetIsOnePcUnlock(LevelMapType.Tudou);
		btn.InitPcBtn((int)LevelMapType.Tudou, new GameObject("bone"));
		btn.SendMessage("ChoosePcBtnPress");
		btn.thePcType = (int)LevelMapType.Lajiao;
		btn.SendMessage("ChoosePcBtnPress");
		Assert.Equal(new[] { "choose", "lock sound", "buy 8" }, heard.ToArray());
		Assert.Equal(LevelMapType.Tudou, GameDate.GetLastStoreSeltPcEnumTypeInPcUpgradeMenu());
	}

	[Fact]
	public void SignInCardsShowPassedDaysTodayAndDaysAhead()
	{
		rewardRegistDock dock = Make<rewardRegistDock>("RewardDock");
		GameObject[] cards = { dock.dayCard1, dock.dayCard2, dock.dayCard3, dock.dayCard4, dock.dayCard5, dock.dayCard6, dock.dayCard7 };
		foreach (GameObject card in cards) Placeholders.Fill(card.AddComponent<oneDayForReg>());
		// Two kept days with the last login yesterday make today the third day in a row. The
		// states come out as 2 for the two passed cards, 1 for today and 0 for the four ahead,
		// which show the claimed sign, the today light and the not-reached mask respectively.
		PlayerPrefs.SetInt("loginKeepDay_dx", 2);
		// The date goes through the dock's own formatter before CheckDaysAndShowInBigLv receives
		// it.
		string yesterday = dock.GetRightFormatForDayTime(DateTime.Today.AddDays(-1).ToShortDateString());

		dock.CheckDaysAndShowInBigLv(yesterday, true, false);   // a third day in a row, not claimed
		int[] states = Array.ConvertAll(cards, c => c.GetComponent<oneDayForReg>().showState);
		Assert.Equal(new[] { 2, 2, 1, 0, 0, 0, 0 }, states);
		oneDayForReg day3 = cards[2].GetComponent<oneDayForReg>();
		Assert.True(day3.todayLightObj.activeSelf);
		Assert.False(day3.hasGetSignObj.activeSelf || day3.notReachedMaskObj.activeSelf);
		Assert.True(cards[3].GetComponent<oneDayForReg>().notReachedMaskObj.activeSelf);

		dock.GainTheReward();
		Assert.Equal(2, day3.showState);
		Assert.True(day3.hasGetSignObj.activeSelf);
	}

	// The pickup's menu on the same object as the control, as mainMenu has them.
	static OreAndTreasueMenu OreMenu(List<string> heard)
	{
		OreAndTreasueMenu menu = Make<OreAndTreasueMenu>("oreAndTreasureMenu");
		// The control sits on the menu's own object, which is where the arrow test finds it with
		// GetComponent. The sound and gem events get empty handlers, and only the ore and treasure
		// events are recorded.
		Placeholders.Fill(menu.gameObject.AddComponent<OreAndTreasueControl>());
		Nums(menu.numsObj);
		menu.showChildMenuPlaySoundEvent += () => { };
		menu.updateTotalGemEvent += () => { };
		menu.setBigLvStateGetOreEvent += () => heard.Add("ore");
		menu.setBigLvStateGetTreasureEvent += () => heard.Add("treasure");
		return menu;
	}

	static oreOrTreasurePfb Pickup(OreAndTreasueMenu menu, int slot, int posId, int productId)
	{
		oreOrTreasurePfb pickup = Make<oreOrTreasurePfb>("oreOrTreasurePfb");
		pickup.gameObject.AddComponent<tk2dButton>();
		// Parents the pickup under the menu's transform with its slot, position id and product id.
		pickup.InitOreOrTreasure(menu.transform, null, slot, posId, productId);
		return pickup;
	}

	[Fact]
	public void PickupTakesTapsOnlyOnTheRestingMapAndTheFirstTapEndsTheOreTutorial()
	{
		var heard = new List<string>();
		OreAndTreasueMenu menu = OreMenu(heard);
		oreOrTreasurePfb gemOre = Pickup(menu, 1, 4, 9);
		oreOrTreasurePfb box = Pickup(menu, 2, 5, 16);
		// Slot 1 comes back as oreNo 2. Product 9 shows the gem icon and product 16 the treasure
		// sprite.
		Assert.Equal(2, gemOre.oreNo);
		Assert.Equal("icon_gem01", Sprite(gemOre.icoObj));
		Assert.Equal("play_kd_treasure", Sprite(box.icoObj));
		GameDate.SetCurrentSceneIndex(GameDate.SceneName.BigLv);
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		tutorialData.SetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip);
		// The gem total is taken before any tap so the accepted tap's gain of 8 can be checked.
		int gems = (int)GameDate.GetTotalGemNum();

		// Mid-drag and during the glide after it, mainMenu's NormalState is not reached: no tap.
		DraggingControl.theDragStateType = DraggingControl.DragStateType.Dragging;
		gemOre.SendMessage("OreBtnPress");
		DraggingControl.theDragStateType = DraggingControl.DragStateType.DraggingEnd;
		gemOre.SendMessage("OreBtnPress");
		// Neither Dragging nor DraggingEnd lets the tap through: no event fires and the ore
		// tutorial stays unfinished.
		Assert.Empty(heard);
		Assert.False(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3));

		DraggingControl.theDragStateType = DraggingControl.DragStateType.WaitToStartDrag;
		// Back in WaitToStartDrag, the same tap fires the ore event, finishes the tutorial, adds 8
		// gems and sets the update-ore-2 sign.
		gemOre.SendMessage("OreBtnPress");
		Assert.Equal(new[] { "ore" }, heard.ToArray());
		Assert.True(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3));
		Assert.Equal(gems + 8, (int)GameDate.GetTotalGemNum());
		Assert.True(OreDate.GetHasTakenUpdateOre2Sign());

		// The map is no longer resting while the ore menu is up.
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.GetOreMenu);
		box.SendMessage("OreBtnPress");
		// Under GetOreMenu the box tap adds nothing, so heard still holds only "ore".
		Assert.Equal(new[] { "ore" }, heard.ToArray());
	}

	[Fact]
	public void ArrowsPointToPickupsScrolledOffTheScreen()
	{
		OreAndTreasueMenu menu = OreMenu(new List<string>());
		oreArrowControl arrows = Make<oreArrowControl>("oreArrowControl");
		arrows.oreAndTreasureCtrlObj = menu.gameObject;
		// The top at 500 and the bottom at -500 bound the band the arrows treat as on screen.
		arrows.screenTopTrans.position = new Vector3(0, 500, 0);
		arrows.screenBottomTrans.position = new Vector3(0, -500, 0);
		OreAndTreasueControl control = menu.GetComponent<OreAndTreasueControl>();
		control.fourOreObjArr = new GameObject[4];
		control.fourOreObjArr[0] = Pickup(menu, 0, 0, 9).gameObject;
		// The only pickup sits at 800, above the top, so only the up arrow lights.
		control.fourOreObjArr[0].transform.position = new Vector3(0, 800, 0);

		arrows.CheckAndShowUpDownArrowForOre();
		Assert.True(arrows.upArrowObj.activeSelf);
		Assert.False(arrows.downArrowObj.activeSelf);

		control.fourOreObjArr[0].transform.position = new Vector3(0, -900, 0);
		control.fourOreObjArr[1] = Pickup(menu, 1, 1, 9).gameObject;
		// The first pickup is now at -900, below the bottom, and the second at 0 lies inside the
		// band. That lights only the down arrow, so an on-screen pickup adds no arrow.
		control.fourOreObjArr[1].transform.position = new Vector3(0, 0, 0);
		arrows.CheckAndShowUpDownArrowForOre();
		Assert.False(arrows.upArrowObj.activeSelf);
		Assert.True(arrows.downArrowObj.activeSelf);

		// Deactivating the only off-screen pickup turns the down arrow off, so inactive pickups
		// are skipped.
		control.fourOreObjArr[0].SetActive(false);   // taken
		arrows.CheckAndShowUpDownArrowForOre();
		Assert.False(arrows.downArrowObj.activeSelf);
	}

	static achiItemPfbInListMenu[] Rows(achiListMenu list)
	{
		// GetComponentsInChildren is called without includeInactive, so rows on inactive objects
		// are not counted.
		return list.achiItemsParentObj.GetComponentsInChildren<achiItemPfbInListMenu>();
	}

	[Fact]
	public void AchievementListHasARowPerAchievementAndRedrawsOnesFinishedSince()
	{
		// The list builds its rows from this registered prefab builder, and each built row gets
		// numsDsp on its reward and percent number objects.
		EngineHost.PrefabBuilders["achiItemPfb"] = () =>
		{
			achiItemPfbInListMenu item = Make<achiItemPfbInListMenu>("achiItemPfb");
			Nums(item.rewardNumsObj);
			Nums(item.percentNumsObj);
			return item.gameObject;
		};
		achiListMenu list = Make<achiListMenu>("achiMenu");
		int closed = 0;
		list.closeAchiListMenuEvent += () => closed++;

		list.InitAchiListMenu();
		Assert.True(list.achiListMenuObj.activeSelf);
		Assert.Equal(GameDate.achievementNums, Rows(list).Length);
		achiItemPfbInListMenu third = Rows(list)[2];
		// Before achievement 3 is completed, the third row shows icon_hg06.
		Assert.Equal("icon_hg06", Sprite(third.achiIcoObj1));

		GameDate.SetOneAchiCompleteSign(3);
		list.CloseBtnPress();
		list.InitAchiListMenu();
		// Reopening keeps one row per achievement instead of adding more. The row object held from
		// the first opening is the one redrawn as finished, with the icon GetAchievementIcoName(3)
		// returns.
		Assert.Equal(GameDate.achievementNums, Rows(list).Length);
		Assert.True(third.hasFinishSelfAchi);
		Assert.Equal(GameDate.GetAchievementIcoName(3), Sprite(third.achiIcoObj1));

		list.CloseBtnPress();
		Assert.False(list.achiListMenuObj.activeSelf);
		// Each CloseBtnPress fires the close event once, giving 2 across the two closes, and
		// leaves the menu object hidden.
		Assert.Equal(2, closed);
	}
}
