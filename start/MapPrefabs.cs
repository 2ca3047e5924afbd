// The prefabs the map scene loads with Resources.Load, built with plain Unity API, and the small
// helpers that the map scene's builder shares with them.
using System;
using UnityEngine;

// Building blocks: objects named after the field they fill, buttons named after their message.
static class Parts
{
	/// <summary>
	/// Returns the Transform of a Transform, a GameObject or any other Component, tried in that
	/// order, so every builder can pass whichever it holds as a parent; null or any other object
	/// gives null.
	/// </summary>
	public static Transform T(object parent)
	{
		return parent as Transform ?? (parent as GameObject)?.transform ?? (parent as Component)?.transform;
	}

	/// <summary>
	/// The new object is made at the world origin; with a null parent it stays a scene root, which
	/// is what the builders that pass null rely on to hand back a top-level object.
	/// </summary>
	public static GameObject Go(object parent, string name, bool active = true)
	{
		var go = new GameObject(name);
		// Setting transform.parent keeps the world position, so the child's local position becomes
		// the origin seen from the parent; At sets the local position afterwards where a place
		// matters.
		if (parent != null) go.transform.parent = T(parent);
		// This sets only the object's own flag: an active child under an inactive part stays
		// hidden until that part is shown.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns the added component rather than the object, so callers can set its fields at once
	/// and then pass it as the parent of further parts.
	/// </summary>
	public static T Add<T>(object parent, string name, bool active = true) where T : Component
	{
		return Go(parent, name, active).AddComponent<T>();
	}

	// A tk2dButton that sends message to target's object; a null target means the button's own
	// object. Its object is named after the message.
	public static GameObject Btn(object parent, string message, Component target, bool active = true)
	{
		GameObject go = Go(parent, message, active);
		var b = go.AddComponent<tk2dButton>();
		b.targetObject = target != null ? target.gameObject : go;
		b.messageName = message;
		return go;
	}

	// A background that only catches touches.
	public static GameObject Blocker(object parent, string name, bool active = true)
	{
		GameObject go = Go(parent, name, active);
		go.AddComponent<tk2dButton>();
		return go;
	}

	public static GameObject Spr(object parent, string name, string sprite = null, bool active = true)
	{
		GameObject go = Go(parent, name, active);
		var s = go.AddComponent<tk2dSprite>();
		// Only a given name sets spriteId; with null the sprite keeps the id tk2dSprite starts
		// with, for the menu scripts to set later.
		if (sprite != null) s.spriteId = s.GetSpriteIdByName(sprite);
		return go;
	}

	public static GameObject Text(object parent, string name, bool active = true)
	{
		GameObject go = Go(parent, name, active);
		go.AddComponent<TextMesh>();
		return go;
	}

	// A numsDsp with its digit sprites, named prefix + digit.
	public static GameObject Nums(object parent, string name, int slots, bool active = true, string prefix = "num_")
	{
		GameObject go = Go(parent, name, active);
		// The digit sprites are children of this object; numsDsp gets both the sprite-name prefix
		// and the slot array.
		var n = go.AddComponent<numsDsp>();
		n.numSpriteName = prefix;
		// One sprite for each slot, each showing digit 0: Nums(p, "numsObj", 3) makes numsObj_0,
		// numsObj_1 and numsObj_2, each with sprite num_0.
		n.numSptsArr = Many(slots, i => Spr(go, name + "_" + i, prefix + "0"));
		return go;
	}

	/// <summary>
	/// Calls make for 0 up to n-1 in order and stores each result at its index; n = 0 gives an
	/// empty array and a negative n makes the array allocation throw OverflowException.
	/// </summary>
	public static GameObject[] Many(int n, Func<int, GameObject> make)
	{
		var arr = new GameObject[n];
		for (int i = 0; i < n; i++) arr[i] = make(i);
		return arr;
	}

	/// <summary>
	/// Returns the same object so a position can be set inline where the object is made.
	/// </summary>
	public static GameObject At(GameObject go, float x, float y, float z = 0f)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A camera with the UI camera's view: the whole screen, one unit a pixel.
	public static Camera Cam(object parent, string name, bool active = true)
	{
		var c = Add<Camera>(parent, name, active);
		// Screen size is read once, at build time: on a 1280 x 720 screen the camera sits at (640,
		// 360, -10), and an orthographic size of 360, half the height, makes the view span y 0 to
		// 720, one unit for each pixel.
		c.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -10f);
		c.orthographicSize = Screen.height / 2f;
		return c;
	}

