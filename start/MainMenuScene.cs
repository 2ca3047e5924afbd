// The scene "mainMenu": the title screen, the level map and its menus, and the game-ready panel,
// built with plain Unity API as the scene file holds them. World units are screen pixels with the
// origin at the lower left, as the tk2d camera shows them.
using UnityEngine;
using static Parts;

/// <summary>
/// Builds the mainMenu scene in code. Register puts Build into EngineHost.SceneBuilders. Build
/// creates the camera, then the mainMenu object, then each menu through a helper that returns the
/// menu's root for the matching mainMenu field. All helpers share the static camera ui. Objects are
/// made with the Parts helpers, and a false flag passed to them creates the object inactive. The
/// last step of Build gives ui to every button that still has no view camera.
/// </summary>
static class MainMenuScene
{
	/// <summary>
	/// Only stores the builder, and nothing is created until the scene is built. Each LeftEmpty
	/// entry is the scene name, a dot and the name of a mainMenu field that Build leaves unset.
	/// </summary>
	public static void Register()
	{
		// The key must match the scene's exact name. Assigning by key replaces any builder stored
		// earlier under it.
		EngineHost.SceneBuilders["mainMenu"] = Build;
		// Build uses MapPrefabs.Machine, AchiCheck and LessMoney, so MapPrefabs is registered
		// together with this scene.
		MapPrefabs.Register();
		// The code makes these itself when it finds them empty: the setting panel, the trial-bag
		// menu and the activity manager.
		foreach (string f in new[] { "settingMenuObj", "tiYanBagMenuObj", "tActivityManagerObj" }) Placeholders.LeftEmpty.Add("mainMenu." + f);
	}

	/// <summary>
	/// Set at the start of Build and read by every helper below for anchors, buttons and menu
	/// cameras. Being static, it holds the camera of the most recent Build, and each Build replaces
	/// it before any helper runs.
	/// </summary>
	static Camera ui;

	static void Build()
	{
		// The camera comes first because every later helper reads ui.
		GameObject camObj = Go(null, "tk2dCamera");
		// The MainCamera tag is what Camera.main looks up.
		camObj.tag = "MainCamera";
		ui = camObj.AddComponent<Camera>();
		camObj.AddComponent<tk2dCamera>();
		// Sits at the screen centre and uses half the screen height as its orthographic size, so
		// one world unit is one pixel. On a 640 by 960 screen it sits at 320, 480, -10 with size
		// 480 and sees y from 0 to 960. The fixed positions used below, such as 320, 480 for
		// centred menus, match this centre only on that screen size.
		camObj.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -10f);
		ui.orthographicSize = Screen.height / 2f;

		// These scene-wide objects are made with no parent, outside the mainMenu hierarchy.
		Add<CrossSceneBGM>(null, "cross-sceneBGM").gameObject.AddComponent<AudioSource>();
		Add<ScreenScale>(null, "ScreenScale");
		// Kept so AddPower can give addPowerMenu the iapControl object.
		var iap = Add<iapControl>(null, "iapControl");
		Add<ActivityPointControl>(null, "ActivityPointControl");
		MapPrefabs.Machine(null);

		// The mainMenu object also carries the drag and red-dot controls. drag goes to Map and
		// OreMenu, and red goes to RedPoints.
		var m = Add<mainMenu>(null, "mainMenu");
		m.gameObject.AddComponent<AudioSource>();
		var drag = m.gameObject.AddComponent<DraggingControl>();
		var red = m.gameObject.AddComponent<redPointSignControl>();

		// The order matters. Map must run before Hud, OreMenu and RedPoints, which read
		// m.bigSelectSceneObj, m.bigLvBtnsParentObj and the screen anchors. Hud must run before
		// RedPoints, which hangs its dots on the buttons and the drawer that Hud stores in m.
		TitleScreen(m);
		Map(m, drag);
		Hud(m);
		// Each helper returns its menu's root object, which is kept in the matching mainMenu
		// field.
		m.registDockObj = SignIn(m);
		m.addPowerDockObj = AddPower(m, iap);
		m.oreAndTreasureMenuObj = OreMenu(m, drag);
		m.gameReadySceneObj = GameReady(m);
		m.shopSceneObj_android = Shop(m);
		m.pieceExchangeMenuObj = PieceExchange(m);
		m.achiMenuObj = AchiList(m);
		m.achiCompleteCheckObj = MapPrefabs.AchiCheck(m);
		m.pcUpMenuObj = PcUpgrade(m);
		m.mailMenuObj = Mail(m);
		m.activitysMenuObj = Activities(m);
		RedPoints(m, red);