	// A camera anchor that keeps its object at the middle of the screen.
	public static tk2dCameraAnchor Centered(GameObject go)
	{
		// The anchor is added to the given object itself, not to a new child.
		var a = go.AddComponent<tk2dCameraAnchor>();
		a.AnchorPoint = tk2dBaseSprite.Anchor.MiddleCenter;
		return a;
	}

	// A Spine animation object as spinePrefabs/... holds it.
	public static GameObject SpineObj(object parent, string name, bool active = true)
	{
		// SkeletonAnimation, SpineAnimation and an AudioSource on one object, with no children.
		GameObject go = Go(parent, name, active);
		go.AddComponent<SkeletonAnimation>();
		go.AddComponent<SpineAnimation>();
		go.AddComponent<AudioSource>();
		return go;
	}
}

// The Resources.Load names of the map scene.
static class MapPrefabs
{
	/// <summary>
	/// Each name becomes a 3D/Prefab/ key whose builder is Hero with that name.
	/// </summary>
	static readonly string[] heroes = { "fanqie", "tudou", "luobo", "yangcong", "mogu", "wandou", "qiezi", "lajiao" };

	public static void Register()
	{
		// Every entry maps a Resources.Load path to a builder with no arguments that makes a fresh
		// object from nothing each time it runs.
		var p = EngineHost.PrefabBuilders;
		p["tutorialPfb"] = Tutorial;
		p["btnPfb"] = LevelBtn;
		p["settingPfb"] = Setting;
		p["propBuyItemPfb"] = PropBuyItem;
		p["iapBuySuccessMenuPfb"] = IapBuySuccess;
		p["propBuySuccessMenuPfb"] = PropBuySuccess;
		// The two reward menus use one generic builder; the key is passed in as the root object's
		// name.
		p["getRewardsMenuPfb"] = () => Rewards<getRwardsMenu>("getRewardsMenuPfb");
		p["getVipRewardsMenuPfb"] = () => Rewards<getVipRewardsMenuPfb>("getVipRewardsMenuPfb");
		p["buySpecialBagMenuPfb"] = SpecialBag;
		p["buyTiYanBagMenuPfb"] = TiYanBag;
		p["pieceBtnPfb"] = PieceBtn;
		p["mailItemPfb"] = MailItem;
		p["loginActivityRewardItemPfb"] = LoginRewardItem;
		p["limitTimePacketItemPfb"] = LimitPacketItem;
		p["errorTipMenuPfb"] = ErrorTip;
		// The service object lives for the whole run: back from a level, mainMenu finds it and goes
		// straight to the map.
		p["serviceObjPfb"] = () => new GameObject("serviceObjPfb", typeof(KeptAcrossScenes));
		// A null parent makes the manager a scene root.
		p["TActivityManagerPfb"] = () => Parts.Add<TActivityManager>(null, "TActivityManagerPfb").gameObject;
		p["RecommendBoard"] = Recommend;
		p["oreOrTreasurePfb"] = Ore;
		p["activityPageBtnPfb"] = ActivityPageBtn;
		p["achiItemPfb"] = AchiItem;
		// Machine and AchiCheck take a parent because the scene builder can also place them;
		// loaded by key they are made as roots.
		p["machinePfb"] = () => Machine(null);
		// Loaded by the results board, which anchors it to the screen camera.
		p["achiCheckObj"] = () => { GameObject a = AchiCheck(null); Parts.Centered(a); return a; };
		foreach (string s in new[] { "UI_daily mission", "PC_chouyangfen1", "PC_Teach", "PC_tapUI", "IL_Start03" })
		{
			// Copied into a local so each lambda builds the Spine object for its own name.
			string name = s;
			p["spinePrefabs/" + name] = () => Parts.SpineObj(null, name);
		}
		foreach (string h in heroes)
		{
			string name = h;
			p["3D/Prefab/" + name] = () => Hero(name);
		}
	}

	// A hero model: HeroAnimatorControl drives its Animator.
	static GameObject Hero(string name)
	{
		// The root object takes the hero's name, as the key's last part.
		GameObject go = new GameObject(name);
		go.AddComponent<Animator>();
		// GetComponent finds the Animator added on the line above, so HeroAnimatorControl holds
		// that object's own Animator.
		go.AddComponent<HeroAnimatorControl>()._a = go.GetComponent<Animator>();
		return go;
	}

	// The tip menus hide their OK button's parent, so each OK button sits in a part of its own.
	static GameObject Tutorial()
	{
		var t = Parts.Add<tutorialPfb>(null, "tutorialPfb");
		// The grey background is itself a button sending GreyBgBtnPress to the tutorial script,
		// with a sliced sprite added on the same object.
		t.greyBgObj = Parts.Btn(t, "GreyBgBtnPress", t);
		t.greyBgObj.AddComponent<tk2dSlicedSprite>();
		// Each tip menu starts hidden, and its text, image and OK button are children, so showing
		// the menu object shows them all.
		t.tipMenuObjForImg = Parts.Go(t, "tipMenuObjForImg", false);
		t.tipSptObjForImg = Parts.Text(t.tipMenuObjForImg, "tipSptObjForImg");
		t.imgObjForImg = Parts.Spr(t.tipMenuObjForImg, "imgObjForImg");
		t.okBtnObjForImg = Parts.Btn(Parts.Go(t.tipMenuObjForImg, "okBtnPartForImg"), "OkBtnPress", t);
		t.tipMenuObjForText = Parts.Go(t, "tipMenuObjForText", false);
		t.tipSptObjForText = Parts.Text(t.tipMenuObjForText, "tipSptObjForText");
		t.okBtnObjForText = Parts.Btn(Parts.Go(t.tipMenuObjForText, "okBtnPartForText"), "OkBtnPress", t);
		t.tipMenuObjForUnlockLuoBo = Parts.Go(t, "tipMenuObjForUnlockLuoBo", false);
		// The pointing finger starts hidden and has no sprite set.
		t.fingerObj = Parts.Spr(t, "fingerObj", null, false);
		return t.gameObject;
	}

	// A level button: btnPfb renames it lvBtnN and reads its digits' sprite prefix.
	static GameObject LevelBtn()
	{
		var b = Parts.Add<btnPfb>(null, "btnPfb");
		// The root object is both the sprite and the button, and sends btnPress to itself, where
		// btnPfb lives.
		b.gameObject.AddComponent<tk2dCameraAnchor>();
		b.gameObject.AddComponent<tk2dSprite>();
		var button = b.gameObject.AddComponent<tk2dButton>();
		button.targetObject = b.gameObject;
		button.messageName = "btnPress";
		b.lockIcoObj = Parts.Spr(b, "lockIcoObj", "icon_lock");
		b.unlockBoneAniObj = Parts.SpineObj(b, "unlockBoneAniObj");
		// The hundreds digit shows only from level 100 on.
		b.lvNosArr = Parts.Many(3, i => Parts.Spr(b, "lvNo" + i, "number5_0", i < 2));
		return b.gameObject;
	}

	static GameObject Setting()
	{
		var s = Parts.Add<settingPfb>(null, "settingPfb");
		// Centered keeps the settings window at the middle of the screen.
		Parts.Centered(s.gameObject);
		// musicBtn and soundBtn are the button objects, not their parts.
		s.musicBtn = Switch(s, "musicBtn");
		s.soundBtn = Switch(s, "soundBtn");
		// The close button is a child of the settings root and sends CloseBtnPress to settingPfb.
		s.closeSelfBtn = Parts.Btn(s, "CloseBtnPress", s);
		return s.gameObject;
	}

	// A music or sound switch: the button is its own target.
	static GameObject Switch(Component parent, string name)
	{
		GameObject part = Parts.Go(parent, name + "Part");
		// With a null target the SetMusicOrSound message goes to the button's own object, where
		// musicAndSoundControl is added below.
		GameObject btn = Parts.Btn(part, "SetMusicOrSound", null);
		btn.AddComponent<AudioSource>();
		var m = btn.AddComponent<musicAndSoundControl>();
		m.IcoObj = Parts.Spr(part, name + "Ico");
		// The icon's two stops are siblings of the icon in the part: off at x = 40 and on at x =
		// -40.
		m.offPosObj = Parts.At(Parts.Go(part, name + "OffPos"), 40, 0);
		m.onPosObj = Parts.At(Parts.Go(part, name + "OnPos"), -40, 0);
		return btn;
	}