		// Runs last so it sees every object built above. Only buttons whose viewCamera is still
		// null get ui, and GetComponents also covers objects that carry more than one button.
		foreach (GameObject go in EngineHost.SceneObjects)
			foreach (tk2dButton b in go.GetComponents<tk2dButton>()) if (b.viewCamera == null) b.viewCamera = ui;
	}

	// The title screen: start, settings, more games, VIP code and customer service.
	static void TitleScreen(mainMenu m)
	{
		GameObject t = m.mainMenuSceneObj = Go(m, "mainMenuScene");
		// Parented to m rather than to the title screen and created inactive, so it does not
		// follow mainMenuSceneObj when the title screen is hidden.
		m.bgObj_showWhenLoading = Spr(m, "bgObj_showWhenLoading", null, false);
		m.mainMenuSpineAniObj = SpineObj(t, "mainMenuSpineAniObj");
		m.startBtnObjInMainMenuScene = Btn(t, "StartBtnPress", m);
		m.settingBtnObjInMainMenuScene = Btn(t, "SettingBtnPressInMainMenu", m);
		m.moreBtnObjInMainMenuScene = Btn(t, "MoreGameBtnPressInMainMenu", m);
		// Made with no target. The vipInputRewardControl on it is given ui to anchor its popup.
		m.vipBtnObjInMainMenuScene = Btn(t, "VipBtnPressInMainMenu", null);
		m.vipBtnObjInMainMenuScene.AddComponent<vipInputRewardControl>().thePopMenuAnchorCamera = ui;
		m.yiXinLabelObjInMainMenuScene = Spr(t, "yiXinLabelObj");
		m.lianXiKeFuBtnObjInMainMenuScene = Btn(t, "LianXiKeFuBtnInMainMenuPress", m);
		// Starts inactive and holds its own close button, so that button only shows together with
		// the menu.
		m.lianXiKeFuMenuObjInMainMenu = Go(t, "lianXiKeFuMenuObjInMainMenu", false);
		Btn(m.lianXiKeFuMenuObjInMainMenu, "CloseLianXiKeFuBtnInMainMenuPress", m);
		m.QuitApp = Prompt(m, "QuitApp", "Quit", "Cancel");
	}

	// A prompt that QuitGame answers: Quit leaves the game, Cancel hides the prompt.
	static GameObject Prompt(mainMenu m, string name, params string[] buttons)
	{
		// Starts inactive. Each name becomes a button that is a child of the QuitGame object and
		// targets it, in the order given.
		var q = Add<QuitGame>(m, name, false);
		foreach (string b in buttons) Btn(q, b, q);
		return q.gameObject;
	}

	// The level map scrolls: DraggingControl moves it through its camera anchor's pixel offset,
	// between the bottom limit (offset 0, the first levels) and the top one (MoveYEnd's 13180).
	static void Map(mainMenu m, DraggingControl drag)
	{
		GameObject map = m.bigSelectSceneObj = Go(m, "bigSelectScene");
		// Anchored at the lower left of ui, so with a zero offset the map's origin is the screen's
		// lower-left corner.
		var anchor = map.AddComponent<tk2dCameraAnchor>();
		anchor.AnchorCamera = ui;
		anchor.AnchorPoint = tk2dBaseSprite.Anchor.LowerLeft;
		// posInMainMenu's path starts 200 above this point and runs down.
		m.bigLvBtnsParentObj = At(Go(map, "bigLvBtnsParentObj"), 320, 480);
		m.playerFlagObj = Spr(map, "playerFlagObj");
		// These limit markers are children of m, not of the map, so they stay put while the map
		// scrolls. The bottom one is at y 0 and the top one at y 13180; left and right are at x 0
		// and 640 on the middle line, y 480.
		m.anchorBottomObj = At(Go(m, "anchorBottomObj"), 320, 0).transform;
		m.anchorTopObj = At(Go(m, "anchorTopObj"), 320, 13180).transform;
		m.anchorLeftObj = At(Go(m, "anchorLeftObj"), 0, 480).transform;
		m.anchorRightObj = At(Go(m, "anchorRightObj"), 640, 480).transform;
		// Mark the screen's own top and bottom, y 960 and y 0 on a 960-high screen.
		// oreArrowControl reads them in OreMenu.
		m.screenAnchorTopTrans = At(Go(m, "screenAnchorTopTrans"), 320, 960).transform;
		m.screenAnchorDownTrans = At(Go(m, "screenAnchorDownTrans"), 320, 0).transform;
		// DraggingControl moves the whole map object and is given ui as its camera.
		drag.theMoveTrans = map.transform;
		drag.theCamera = ui;
	}

	// The map's buttons, the power and gem counters, and the side drawer.
	static void Hud(mainMenu m)
	{
		// Placed near the top of the screen in pixels: the power counter at 110, 910 and the gem
		// counter at 340, 910.
		m.addPowerBtnObj = At(Btn(m, "AddPowerBtnPress", m), 110, 910);
		var power = m.addPowerBtnObj.AddComponent<addPowerBtn>();
		// Many(n, f) builds n objects with the indices 0 to n-1. This line makes powerNum0 to
		// powerNum4, and the timer below gets timeNum0 to timeNum3 under timeDockObj.
		power.currPowerNumObj = Many(5, i => Spr(m.addPowerBtnObj, "powerNum" + i));
		power.timeDockObj = Go(m.addPowerBtnObj, "timeDockObj");
		power.timeNumsArr = Many(4, i => Spr(power.timeDockObj, "timeNum" + i));
		m.addGemBtnObj = At(Btn(m, "AddGemBtnPress", m), 340, 910);
		var gems = m.addGemBtnObj.AddComponent<numsAndIcoDsp>();
		gems.icoObj = Spr(m.addGemBtnObj, "gemIco");
		gems.numsObj = Nums(m.addGemBtnObj, "gemNums", 5);
		// A child of the gem button at offset 130, 0, whose message still goes to m.
		At(Btn(m.addGemBtnObj, "AddCoinBtnPress", m), 130, 0);
		m.shopBtnObj = At(Btn(m, "ShopBtnPress", m), 570, 70);
		// These two are part of the map and stay on the screen through their own anchors.
		m.regisBtnObjInBigLvScene = Pinned(Btn(m.bigSelectSceneObj, "RegistBtnPress", m), -70, -160);
		m.settingBtnObj = Pinned(Btn(m.bigSelectSceneObj, "SettingBtnPress", m), -70, -270);
		// The mail and activity buttons start inactive. The four side buttons are stacked 110
		// apart at x 570, from y 580 down to y 250.
		m.mailBtnObj = At(Btn(m, "MailBtnPress", m, false), 570, 580);
		m.activityBtnObj = At(Btn(m, "ActivityBtnPress", m, false), 570, 470);
		m.announcementBtnObj = At(Btn(m, "AnnouncementBtnPress", m), 570, 360);
		m.growTaskBtnObj = At(Btn(m, "GrowTaskBtnPress", m), 570, 250);
		m.pcUpgradeBtnObj = At(Btn(m, "PcUpgradeBtnPress", m), 70, 70);
		m.tiYanBagOpenBtnObj = At(Btn(m, "TiYanBagOpenBtnPress", m), 200, 70);
		m.lianXiKeFuBtnObj = At(Btn(m, "LianXiKeFuBtnPress", m), 330, 70);
		m.lianXiKeFuMenuObj = Go(m, "lianXiKeFuMenuObj", false);
		Btn(m.lianXiKeFuMenuObj, "CloseLianXiKeFuBtnPress", m);
		m.backToMainMenuBtnOnlyShowForIos = Btn(m, "backToMainMenuBtnPress_onlyShowForIos", m, false);
		// Both network prompts have only a Cancel button.
		m.NetError = Prompt(m, "NetError", "Cancel");
		m.NetWithNoResponseError = Prompt(m, "NetWithNoResponseError", "Cancel");

		// The drawer slides in from the left edge (DoMoveDrawer tells its sides apart at x 0).
		var d = Add<drawerMenu>(m, "drawerMenu");
		m.drawerMenuObj = d.gameObject;
		// The two anchor objects mark the drawer's end positions: x -70, off the left edge, and x
		// 70, on screen, both at y 500.
		d.outScreenAnchorObj = At(Go(m, "drawerOutScreenAnchor"), -70, 500);
		d.inScreenAnchorObj = At(Go(m, "drawerInScreenAnchor"), 70, 500);
		// Stored in both m and the drawer. Like the two buttons below it, it sends its message to
		// m, not to the drawer. The piece-exchange and achievement buttons sit 110 above and 110
		// below the drawer's origin.
		m.drawerBtnObj = d.drawerBtnObj = At(Btn(d, "DrawerBtnPress", m), 80, 0);
		m.pieceExBtnObj = At(Btn(d, "PieceExchangeBtnPress", m), 0, 110);
		m.achiBtnObj = At(Btn(d, "AchiBtnPress", m), 0, -110);
	}

	// Kept at an offset from the upper right corner of the screen.
	static GameObject Pinned(GameObject go, float x, float y)
	{
		var a = go.AddComponent<tk2dCameraAnchor>();
		a.AnchorCamera = ui;
		a.AnchorPoint = tk2dBaseSprite.Anchor.UpperRight;
		// Negative offsets move left and down from the upper-right corner. For example, -70, -160
		// puts the sign-in button at 570, 800 on a 640 by 960 screen.
		a.AnchorOffsetPixels = new Vector2(x, y);
		return go;
	}

	// The daily sign-in: a door animation around seven day cards. registDock must start (it sets
	// its instance then), so its object is active and only the dock inside is hidden.
	static GameObject SignIn(mainMenu m)
	{
		var r = Add<registDock>(m, "registDock");
		Centered(r.gameObject);
		r.gameObject.AddComponent<AudioSource>();
		r.theCamera = ui;
		// The grey blocker starts hidden.
		r.BGGrey = Blocker(r, "BGGrey", false);
		var dock = Add<rewardRegistDock>(r, "RewardDock", false);
		r.RewardDock = dock.gameObject;
		// DayCard gets the day numbers 1 to 7, so the names run from dayCard1 to dayCard7 and
		// cards[0] is day 1.
		GameObject[] cards = Many(7, i => DayCard(dock, i + 1));
		dock.dayCard1 = cards[0]; dock.dayCard2 = cards[1]; dock.dayCard3 = cards[2]; dock.dayCard4 = cards[3];
		dock.dayCard5 = cards[4]; dock.dayCard6 = cards[5]; dock.dayCard7 = cards[6];
		// Both dock buttons send their message to the registDock, not to the reward dock that
		// holds them.
		dock.getRewardBtnObj = Btn(dock, "GetRewardButtonPress", r);
		Btn(dock, "CloseRegistMenu", r);
		return r.gameObject;
	}

	static GameObject DayCard(Component dock, int day)
	{
		// Every card has the same three child names, so only the card's own name carries the day
		// number.
		var c = Add<oneDayForReg>(dock, "dayCard" + day);
		c.notReachedMaskObj = Spr(c, "notReachedMaskObj");
		c.todayLightObj = Spr(c, "todayLightObj");
		c.hasGetSignObj = Spr(c, "hasGetSignObj");
		return c.gameObject;
	}

	// Power for gems (1, 3 or 5) or the forever-power purchase.
	static GameObject AddPower(mainMenu m, iapControl iap)
	{
		var a = Add<addPowerMenu>(m, "addPowerMenu");
		a.iapControlObj = iap.gameObject;
		a.addPowerMenuObj = Go(a, "addPowerMenuObj", false);
		// Four buttons, BuyPowerBtn1Press to BuyPowerBtn4Press, in buyBtnObjArr order, all
		// targeting the addPowerMenu.
		a.buyBtnObjArr = Many(4, i => Btn(a.addPowerMenuObj, "BuyPowerBtn" + (i + 1) + "Press", a));
		Btn(a.addPowerMenuObj, "CloseAddMenuBtnPress", a);
		a.isSureBuyMenuObj = Go(a, "isSureBuyMenuObj", false);
		a.powerNumObj_isSureMenu = Spr(a.isSureBuyMenuObj, "powerNumObj_isSureMenu", "powerNum_1");
		Btn(a.isSureBuyMenuObj, "SureToBuyBtnPress", a);
		Btn(a.isSureBuyMenuObj, "CancelBuyBtnPress", a);
		a.lessMoneyTipMenuObj = MapPrefabs.LessMoney(a, "lessMoneyTipMenuObj", a);
		a.greyBgObj_whenAskIap = Blocker(a, "greyBgObj_whenAskIap", false);
		return a.gameObject;
	}

	// Ores and treasure boxes on the map: the control places the pickups on the scrolling level
	// layer, the menu shows what one gives.
	static GameObject OreMenu(mainMenu m, DraggingControl drag)
	{
		var o = Add<OreAndTreasueMenu>(m, "OreAndTreasueMenu");
		o.gameObject.AddComponent<AudioSource>();
		o.theMainCamera = ui;
		// The control sits on the same object as the menu. Its move parent is bigLvBtnsParentObj,
		// which Map creates, so Map must run first.
		var c = o.gameObject.AddComponent<OreAndTreasueControl>();
		c.theMoveParentTrans = m.bigLvBtnsParentObj.transform;
		c.viewCamera = ui;
		var arrows = Add<oreArrowControl>(m, "oreArrowControl");
		arrows.oreAndTreasureCtrlObj = o.gameObject;
		// Both arrows start hidden, at y 860 and y 100, between the screen edges that
		// screenTopTrans and screenBottomTrans mark.
		arrows.upArrowObj = At(Spr(arrows, "upArrowObj", null, false), 320, 860);
		arrows.downArrowObj = At(Spr(arrows, "downArrowObj", null, false), 320, 100);
		arrows.screenTopTrans = m.screenAnchorTopTrans;
		arrows.screenBottomTrans = m.screenAnchorDownTrans;
		// The same arrow transform goes to both the ore control and DraggingControl.
		c.oreArrowControlTrans = drag.oreArrowControlTrans = arrows.transform;
		o.isOpenTMenuObj = Go(o, "isOpenTMenuObj", false);
		Btn(o.isOpenTMenuObj, "SureToOpenTreasureBtnPress", o);
		Btn(o.isOpenTMenuObj, "CloseToOpenTreasureBtnPress", o);
		o.oneValueMenuObj = Go(o, "oneValueMenuObj", false);
		o.oreIcoObj = Spr(o.oneValueMenuObj, "oreIcoObj");
		o.xSignObj = Spr(o.oneValueMenuObj, "xSignObj");
		o.numsObj = Nums(o.oneValueMenuObj, "numsObj", 3);
		o.closeOneValueMenuBtnObj = Btn(o.oneValueMenuObj, "CloseOneValueBtnPress", o);
		o.lessMoneyForTMenuObj = Go(o, "lessMoneyForTMenuObj", false);
		Btn(o.lessMoneyForTMenuObj, "SureToShopBtnPress", o);
		Btn(o.lessMoneyForTMenuObj, "closeLessMenuBtnPress", o);
		return o.gameObject;
	}

	// The game-ready panel of a level: goals, steps or time, the chosen hero, start. IapBag finds
	// it by the name "gameReadyScene".
	static GameObject GameReady(mainMenu m)
	{
		// The panel starts inactive, while readyMenuObj inside it is active, so showing the panel
		// also shows the menu.
		var g = Add<gameReadyScene>(m, "gameReadyScene", false);
		g.gameObject.AddComponent<AudioSource>();
		g.mainCamera = ui;
		g.readyMenuObj = Go(g, "readyMenuObj");
		GameObject r = g.readyMenuObj;
		g.bigLvLabelObj = Nums(r, "bigLvLabelObj", 3);
		var t = Add<targetPartInGameReady>(r, "targetPartObj");
		g.targetPartObj = t.gameObject;
		// Target menu k+1 gets k+1 icons, each with its own targetNums child. For example,
		// t3MenuObj holds targetIco0 to targetIco2, and the four menus hold ten icons in all.
		GameObject[][] icos = new GameObject[4][], nums = new GameObject[4][];
		GameObject[] menus = Many(4, k => Go(t, "t" + (k + 1) + "MenuObj", false));
		for (int k = 0; k < 4; k++)
		{
			// A for loop shares one k across its iterations, so the lambdas capture the copy n to
			// see this iteration's value.
			int n = k;
			icos[k] = Many(k + 1, i => Spr(menus[n], "targetIco" + i));
			nums[k] = Many(k + 1, i => Nums(icos[n][i], "targetNums", 3));
		}
		t.t1MenuObj = menus[0]; t.icoObjArr_t1Menu = icos[0]; t.numsObjArr_t1Menu = nums[0];
		t.t2MenuObj = menus[1]; t.icoObjArr_t2Menu = icos[1]; t.numsObjArr_t2Menu = nums[1];
		t.t3MenuObj = menus[2]; t.icoObjArr_t3Menu = icos[2]; t.numsObjArr_t3Menu = nums[2];
		t.t4MenuObj = menus[3]; t.icoObjArr_t4Menu = icos[3]; t.numsObjArr_t4Menu = nums[3];
		g.stepOrTimeLabelSptObj = Spr(r, "stepOrTimeLabelSptObj");
		g.stepOrTimeNumsObj = Nums(r, "stepOrTimeNumsObj", 3);
		g.tapChangePcPartObj = Go(r, "tapChangePcPartObj");
		g.choosePcBtnObj = Btn(g.tapChangePcPartObj, "ChoosePcBtnPress", g);
		g.selectPcLvObj = Nums(g.tapChangePcPartObj, "selectPcLvObj", 2);
		g.selectPcNameObj = Spr(g.tapChangePcPartObj, "selectPcNameObj");
		g.pcBoneAniParentObj = Go(g.tapChangePcPartObj, "pcBoneAniParentObj");
		g.startGameBtnObj = Btn(r, "StartGameBtnPress", g);
		// Made with no target. The IapBag on it gets ui as its view camera and is stored as
		// buySpecialBagBtnObj.
		var bag = Btn(r, "OpenIapBagBtnPress", null).AddComponent<IapBag>();
		bag.viewCamera = ui;
		g.buySpecialBagBtnObj = bag.gameObject;
		Btn(r, "CloseGameReadyBtnPress", g);
		g.powerIcoObj = At(Spr(r, "powerIcoObj"), 0, 300);
		g.dropIcoObj = Spr(r, "dropIcoObj");
		g.unlockWanDouMenuObj = Go(g, "unlockWanDouMenuObj", false);
		Btn(g.unlockWanDouMenuObj, "CloseUnlockWanDouMenuBtnPress", g);
		g.lessPowerTipMenuObj = Go(g, "lessPowerTipMenuObj", false);
		// The less-power tip either opens the add-power menu or closes, and both of its buttons
		// target the panel.
		g.goToShopBtnObjInLessPowerMenu = Btn(g.lessPowerTipMenuObj, "ShowAddPowerMenuBtnPress", g);
		g.cancelBtnObjInLessPowerMenu = Btn(g.lessPowerTipMenuObj, "CloseLessPowerTipMenuBtnPress", g);
		g.greyBgForFourRectSpine = Blocker(g, "greyBgForFourRectSpine", false);
		g.closeFourRectSpineBtnObj = Btn(g, "CloseFourRectSpineBtnPress", g, false);
		g.pcChooseMenuObj = PcChoose(g);
		return g.gameObject;
	}

	// The hero list of the game-ready panel: two pages of six.
	static GameObject PcChoose(gameReadyScene g)
	{
		var c = Add<pcChooseMenuInGameReady>(g, "pcChooseMenuObj", false);
		c.gameObject.AddComponent<AudioSource>();
		c.theCamera = ui;
		c.theMoveTrans = At(Go(c, "pcListMoveObj"), 320, 480).transform;
		// Page i sits i screen widths to the right of the move object, at x 0 and x 640 on a
		// 640-wide screen.
		c.pcListArr = Many(2, i => At(Go(c.theMoveTrans, "pcListPage" + (i + 1)), i * Screen.width, 0));
		// Card i goes to page i / 6 (integer division), so with two pages GameDate.PcNums must be
		// at most 12. Card 7 (i = 6) is the first card on page two.
		c.pcArr = Many(GameDate.PcNums, i => ChooseCard(c.pcListArr[i / 6], i));
		// Same length as the card array, filled with nulls here.
		c.pcVoiceArr = new AudioClip[GameDate.PcNums];
		// The two page dots sit at x 300 and x 340, y 150.
		c.dotArr = Many(2, i => At(Spr(c, "dot" + (i + 1)), 300 + 40 * i, 150));
		c.currDotObj = Spr(c, "currDotObj");
		c.closeBtnObj = Btn(c, "ClosePcChooseMenuBtnPress", c);
		c.lessMoneyMenuObj = MapPrefabs.LessMoney(c, "lessMoneyMenuObj", c);
		c.pcLockTipMenuObj = LockTip(c);
		return c.gameObject;
	}

	// A hero card of the game-ready list: the card is the button.
	static GameObject ChooseCard(GameObject page, int i)
	{
		GameObject card = HeroBtn<pcBtnInPcChooseMenu>(page, i);
		var c = card.GetComponent<pcBtnInPcChooseMenu>();
		// The card's own tk2dButton sends ChoosePcBtnPress to the card object, so the
		// pcBtnInPcChooseMenu on the card receives the tap, not the panel.
		var b = card.AddComponent<tk2dButton>();
		b.targetObject = card;
		b.messageName = "ChoosePcBtnPress";
		c.pcIcoObj = Spr(card, "pcIcoObj");
		c.pcNameObj = Spr(card, "pcNameObj");
		c.pcSelectSignObj = Spr(card, "pcSelectSignObj");
		c.lockSptObj = Spr(card, "lockSptObj", "icon_lock");
		c.pcLvPartObj = Go(card, "pcLvPartObj");
		c.pcLvObj = Nums(c.pcLvPartObj, "pcLvObj", 1);
		return card;
	}

	// A hero card in a list of six a page; its component handles its own taps.
	static GameObject HeroBtn<THero>(GameObject page, int i) where THero : Component
	{
		// Three columns and two rows per page. x is -200, 0 or 200 from i % 3, and i % 6 / 3
		// (integer division) picks y 150 or -150. For example, i = 4 gives 0, -150, and i = 7
		// gives 0, 150 on the next page. The names run from pc1 upwards across both pages.
		GameObject card = At(Go(page, "pc" + (i + 1)), -200 + 200 * (i % 3), 150 - 300 * (i % 6 / 3));
		card.AddComponent<THero>();
		return card;
	}

	// Why a hero is locked, and its unlock for gems or by purchase.
	static GameObject LockTip(Component parent)
	{
		var l = Add<pcLockTipMenu>(parent, "pcLockTipMenuObj");
		l.gameObject.AddComponent<AudioSource>();
		l.anchorCamera = ui;
		// Three hidden sub-menus, one for each lock reason. All of their buttons target the
		// pcLockTipMenu.
		GameObject a = l.lockPcForUnCompleteAchiMenuObj = Go(l, "lockPcForUnCompleteAchiMenuObj", false);
		l.pcNameSptForAchiObj = Spr(a, "pcNameSptForAchiObj");
		l.pcIcoForAchiObj = Spr(a, "pcIcoForAchiObj");
		l.achiPcPriceObj = Nums(a, "achiPcPriceObj", 3);
		l.tipObj = Spr(a, "tipObj");
		Btn(a, "BuyNowBtnPressInLpfcM", l);
		Btn(a, "CloseBtnPressInLpfcaM", l);
		GameObject b = l.lockPcForUnIapBuyMenuObj = Go(l, "lockPcForUnIapBuyMenuObj", false);
		l.iapPcIcoObj = Spr(b, "iapPcIcoObj");
		l.iapPcPriceObj = Spr(b, "iapPcPriceObj");
		l.clientTelephoneLabelObjInLockPcForIapMenu = Spr(b, "clientTelephoneLabelObj");
		l.pcNameSptObj = Text(b, "pcNameSptObj");
		l.pcGemPriceParentObj = Go(b, "pcGemPriceParentObj");
		l.pcGemPriceObj = Nums(l.pcGemPriceParentObj, "pcGemPriceObj", 3);
		Btn(b, "OkBtnPressInLpfiM", l);
		Btn(b, "CloseBtnPressInlpfiM", l);
		GameObject c = l.lockPcForUnTutorialMenuObj = Go(l, "lockPcForUnTutorialMenuObj", false);
		l.pcNameSptForTutorialObj = Spr(c, "pcNameSptForTutorialObj");
		l.pcIcoForTutorialObj = Spr(c, "pcIcoForTutorialObj");
		l.tipObjForTutorialObj = Spr(c, "tipObjForTutorialObj");
		Btn(c, "CloseBtnPressInLpfTutorialM", l);
		return l.gameObject;
	}

	// The shop: the purchase page (two special bags, four gem bags: the Android page has no fifth
	// and sixth) and the props page, a list of the GameDate props.
	static GameObject Shop(mainMenu m)
	{
		var s = Add<shopMenu>(m, "shopMenu", false);
		// Centered returns the anchor, which is pointed at ui.
		Centered(s.gameObject).AnchorCamera = ui;
		s.transform.position = new Vector3(320, 480, 0);
		s.topCamera = s.propListAnchorCamera = ui;
		// A second camera for the prop page's child menus, created inactive.
		s.childMenuInPropPageAnchorCamera = Cam(s, "childMenuInPropPageAnchorCamera", false);
		s.iapPageBtnObj = Btn(s, "ShowIapPageBtnPress", s);
		s.iapPageBtnObj.AddComponent<tk2dSlicedSprite>();
		s.iapPageNameObj = Spr(s.iapPageBtnObj, "iapPageNameObj");
		s.propPageBtnObj = Btn(s, "ShowGemPageBtnPress", s);
		s.propPageBtnObj.AddComponent<tk2dSlicedSprite>();
		s.propPageNameObj = Spr(s.propPageBtnObj, "propPageNameObj");
		s.closeMenuBtnObj = At(Btn(s, "CloseBtnPress", s), 280, 430);

		GameObject iap = s.iapPageObj = Go(s, "iapPageObj", false);
		s.clientTelLabelObj_iapPage = Spr(iap, "clientTelLabelObj");
		GameObject[] bags = Many(2, i => Btn(iap, "BuySpecialBagBtn" + (i + 1) + "Press", s));
		s.specialBagsPriceLabelArr = Many(2, i => Spr(bags[i], "priceLabel"));
		// The number of counters per bag follows the lengths of iapControl's reward arrays, so
		// changing those arrays also changes the objects made here.
		s.rewardsNumArr_specialBag1 = Many(iapControl.iapSpBag1RewardsNumsArr.Length, i => Nums(bags[0], "rewardNums" + i, 3));
		s.rewardsNumArr_specialBag2 = Many(iapControl.iapSpBag2RewardsNumsArr.Length, i => Nums(bags[1], "rewardNums" + i, 3));
		s.doubleRewardSignObj_spBag2 = Spr(bags[1], "doubleRewardSign");
		// One button per entry of iapControl.iapGemNumsArr, named BuyIapGem1BtnPress upwards.
		// gemBags[0] below needs at least one entry.
		GameObject[] gemBags = Many(iapControl.iapGemNumsArr.Length, i => Btn(iap, "BuyIapGem" + (i + 1) + "BtnPress", s));
		s.gemNumsObj_iapGemArr = Many(gemBags.Length, i => Nums(gemBags[i], "gemNums", 3));
		s.gemPriceObj_iapGemArr = Many(gemBags.Length, i => Spr(gemBags[i], "gemPrice"));
		s.doubleRewardSignObj_gemBag1 = Spr(gemBags[0], "doubleRewardSign");

		// Items sit 105 apart downwards from y 210 in the list; the visible band holds six.
		GameObject props = s.propPageObj = Go(s, "propPageObj", false);
		s.propItemsParentObj = Go(props, "propItemsParentObj");
		s.downLimitPosObj_list = Go(props, "downLimitPosObj_list");
		s.topLimitPosObj_list = Go(props, "topLimitPosObj_list");
		// The visible band of the prop list runs from y 320 down to y -420.
		s.topLimitPosObj_showRect = At(Go(props, "topLimitPosObj_showRect"), 0, 320);
		s.downLimitPosObj_showRect = At(Go(props, "downLimitPosObj_showRect"), 0, -420);
		s.upArrowSignObj_propPage = Spr(props, "upArrowSign");
		s.downArrowSigObj_propPage = Spr(props, "downArrowSign");

		s.greyBgObj_whenAskIap = Blocker(s, "greyBgObj_whenAskIap", false);
		s.lessMoneyMenuObj = MapPrefabs.LessMoney(s, "lessMoneyMenuObj", s);
		s.willMoreThanMaxNumMenuObj = Go(s, "willMoreThanMaxNumMenuObj", false);
		s.willMoreThanTextObj = Text(s.willMoreThanMaxNumMenuObj, "willMoreThanTextObj");
		Btn(s.willMoreThanMaxNumMenuObj, "CloseWillMoreThanMenuBtnPress", s);
		return s.gameObject;
	}

	// Pieces for props; the rows come from pieceBtnPfb.
	static GameObject PieceExchange(mainMenu m)
	{
		var p = Add<pieceExchangeMenu>(m, "pieceExchangeMenu");
		p.gameObject.AddComponent<AudioSource>();
		p.dragPieceListCamera = ui;
		p.pieceListMenuObj = Go(p, "pieceListMenuObj", false);
		p.dragMoveObj = Go(p.pieceListMenuObj, "dragMoveObj");
		p.closeBtnObjForPieceExMenu = Btn(p.pieceListMenuObj, "ClosePieceListExMenuBtnPress", p);
		p.exchangePieceWithGemMenuObj = Go(p, "exchangePieceWithGemMenuObj", false);
		p.needGemNumsObj_exchangePieceWithGemMenu = Nums(p.exchangePieceWithGemMenuObj, "needGemNums", 3);
		Btn(p.exchangePieceWithGemMenuObj, "ShowUseGemExchangeBtnPress", p);
		Btn(p.exchangePieceWithGemMenuObj, "CloseExchangePieceWithGemBtnPress", p);
		p.exchangeSuccessMenuObj = Go(p, "exchangeSuccessMenuObj", false);
		p.icoObj_successMenu = Spr(p.exchangeSuccessMenuObj, "icoObj_successMenu");
		p.propNumsObj_successMenu = Nums(p.exchangeSuccessMenuObj, "propNums", 3);
		p.okBtnObj_successMenu = Btn(p.exchangeSuccessMenuObj, "OkBtnPress", p);
		p.lessMoneyTipMenuObj = MapPrefabs.LessMoney(p, "lessMoneyTipMenuObj", p);
		p.willMoreThanMaxNumMenuObj = Go(p, "willMoreThanMaxNumMenuObj", false);
		p.willMoreThanTextObj = Text(p.willMoreThanMaxNumMenuObj, "willMoreThanTextObj");
		Btn(p.willMoreThanMaxNumMenuObj, "CloseWillMoreThanMenuBtnPress", p);
		return p.gameObject;
	}

	// The hero upgrade menu. Its hero list lives under theDragAnchorCamera's object, whose active
	// flag is the menu's "list shown" state; the child menus are the level bar, the power skill and
	// the popups.
	static GameObject PcUpgrade(mainMenu m)
	{
		var u = Add<pcUpgradeMenu_new>(m, "pcUpgradeMenu", false);
		u.gameObject.AddComponent<AudioSource>();
		u.pcVoiceArr = new AudioClip[GameDate.PcNums];
		// Cam creates both cameras. The list and its page dots are children of
		// theDragAnchorCamera's object; the hero preview and the lock and grey sprites are
		// children of upPartAnchorCamera.
		u.theDragAnchorCamera = Cam(u, "theDragAnchorCamera");
		u.upPartAnchorCamera = Cam(u, "upPartAnchorCamera");
		GameObject list = u.theDragAnchorCamera.gameObject;
		u.theMoveTrans = At(Go(list, "pcListMoveObj"), 320, 480).transform;
		// Uses the same two-page layout as the game-ready list: pages one screen width apart, with
		// card i on page i / 6.
		u.pcListArr = Many(2, i => At(Go(u.theMoveTrans, "pcListPage" + (i + 1)), i * Screen.width, 0));
		u.pcArr = Many(GameDate.PcNums, i => UpgradeCard(u.pcListArr[i / 6], i));
		u.dotArr = Many(2, i => At(Spr(list, "dot" + (i + 1)), 300 + 40 * i, 150));
		u.currDotObj = Spr(list, "currDotObj");
		u.clientTelLabelObj = Spr(list, "clientTelLabelObj");
		u.greyBgObjForPcListMenu = Blocker(u, "greyBgObjForPcListMenu", false);
		u.closeBtnObj = Btn(u, "CloseBtnPress", u);
		u.bgObj = Spr(u, "bgObj");
		u.bgEffect = Effect(u, "bgEffect");
		u.upgradePcLvEffect = Effect(u, "upgradePcLvEffect");
		u.pcBoneAniParentObjForUpPart = Go(u.upPartAnchorCamera, "pcBoneAniParentObjForUpPart");
		u.lockSptObjInUpPart = Spr(u.upPartAnchorCamera, "lockSptObjInUpPart", "icon_lock", false);
		u.greySptObjInUpPart = Spr(u.upPartAnchorCamera, "greySptObjInUpPart", null, false);

		GameObject skill = u.powerSkillInfoMenuObj = Go(u, "powerSkillInfoMenuObj", false);
		u.seltPcPowerSkillIcoSptObj = Spr(skill, "seltPcPowerSkillIcoSptObj");
		u.seltPcPowerSkillNameSptObj = Spr(skill, "seltPcPowerSkillNameSptObj");
		u.seltPcPowerSkillTextObj = Text(skill, "seltPcPowerSkillTextObj");
		u.seltPcNameLabelObj = Spr(skill, "seltPcNameLabelObj");
		u.seltPcIcoNameSptObjInGame = Spr(skill, "seltPcIcoNameSptObjInGame");
		// The close buttons of the child menus are children of u, not of those menus, and start
		// hidden.
		u.closePowerSkillMenuBtnObj = Btn(u, "ClosePowerSkillBtnPress", u, false);

		// The level bar: one mark, label, needed amount and skill text for each hero level.
		GameObject child = u.pcUpgradeChildMenuObj = Go(u, "pcUpgradeChildMenuObj", false);
		GameObject bar = u.yfPercentPartObj = Go(child, "yfPercentPartObj");
		u.seltPcIcoObjInPercentPart = Spr(bar, "seltPcIcoObjInPercentPart");
		u.seltPcYfLineObj = Go(bar, "seltPcYfLineObj");
		u.seltPcYfLineObj.AddComponent<tk2dClippedSprite>();
		// The bar runs from y -200 (empty) to y 200 (full). The level marks use the same span at x
		// -60, and their labels at x -120.
		u.currYfPoint0_posObj = At(Go(bar, "currYfPoint0_posObj"), 0, -200);
		u.currYfPointFull_posObj = At(Go(bar, "currYfPointFull_posObj"), 0, 200);
		u.seltPcCurrYfPointObj = Spr(bar, "seltPcCurrYfPointObj");
		u.seltPcCurrYfNumsObj = Nums(bar, "seltPcCurrYfNumsObj", 3);
		u.seltPcCurrYfNumsText = Text(bar, "seltPcCurrYfNumsText");
		u.seltPcToNextLvNeedYfNumsText = Text(bar, "seltPcToNextLvNeedYfNumsText");
		u.keDuLv1_posObj = At(Go(bar, "keDuLv1_posObj"), -60, -200);
		u.keDuLvMax_posObj = At(Go(bar, "keDuLvMax_posObj"), -60, 200);
		u.lvLabelLv1_posObj = At(Go(bar, "lvLabelLv1_posObj"), -120, -200);
		u.lvLabelLvMax_posObj = At(Go(bar, "lvLabelLvMax_posObj"), -120, 200);
		int lvs = GameDate.PcMaxLv;
		// One entry for each level from 1 to GameDate.PcMaxLv, named keDu1, lvLabel1 and so on;
		// index 0 is level 1 in every one of these arrays.
		u.seltPcEachLvKeDuObsArr = Many(lvs, i => Spr(bar, "keDu" + (i + 1)));
		u.seltPcEachLvLabelParetnObjsArr = Many(lvs, i => Go(bar, "lvLabel" + (i + 1)));
		u.seltPcEachLvObjsArr = Many(lvs, i => Nums(u.seltPcEachLvLabelParetnObjsArr[i], "lvNums", 1));
		u.seltPcEachLvNeedYfNumObjsArr = Many(lvs, i => Nums(u.seltPcEachLvLabelParetnObjsArr[i], "needYfNums", 3));
		u.seltPcEachLvHasUpgradedSignObjsArr = Many(lvs, i => Spr(u.seltPcEachLvLabelParetnObjsArr[i], "hasUpgradedSign"));
		// The skill texts hang on the child menu, not on the bar.
		u.seltPcEachLvSkillInfoSptObjsArr = Many(lvs, i => Text(child, "lvSkillInfo" + (i + 1)));
		u.upgradePcBtnObj = Btn(child, "UpgradeBtnPress", u);
		u.upToTopBtnObj = Btn(child, "UpToTopBtnPress", u);
		u.upToTopBoneAniObj = SpineObj(u.upToTopBtnObj, "upToTopBoneAniObj");
		u.closePcUpgradeChildMenuBtnObj = Btn(u, "ClosePcUpgradeChildBtnPress", u, false);

		u.topPcLvTipMenuObj = Go(u, "topPcLvTipMenuObj", false);
		Btn(u.topPcLvTipMenuObj, "CloseBtnPressInTopPcLvTipMenu", u);
		u.lessYfTipMenuObj = Go(u, "lessYfTipMenuObj", false);
		u.needGemNumObjInLessYfTipMenu = Nums(u.lessYfTipMenuObj, "needGemNums", 3);
		Btn(u.lessYfTipMenuObj, "OkBtnPressInLessYfTipMenu", u);
		Btn(u.lessYfTipMenuObj, "CloseBtnPressInLessYfTipMenu", u);
		u.lessGemMenuObj = Go(u, "lessGemMenuObj", false);
		Btn(u.lessGemMenuObj, "GotoShopBtnPressInLessGemMenu", u);
		Btn(u.lessGemMenuObj, "CloseBtnPressInLessGemMenu", u);
		u.buyIapForUpToTopMenuObj = Go(u, "buyIapForUpToTopMenuObj", false);
		u.pcUpToTopPriceObj = Spr(u.buyIapForUpToTopMenuObj, "pcUpToTopPriceObj");
		Btn(u.buyIapForUpToTopMenuObj, "OkBtnPressInUpToTopM", u);
		Btn(u.buyIapForUpToTopMenuObj, "CloseBtnPressInUpToTopM", u);
		u.iapSuccessMenuObjForUpgradePcToTop = Go(u, "iapSuccessMenuObjForUpgradePcToTop", false);
		Btn(u.iapSuccessMenuObjForUpgradePcToTop, "CloseBtnPressInIapSuccessMenu", u);
		u.lessMoneyMenuForBuyPcObj = MapPrefabs.LessMoney(u, "lessMoneyMenuForBuyPcObj", u);
		// Stored as the camera's GameObject, which starts inactive. The lock tip below is also
		// created under the upgrade menu.
		u.cameraForLockPcTipMenu = Cam(u, "cameraForLockPcTipMenu", false).gameObject;
		u.pcLockTipMenuObj = LockTip(u);
		return u.gameObject;
	}

	// A hero card of the upgrade menu: the upgrade button (unlocked) or the see button (locked),
	// and the power-skill button.
	static GameObject UpgradeCard(GameObject page, int i)
	{
		GameObject card = HeroBtn<pcBtnInPcUpgradeMenu_new>(page, i);
		var c = card.GetComponent<pcBtnInPcUpgradeMenu_new>();
		c.pcIcoObj = Spr(card, "pcIcoObj");
		c.pcSelectSignObj = Spr(card, "pcSelectSignObj");
		c.pcNameObj = Spr(card, "pcNameObj");
		// Here the lock sprite hangs under the hero icon, while the game-ready card keeps it on
		// the card itself.
		c.lockSptObj = Spr(c.pcIcoObj, "lockSptObj", "icon_lock");
		c.pcLvPartObj = Go(card, "pcLvPartObj");
		c.pcLvObj = Nums(c.pcLvPartObj, "pcLvObj", 1);
		// The upgrade and see buttons send the same message, upOrSeeBtnPress, to the card's
		// component.
		c.upgradeBtnObj = Btn(card, "upOrSeeBtnPress", c);
		c.seePcLvInfoBtnObj = Btn(card, "upOrSeeBtnPress", c);
		c.seeBtnLabelObj = Spr(c.seePcLvInfoBtnObj, "seeBtnLabelObj");
		c.powerSkilBtnObj = Btn(card, "pcPowerSkillBtnPress", c);
		return card;
	}

	// An effect the code clones: a hidden original with its particle system.
	static GameObject Effect(Component parent, string name)
	{
		// Inactive, so only its clones show. The anchor and particle system go on the original and
		// come along with every clone.
		GameObject go = Go(parent, name, false);
		go.AddComponent<tk2dCameraAnchor>();
		go.AddComponent<ParticleSystem>();
		return go;
	}

	// The mail box: the list (rows from mailItemPfb), one mail, and the over-the-cap warning.
	static GameObject Mail(mainMenu m)
	{
		var l = Add<mailListMenu>(m, "mailListMenu");
		l.theCamera = ui;
		l.transform.position = new Vector3(320, 480, 0);
		GameObject list = l.mailListMenuObj = Go(l, "mailListMenuObj", false);
		l.mailItemsParentObj = Go(list, "mailItemsParentObj");
		l.downLimitPosObj_list = Go(list, "downLimitPosObj_list");
		l.topLimitPosObj_list = Go(list, "topLimitPosObj_list");
		l.upOutTapMailItemRectLmtObj = Go(list, "upOutTapMailItemRectLmtObj");
		l.downOutTapMailItemRectLmtObj = Go(list, "downOutTapMailItemRectLmtObj");
		l.getAllMailBtnObj = Btn(list, "GetAllMailBtnPress", l);
		l.closeBtnObj = Btn(list, "CloseBtnPress", l);
		// The one-mail view starts hidden. Each of its four reward icons has its own four-digit
		// counter.
		var one = Add<mailContextForOne>(l, "oneMailMenuObj", false);
		l.oneMailMenuObj = one.gameObject;
		one.mailTitleObj = Text(one, "mailTitleObj");
		one.mailTextObj = Text(one, "mailTextObj");
		one.mailRewardObj = Go(one, "mailRewardObj");
		one.mRewardIcoObjArr = Many(4, i => Spr(one.mailRewardObj, "rewardIco" + i));
		one.mRewardNumObjArr = Many(4, i => Nums(one.mRewardIcoObjArr[i], "rewardNums", 4));
		one.getOneMailRewardBtnParentObj = Go(one, "getOneMailRewardBtnParentObj");
		one.getOneMailRewardBtnObj = Btn(one.getOneMailRewardBtnParentObj, "GetOneMailRewardBtnPress", one);
		one.closeOneMailBtnObj = Btn(one, "CloseOneMailBtnPress", one);
		l.willMoreThanMaxNumMenuObj = Go(l, "willMoreThanMaxNumMenuObj", false);
		l.willMoreThanTextObj = Text(l.willMoreThanMaxNumMenuObj, "willMoreThanTextObj");
		Btn(l.willMoreThanMaxNumMenuObj, "CloseWillMoreThanMenuBtnPress", l);
		return l.gameObject;
	}

	// The activities window: tabs (from activityPageBtnPfb) on the page camera, one page for each
	// activity, and the window's popups.
	static GameObject Activities(mainMenu m)
	{
		var a = Add<activitysListMenuManager>(m, "activitysListMenu");
		a.transform.position = new Vector3(320, 480, 0);
		// The page camera starts inactive and also carries a tk2dCamera. The tab buttons go under
		// pageBtnParentObj on it.
		a.pageCameraObj = Cam(a, "pageCameraObj", false).gameObject;
		a.pageCameraObj.AddComponent<tk2dCamera>();
		a.pageBtnParentObj = Go(a.pageCameraObj, "pageBtnParentObj");
		a.leftArrowObj_pageBtns = Spr(a.pageCameraObj, "leftArrowObj");
		a.rightArrowObj_pageBtns = Spr(a.pageCameraObj, "rightArrowObj");
		// The window shows with its page camera: tabs, arrows and close button.
		a.closeListMenuBtnObj = Btn(a.pageCameraObj, "CloseActivitysListMenuBtnPress", a);

		// Each page starts inactive through Page and gets ui as its camera. The three list pages
		// share the same title part and the same Limits layout.
		var login = Page<loginActivityMenu>(a, "loginPageMenuObj");
		a.loginPageMenuObj = login.gameObject;
		login.theCamera = ui;
		login.titleAndInfosPartObj = Go(login, "titleAndInfosPartObj");
		login.infoTextObj = Text(login.titleAndInfosPartObj, "infoTextObj");
		login.openTimeTextObj = Text(login.titleAndInfosPartObj, "openTimeTextObj");
		login.loginRewardPartObj = Go(login, "loginRewardPartObj");
		Limits(login, out login.topLimitPosObj_showRect, out login.downLimitPosObj_showRect, out login.topLimitPosObj_list, out login.downLimitPosObj_list);

		var packets = Page<limitPacketActivityMenu>(a, "lmtPacketPageMenuObj");
		a.lmtPacketPageMenuObj = packets.gameObject;
		packets.theCamera = ui;
		packets.titleAndInfosPartObj = Go(packets, "titleAndInfosPartObj");
		packets.infoTextObj = Text(packets.titleAndInfosPartObj, "infoTextObj");
		packets.openTimeTextObj = Text(packets.titleAndInfosPartObj, "openTimeTextObj");
		packets.clientTelLabelObj = Spr(packets, "clientTelLabelObj");
		packets.packetItemsPartObj = Go(packets, "packetItemsPartObj");
		Limits(packets, out packets.topLimitPosObj_showRect, out packets.downLimitPosObj_showRect, out packets.topLimitPosObj_list, out packets.downLimitPosObj_list);

		var shop = Page<limitShopActivityMenu>(a, "lmtShopPageMenuObj");
		a.lmtShopPageMenuObj = shop.gameObject;
		shop.theCamera = ui;
		shop.titleAndInfosPartObj = Go(shop, "titleAndInfosPartObj");
		shop.infoTextObj = Text(shop.titleAndInfosPartObj, "infoTextObj");
		shop.openTimeTextObj = Text(shop.titleAndInfosPartObj, "openTimeTextObj");
		shop.lmtShopItemsPartObj = Go(shop, "lmtShopItemsPartObj");
		Limits(shop, out shop.topLimitPosObj_showRect, out shop.downLimitPosObj_showRect, out shop.topLimitPosObj_list, out shop.downLimitPosObj_list);

		a.dailyMissionPageMenuObj = DailyMission(a);

		a.lessMoneyMenuForGemObj = MapPrefabs.LessMoney(a, "lessMoneyMenuForGemObj", a);
		a.willMoreThanMaxNumMenuObj = Go(a, "willMoreThanMaxNumMenuObj", false);
		a.willMoreThanTextObj = Text(a.willMoreThanMaxNumMenuObj, "willMoreThanTextObj");
		Btn(a.willMoreThanMaxNumMenuObj, "CloseWillMoreThanMenuBtnPress", a);
		a.NetWithNoResponseErrorObj = Go(a, "NetWithNoResponseErrorObj", false);
		Btn(a.NetWithNoResponseErrorObj, "CloseNetWithNoResponseBtnPress", a);
		return a.gameObject;
	}

	static TPage Page<TPage>(Component parent, string name) where TPage : Component
	{
		// Every activity page is created inactive.
		return Add<TPage>(parent, name, false);
	}

	// A page's list limits: the rows run down from y 0, and the visible band keeps them all in
	// reach (the drag limits start at the list's own place).
	static void Limits(Component page, out GameObject topShow, out GameObject downShow, out GameObject topList, out GameObject downList)
	{
		// The visible band spans 1200 units, from y 200 down to y -1000. The two list markers stay
		// at the page's origin.
		topShow = At(Go(page, "topLimitPosObj_showRect"), 0, 200);
		downShow = At(Go(page, "downLimitPosObj_showRect"), 0, -1000);
		topList = Go(page, "topLimitPosObj_list");
		downList = Go(page, "downLimitPosObj_list");
	}

	// The daily-mission page, its token exchange (four items for the running total, four one-match
	// rewards) and the activity level's ready panel.
	static GameObject DailyMission(activitysListMenuManager a)
	{
		var d = Page<dailyMissionActivityMenu>(a, "dailyMissionPageMenuObj");
		d.openTimeTextObj = Text(d, "openTimeTextObj");
		d.totalFakeCoinsNumObj = Nums(d, "totalFakeCoinsNumObj", 4);
		Btn(d, "ExchangeBtnPress", d);
		var e = Add<exchangeFakeCoinsMenu>(d, "exchangeMenuObj", false);
		d.exchangeMenuObj = e.gameObject;
		// Four exchange items, numbered 1 to 4, each with a button from ExchangeBtn1Press to
		// ExchangeBtn4Press. The exchange buttons get sliced sprites, and the one-match buttons
		// get plain sprites.
		GameObject[] items = Many(4, i => Go(e, "exchangeItem" + (i + 1)));
		e.propOrGemIcoSptArr = Many(4, i => Spr(items[i], "propOrGemIcoSpt"));
		e.propOrGemNameTextArr = Many(4, i => Text(items[i], "propOrGemNameText"));
		e.propOrGemNeedFakeCoinNumTextArr = Many(4, i => Text(items[i], "propOrGemNeedFakeCoinNumText"));
		e.propExchangeBtnArr = Many(4, i => Btn(items[i], "ExchangeBtn" + (i + 1) + "Press", e));
		foreach (GameObject b in e.propExchangeBtnArr) b.AddComponent<tk2dSlicedSprite>();
		GameObject[] once = Many(4, i => Go(e, "onceGameItem" + (i + 1)));
		e.onceGameFakeCoinCanExchangeNumObjsArr = Many(4, i => Nums(once[i], "canExchangeNums", 3));
		e.onceGameFakeCoinExchangeBtnArr = Many(4, i => Btn(once[i], "OnceGameFakeCoinBtn" + (i + 1) + "Press", e));
		foreach (GameObject b in e.onceGameFakeCoinExchangeBtnArr) b.AddComponent<tk2dSprite>();
		Btn(e, "CloseBtnPress", e);
		// The activity level's ready panel, with its special-bag button and the pay-gems confirm.
		d.theCamera = ui;
		Btn(d, "ShowGameReadyMenuBtnPress", d);
		// The activity's ready panel starts hidden, and its start and close buttons target the
		// daily-mission page.
		GameObject r = d.gameReadyMenuObj = Go(d, "gameReadySceneForDailyMissionActivity", false);
		Btn(r, "StartGameBtnPress", d);
		Btn(r, "CloseGameReadyBtnPress", d);
		// Made with no target, like the main game-ready bag button, and its IapBag gets ui.
		d.iapBagBtnObj = Btn(r, "OpenIapBagBtnPress", null);
		d.iapBagBtnObj.AddComponent<IapBag>().viewCamera = ui;
		// The pay-gems confirm sits inside the ready panel, starts hidden, and both of its buttons
		// target it.
		var pay = Add<isPayGemToPlayActive01Menu>(r, "isPayGemMenuObj", false);
		d.isPayGemMenuObj = pay.gameObject;
		pay.okBtnObj = Btn(pay, "GetButtonPress", pay);
		pay.closeBtnObj = Btn(pay, "CloseButtonPress", pay);
		return d.gameObject;
	}

	// The achievement list; its rows come from achiItemPfb.
	static GameObject AchiList(mainMenu m)
	{
		var a = Add<achiListMenu>(m, "achiListMenu");
		a.transform.position = new Vector3(320, 480, 0);
		a.theCamera = ui;
		// Only the inner list starts hidden; the achiListMenu object itself stays active.
		a.achiListMenuObj = Go(a, "achiListMenuObj", false);
		a.achiItemsParentObj = Go(a.achiListMenuObj, "achiItemsParentObj");
		a.downLimitPosObj_list = Go(a.achiListMenuObj, "downLimitPosObj_list");
		a.topLimitPosObj_list = Go(a.achiListMenuObj, "topLimitPosObj_list");
		a.closeBtnObj = Btn(a.achiListMenuObj, "CloseBtnPress", a);
		return a.gameObject;
	}

	// The red dots on the sign-in, achievement, mail and activity buttons; the drawer watches the
	// one of its own button.
	static void RedPoints(mainMenu m, redPointSignControl r)
	{
		// Each dot is a hidden icon_redPoint sprite parented to its button, so it moves and hides
		// with that button. The button fields must already be set, which Hud does.
		r.registRedPointObj = Spr(m.regisBtnObjInBigLvScene, "registRedPointObj", "icon_redPoint", false);
		r.achiRedPointObj = Spr(m.achiBtnObj, "achiRedPointObj", "icon_redPoint", false);
		r.mailRedPointObj = Spr(m.mailBtnObj, "mailRedPointObj", "icon_redPoint", false);
		r.activityRedPointObj = Spr(m.activityBtnObj, "activityRedPointObj", "icon_redPoint", false);
		// The achievement dot sits on a drawer button, so it is the one the drawer checks. This
		// array replaces any that was set before.
		m.drawerMenuObj.GetComponent<drawerMenu>().needCheckedRedPointObjArr = new[] { r.achiRedPointObj };
	}
}