	static GameObject PropBuyItem()
	{
		var p = Parts.Add<propBuyItemPfb>(null, "propBuyItemPfb");
		p.icoObj = Parts.Spr(p, "icoObj");
		p.infoSptObj = Parts.Spr(p, "infoSptObj");
		// Three digit slots for the count, four for the price.
		p.numsObj = Parts.Nums(p, "numsObj", 3);
		p.priceNumsObj = Parts.Nums(p, "priceNumsObj", 4);
		p.buyBtnObj = Parts.Btn(p, "BuyBtnPress", p);
		return p.gameObject;
	}

	// One icon for each product iapBuySuccessMenu tells apart (GetIapIndexBy: 0 to 6).
	static GameObject IapBuySuccess()
	{
		var m = Parts.Add<iapBuySuccessMenu>(null, "iapBuySuccessMenuPfb");
		m.greyBgObj = Parts.Blocker(m, "greyBgObj");
		m.okBtnObj = Parts.Btn(m, "OkBtnPress", m);
		string[] icons = { "iapIco_chaoZhiBag", "iapIco_haoHuaBag", "iapIco_gemBag1", "iapIco_gemBag2", "iapIco_gemBag3", "iapIco_gemBag4", "iapIco_unlockMoGu" };
		// The array index is the product index: 0 and 1 are the two bags, 2 to 5 the gem bags and
		// 6 the unlock icon.
		m.iapIcoObjArr = Parts.Many(icons.Length, i => Parts.Spr(m, icons[i]));
		// Gem labels go under icons i + 2, so with four gem amounts they sit on icons 2 to 5; more
		// than five amounts would index past the seven icons and throw.
		m.gemNumsLabelArr_android = Parts.Many(iapControl.iapGemNumsArr.Length, i => Parts.Nums(m.iapIcoObjArr[i + 2], "gemNums", 4));
		// All reward labels of the first bag sit under icon 0, named rewardNums0, rewardNums1 and
		// so on, one for each reward amount.
		m.chaoZhiBagRewardNumsObjArr_android = Parts.Many(iapControl.iapSpBag1RewardsNumsArr.Length, i => Parts.Nums(m.iapIcoObjArr[0], "rewardNums" + i, 3));
		m.haoHuaBagRewardNumsObjArr_android = Parts.Many(iapControl.iapSpBag2RewardsNumsArr.Length, i => Parts.Nums(m.iapIcoObjArr[1], "rewardNums" + i, 3));
		return m.gameObject;
	}

	static GameObject PropBuySuccess()
	{
		var m = Parts.Add<propBuySuccessMenu>(null, "propBuySuccessMenuPfb");
		m.greyBgObj = Parts.Blocker(m, "greyBgObj");
		m.okBtnObj = Parts.Btn(m, "OkBtnPress", m);
		m.iapIcoObj = Parts.Spr(m, "iapIcoObj");
		// Three digit slots for the bought amount.
		m.numsObj = Parts.Nums(m, "numsObj", 3);
		return m.gameObject;
	}

	// getRwardsMenu and getVipRewardsMenuPfb share a shape: six reward slots.
	static GameObject Rewards<TMenu>(string name) where TMenu : Component
	{
		var m = Parts.Add<TMenu>(null, name);
		GameObject grey = Parts.Blocker(m, "greyBgObj"), ok = Parts.Btn(m, "OkBtnPress", m);
		// Each icon gets its own four-digit label as a child, so icons must be built before the
		// labels that index into them.
		GameObject[] icons = Parts.Many(6, i => Parts.Spr(m, "rewardIco" + i)), nums = Parts.Many(6, i => Parts.Nums(icons[i], "rewardNums", 4));
		// Only the branch matching TMenu runs; for any other component type the parts are built
		// under it but no field is set.
		if (m is getRwardsMenu r) { r.greyBgObj = grey; r.okBtnObj = ok; r.iapIcoObjArr = icons; r.numsObjArr = nums; }
		// Only the VIP menu is anchored to the screen middle.
		if (m is getVipRewardsMenuPfb v) { Parts.Centered(m.gameObject); v.greyBgObj = grey; v.okBtnObj = ok; v.icoObjArr = icons; v.numsObjArr = nums; }
		return m.gameObject;
	}

	// Each bag's close button sits on that bag, so only the shown bag's one can be tapped.
	static GameObject SpecialBag()
	{
		var m = Parts.Add<buySpecialBagMenu>(null, "buySpecialBagMenuPfb");
		m.greyBgObj = Parts.Blocker(m, "greyBgObj");
		m.specialBag1Spt_android = Parts.Spr(m, "specialBag1");
		// The iOS variants start hidden; the Android ones start shown.
		m.specialBag1Spt_ios = Parts.Spr(m, "specialBag1_ios", null, false);
		m.specialBag2Spt_android = Parts.Spr(m, "specialBag2");
		m.specialBag2Spt_ios = Parts.Spr(m, "specialBag2_ios", null, false);
		m.closeSpBag1BtnObj_android = Parts.Btn(m.specialBag1Spt_android, "CloseBtnPress", m);
		m.closeSpBag1BtnObj_ios = Parts.Btn(m.specialBag1Spt_ios, "CloseBtnPress", m);
		m.closeSpBag2BtnObj_android = Parts.Btn(m.specialBag2Spt_android, "CloseBtnPress", m);
		m.closeSpBag2BtnObj_ios = Parts.Btn(m.specialBag2Spt_ios, "CloseBtnPress", m);
		m.clientTelLabelObj = Parts.Spr(m, "clientTelLabelObj");
		// The buy button is a child of the menu root, so it stays visible whichever bag is shown.
		m.sureBuyBtnObj = Parts.Btn(m, "SureToBuyBtnPress", m);
		return m.gameObject;
	}

	static GameObject TiYanBag()
	{
		var m = Parts.Add<buyTiYanBagMenu>(null, "buyTiYanBagMenuPfb");
		m.greyBgObj = Parts.Blocker(m, "greyBgObj");
		m.tiYanBagSpt_android = Parts.Spr(m, "tiYanBagSpt");
		m.tiYanBagSpt_ios = Parts.Spr(m, "tiYanBagSpt_ios", null, false);
		m.clientTelLabelObj = Parts.Spr(m, "clientTelLabelObj");
		m.sureBuyBtnObj = Parts.Btn(m, "SureToBuyBtnPress", m);
		m.closeSpBagBtnObj = Parts.Btn(m, "CloseBtnPress", m);
		// The popup's buttons send their messages to the tiYan menu itself.
		m.lessMoneyTipMenuObj = LessMoney(m, "lessMoneyTipMenuObj", m);
		return m.gameObject;
	}

	// The "not enough gems" popup most menus share: OK goes to the shop, Cancel closes it.
	public static GameObject LessMoney(object parent, string name, Component target)
	{
		// The popup starts hidden; its two buttons aren't stored, so they are reached as children
		// of the returned object.
		GameObject go = Parts.Go(parent, name, false);
		Parts.Btn(go, "OkBtnPressInLessMenu", target);
		Parts.Btn(go, "CancelBtnPressInLessMenu", target);
		return go;
	}

	static GameObject PieceBtn()
	{
		var p = Parts.Add<pieceBtnInPieceExchangeMenu>(null, "pieceBtnPfb");
		p.pieceIcoObj = Parts.Spr(p, "pieceIcoObj");
		p.nameObj = Parts.Spr(p, "nameObj");
		p.pieceNumsObj = Parts.Nums(p, "pieceNumsObj", 3);
		p.fullPieceNumsObj = Parts.Nums(p, "fullPieceNumsObj", 3);
		p.percentObj = Parts.Go(p, "percentObj");
		// The progress bar is a clipped sprite, so its visible width can show the piece count as a
		// fraction.
		p.percentObj.AddComponent<tk2dClippedSprite>();
		p.exchangeBtnObj = Parts.Btn(p, "PieceBtnPress", p);
		return p.gameObject;
	}

	static GameObject MailItem()
	{
		var m = Parts.Add<mailItemPfbInListMenu>(null, "mailItemPfb");
		m.theMailTitleObj = Parts.Text(m, "theMailTitleObj");
		m.waitReadOrGetRewardSignObj = Parts.Spr(m, "waitReadOrGetRewardSignObj");
		// The open button fills no field; it is a child that sends OpenMailBtnPress to the mail
		// row.
		Parts.Btn(m, "OpenMailBtnPress", m);
		return m.gameObject;
	}

	static GameObject LoginRewardItem()
	{
		var m = Parts.Add<loginActivityRewardItemPfb>(null, "loginActivityRewardItemPfb");
		// The day number starts on sprite number10_0.
		m.dayNoObj = Parts.Spr(m, "dayNoObj", "number10_0");
		m.getAwardBtnBgObj = Parts.Btn(m, "GetAwardBtnPress", m);
		// The award button's object also carries the sprite that draws it, so it is both
		// background and button.
		m.getAwardBtnBgObj.AddComponent<tk2dSprite>();
		m.hasGetSptObj = Parts.Spr(m, "hasGetSptObj");
		m.awardsIcoArr = Parts.Many(3, i => Parts.Spr(m, "awardIco" + i));
		// Each award label is a child of the icon with the same index.
		m.awardsNumArr = Parts.Many(3, i => Parts.Nums(m.awardsIcoArr[i], "awardNums", 4));
		return m.gameObject;
	}

	static GameObject LimitPacketItem()
	{
		var m = Parts.Add<limitTimePacketItemPfb>(null, "limitTimePacketItemPfb");
		m.priceObj = Parts.Spr(m, "priceObj");
		m.tipObj = Parts.Spr(m, "tipObj");
		m.buyBtnBgObj = Parts.Btn(m, "BuyBtnPress", m);
		m.awardsIcoArr = Parts.Many(4, i => Parts.Spr(m, "awardIco" + i));
		// Four awards, each label under its icon, as in the login rows.
		m.awardsNumArr = Parts.Many(4, i => Parts.Nums(m.awardsIcoArr[i], "awardNums", 4));
		return m.gameObject;
	}

	static GameObject ErrorTip()
	{
		var m = Parts.Add<errorTipMenu>(null, "errorTipMenuPfb");
		m.greyBgObj = Parts.Blocker(m, "greyBgObj");
		// The OK button sends CloseBtnPress, so it closes the tip.
		m.okBtnObj = Parts.Btn(m, "CloseBtnPress", m);
		m.tipTextObj = Parts.Text(m, "tipTextObj");
		return m.gameObject;
	}

	// The hero recommendation with the boards it reaches through their Instance: buy, bought and
	// not-enough-gems.
	static GameObject Recommend()
	{
		var r = Parts.Add<RecommendBoard>(null, "RecommendBoard");
		Parts.Centered(r.gameObject);
		// ObjBG is an empty holder, stored as its Transform.
		r.ObjBG = Parts.Go(r, "ObjBG").transform;
		r.wordObj = Parts.Spr(r, "wordObj");
		r.rangeObj = Parts.Spr(r, "rangeObj");
		r.buyHeroBtnObj = Parts.Btn(r, "BuyButtonPress", r);
		r.closeHeroMenuBtnOBj = Parts.Btn(r, "CloseButtonPress", r);
		// The buy board starts hidden under the recommendation; its buttons send their messages to
		// the board itself.
		var buy = Parts.Add<BuyPopBoard>(r, "BuyPopBoard", false);
		buy.icoObj = Parts.Spr(buy, "icoObj");
		buy.name = Parts.Spr(buy, "name");
		buy.RMB = Parts.Spr(buy, "RMB");
		buy.diamond = Parts.Spr(buy, "diamond");
		buy.xSignObj = Parts.Spr(buy, "xSignObj");
		buy.num01 = Parts.Spr(buy, "num01");
		buy.num02 = Parts.Spr(buy, "num02");
		buy.num03 = Parts.Spr(buy, "num03");
		buy.phoneNum = Parts.Spr(buy, "phoneNum");
		buy.buyBtnObj = Parts.Btn(buy, "BuyButtonPress", buy);
		buy.closeBuyPropBoardBtnObj = Parts.Btn(buy, "CloseButtonPress", buy);
		// The bought board is a child of the buy board, so it can only show while the buy board is
		// shown.
		var bought = Parts.Add<BuySuccess>(buy, "BuySuccess", false);
		bought.icoObj = Parts.Spr(bought, "icoObj");
		bought.nameObj = Parts.Spr(bought, "nameObj");
		bought.closeBuySuccessMenuBtnObj = Parts.Btn(bought, "CloseButtonPress", bought);
		// The buy board reaches its success board through this field.
		buy.buySuccussBoard = bought.gameObject;
		// The not-enough-gems board is a sibling of the buy board, so it can show while the buy
		// board is hidden.
		var noGems = Parts.Add<NoGemsBoard>(r, "NoGemsBoard", false);
		noGems.goToShopBtnObj = Parts.Btn(noGems, "OKButtonPress", noGems);
		noGems.closeNoGemsBoardBtnObj = Parts.Btn(noGems, "CloseButtonPress", noGems);
		return r.gameObject;
	}

	// The nutrient-bag machine (found by name "machinePfb"): its buttons show once the door opens.
	public static GameObject Machine(object parent)
	{
		var m = Parts.Add<machinePfb>(parent, "machinePfb");
		m.gameObject.AddComponent<AudioSource>();
		// The dock is a child of the machine, centered on screen, and doubles as rewardPartObj.
		var dock = Parts.Add<randomYfBagDockInMachine>(m, "rewardPartObj");
		Parts.Centered(dock.gameObject);
		m.rewardPartObj = dock.gameObject;
		// Everything below sits in this hidden part, so the grey blocker, sprites and both buttons
		// show together when it is shown.
		m.rewardYfPartObj = Parts.Go(dock, "rewardYfPartObj", false);
		m.greyBtnObj = Parts.Blocker(m.rewardYfPartObj, "greyBtnObj");
		// GameDate.pcYfNums_bigBagYangFen sets both the sprite count and the label count, so the
		// two arrays match index for index.
		dock.yfSptArr = Parts.Many(GameDate.pcYfNums_bigBagYangFen, i => Parts.Spr(m.rewardYfPartObj, "yfSpt" + i));
		dock.yfNumsArr = Parts.Many(GameDate.pcYfNums_bigBagYangFen, i => Parts.Nums(dock.yfSptArr[i], "yfNums", 2));
		m.rightTopBtnObj = Parts.Btn(m.rewardYfPartObj, "CloseBtnPress", m);
		m.rightDownBtnObj = Parts.Btn(m.rewardYfPartObj, "RightDownBtnPress", m);
		return m.gameObject;
	}

	// The achievement-complete popups: complete, reward, share reward.
	public static GameObject AchiCheck(object parent)
	{
		var a = Parts.Add<achiCheckObj>(parent, "achiCheckObj");
		// The anchor camera starts hidden and covers the whole screen as Cam sets it up.
		a.theAnchorCameraObj = Parts.Cam(a, "theAnchorCameraObj", false).gameObject;
		a.achiCompleteMenuObj = Parts.Go(a, "achiCompleteMenuObj", false);
		a.achiIco1Obj = Parts.Spr(a.achiCompleteMenuObj, "achiIco1Obj");
		a.achiIco2Obj = Parts.Spr(a.achiCompleteMenuObj, "achiIco2Obj");
		a.achiIco3Obj = Parts.Spr(a.achiCompleteMenuObj, "achiIco3Obj");
		a.achiOrderObj = Parts.Spr(a.achiCompleteMenuObj, "achiOrderObj");
		// The OK button isn't stored; it is a child of the complete menu and sends its message to
		// achiCheckObj.
		Parts.Btn(a.achiCompleteMenuObj, "OkBtnInCompleteAchiMenuPress", a);
		a.okLabelSptForGetAchiRewardBtnObj = Parts.Spr(a.achiCompleteMenuObj, "okLabelSpt");
		a.achiRewardMenuObj = Parts.Go(a, "achiRewardMenuObj", false);
		a.achiRewardIcoObj = Parts.Spr(a.achiRewardMenuObj, "achiRewardIcoObj");
		a.achiRewardNumsObj = Parts.Nums(a.achiRewardMenuObj, "achiRewardNumsObj", 4);
		Parts.Btn(a.achiRewardMenuObj, "OkBtnInAchiRewardMenuPress", a);
		// Android's share part starts shown and the iOS one hidden; each holds its own share
		// buttons.
		a.shareBtnParentObj_android = Parts.Go(a.achiRewardMenuObj, "shareBtnParent");
		Parts.Btn(a.shareBtnParentObj_android, "ShareBtnForAndroidPress", a);
		a.shareBtnParentObj_ios = Parts.Go(a.achiRewardMenuObj, "shareBtnParent_ios", false);
		Parts.Btn(a.shareBtnParentObj_ios, "ShareBtnForIosWeiXinFriendsPress", a);
		Parts.Btn(a.shareBtnParentObj_ios, "ShareBtnForIosWeiXinFriendCirclePress", a);
		a.shareRewardMenuObj = Parts.Go(a, "shareRewardMenuObj", false);
		a.shareRewardIcoObj = Parts.Spr(a.shareRewardMenuObj, "shareRewardIcoObj");
		a.shareRewardNumsObj = Parts.Nums(a.shareRewardMenuObj, "shareRewardNumsObj", 4);
		Parts.Btn(a.shareRewardMenuObj, "OkBtnInShareRewardMenuPress", a);
		return a.gameObject;
	}

	// A map pickup: the pickup is the button.
	static GameObject Ore()
	{
		// The pickup's own object is the button, with the icon as a child.
		var o = Parts.Add<oreOrTreasurePfb>(null, "oreOrTreasurePfb");
		RootBtn(o, "OreBtnPress");
		o.icoObj = Parts.Spr(o, "icoObj");
		return o.gameObject;
	}

	// A tab of the activities window: the tab is the button; one title for each activity.
	static GameObject ActivityPageBtn()
	{
		var t = Parts.Add<activityPageBtnPfb>(null, "activityPageBtnPfb");
		// The tab's own object sends PageBtnPress to activityPageBtnPfb.
		RootBtn(t, "PageBtnPress");
		string[] titles = { "title_limitPacket", "title_dailyMission", "title_loginAward", "title_limitShop" };
		// Titles are stored in this order, so index 0 is the limited packet and index 3 the
		// limited shop.
		t.titleObjArr = Parts.Many(titles.Length, i => Parts.Spr(t, titles[i]));
		t.selectedBgObj = Parts.Spr(t, "selectedBgObj");
		t.normalBgObj = Parts.Spr(t, "normalBgObj");
		t.newTipObj = Parts.Spr(t, "newTipObj");
		return t.gameObject;
	}

	/// <summary>
	/// Like Parts.Btn, but the button goes on the component's own object instead of a new child,
	/// and that object is the target.
	/// </summary>
	static void RootBtn(Component c, string message)
	{
		var b = c.gameObject.AddComponent<tk2dButton>();
		b.targetObject = c.gameObject;
		b.messageName = message;
	}

	// A row of the achievement list: icon (three sprite sets), order, reward and progress.
	static GameObject AchiItem()
	{
		var a = Parts.Add<achiItemPfbInListMenu>(null, "achiItemPfb");
		a.achiIcoObj1 = Parts.Spr(a, "achiIcoObj1");
		a.achiIcoObj2 = Parts.Spr(a, "achiIcoObj2");
		a.achiIcoObj3 = Parts.Spr(a, "achiIcoObj3");
		a.achiOrderObj = Parts.Spr(a, "achiOrderObj");
		a.rewardIcoObj = Parts.Spr(a, "rewardIcoObj");
		a.rewardNumsObj = Parts.Nums(a, "rewardNumsObj", 3);
		a.percentPartObj = Parts.Go(a, "percentPartObj");
		// The progress line, completion circle and percent digits are children of percentPartObj,
		// so hiding that part hides all three.
		a.percentLineObj = Parts.Go(a.percentPartObj, "percentLineObj");
		a.percentLineObj.AddComponent<tk2dClippedSprite>();
		a.completeCircleObj = Parts.Spr(a.percentPartObj, "completeCircleObj");
		a.percentNumsObj = Parts.Nums(a.percentPartObj, "percentNumsObj", 3);
		return a.gameObject;
	}
}

// The service prefab's script: its object outlives scene loads.
public class KeptAcrossScenes : MonoBehaviour
{
	/// <summary>
	/// DontDestroyOnLoad acts on a scene root, and the serviceObjPfb builder makes this object
	/// without a parent.
	/// </summary>
	void Awake() { DontDestroyOnLoad(gameObject); }
}
