// The prefabs the play scene loads with Resources.Load, and the ones its fields hold (made with
// EngineHost.Asset): built with plain Unity API from the Parts blocks the map scene's builders
// share. The prefabs both scenes load (machinePfb, buySpecialBagMenuPfb, RecommendBoard,
// achiCheckObj, the heroes under 3D/Prefab/) are MapPrefabs' ones.
using UnityEngine;
using static Parts;

static class PlayPrefabs
{
	// The vegetables' Spine characters: SpriteAnimation loads spinePrefabs/<name> for each kind on
	// the board and tells them apart by name.
	static readonly string[] vegetables = { "fanqie", "tudou", "luobo", "yangcong", "mogu", "wandou", "qiezi", "lajiao" };

	public static void Register()
	{
		var p = EngineHost.PrefabBuilders;
		p["PauseBoard"] = PauseBoardPrefab;
		p["LoseBoard"] = LoseBoardPrefab;
		p["ActiveEnd"] = ActiveEndPrefab;
		p["PopDlgForTime"] = PopDlgForTimePrefab;
		// The tile's animation holder: VTSprite adds SpriteAnimation to its copy.
		p["spinePrefabs/VTSptAnim"] = () => new GameObject("VTSptAnim");
		foreach (string v in vegetables)
		{
			string name = v;
			p["spinePrefabs/" + name] = () => SpineObj(null, name);
		}
		p["spinePrefabs/UI_Medal"] = () => SpineObj(null, "UI_Medal");
	}

	// A button named after what it is (the code finds some by name), sending message to target.
	public static GameObject Button(object parent, string name, string message, Component target, bool active = true)
	{
		GameObject go = Btn(parent, message, target, active);
		go.name = name;
		return go;
	}

	// A collider over a w x h area, on a layer the code casts rays at.
	public static GameObject Collider(GameObject go, string layer, float w, float h)
	{
		go.layer = LayerMask.NameToLayer(layer);
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1f);
		return go;
	}

	// One board tile (SpriteManage.GridPb): a VTSprite on the "VB" layer that rays pick, with its
	// falling-in sprite and its ice, both hidden until used.
	public static GameObject TilePrefab()
	{
		var t = Add<VTSprite>(null, "GribsPrefab");
		Collider(t.gameObject, "VB", 85f, 85f);
		t.clippedSprite = Go(t, "clippedSprite", false).AddComponent<tk2dClippedSprite>();
		t.iceSprite = Go(t, "iceSprite", false).AddComponent<tk2dClippedSprite>();
		return t.gameObject;
	}

	// The night levels' dark mask (NightManage.GridPb): one quad over the board on the "Night"
	// layer, its hole moved by MoveUvMask. NightManage parents its clone keeping the world
	// position, so it is built centred on the board, where NightManage stands.
	public static GameObject NightMaskPrefab()
	{
		GameObject go = At(Go(null, "NightMask"), 312, 424.5f, -3);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<MoveUvMask>();
		Collider(go, "Night", 609f, 694f);
		return go;
	}

	// A treasure box (BoxManage.GridPb) with its lock and chain.
	public static GameObject BoxPrefab()
	{
		var b = Add<box>(null, "box");
		b.lockObj = Spr(b, "lockObj");
		b.chainObj = Spr(b, "chainObj");
		return b.gameObject;
	}

	// A hill that puffs gas (HillManage.hillPb).
	public static GameObject HillPrefab()
	{
		GameObject go = Go(null, "hill");
		go.AddComponent<tk2dSpriteAnimator>();
		go.AddComponent<Hill>();
		return go;
	}

	// The eggplant hero's skill effect: four animated parts.
	public static GameObject EggplantPowerPrefab()
	{
		var e = Add<HR_EggplantA_power1>(null, "qieziHeroSkillEffect");
		e.animationObj01 = Go(e, "animationObj01");
		e.animationObj02 = Go(e, "animationObj02");
		e.animationObj03 = Go(e, "animationObj03");
		e.animationObj04 = Go(e, "animationObj04");
		foreach (Transform part in e.transform) part.gameObject.AddComponent<Animation>();
		return e.gameObject;
	}

	// The results board (TargetManage.successPan). The board with the share button shows when the
	// platform can share, the other one when it can't.
	public static GameObject WinBoardPrefab()
	{
		var w = Add<WinBoard>(null, "WinBoard");
		Centered(w.gameObject);
		w.medalEffect = Go(w, "medalEffect");
		w.medalEffect.AddComponent<ParticleSystem>();
		w.newWord = Spr(w, "newWord", null, false);
		w.numBoard = Go(w, "numBoard");
		w.numBoard.AddComponent<tk2dSlicedSprite>();
		w.word01 = Spr(w.numBoard, "word01");
		w.word02 = Spr(w.numBoard, "word02");
		w.levelNum01 = Spr(w.numBoard, "levelNum01").GetComponent<tk2dSprite>();
		w.levelNum02 = Spr(w.numBoard, "levelNum02").GetComponent<tk2dSprite>();
		w.levelNum03 = Spr(w.numBoard, "levelNum03", null, false).GetComponent<tk2dSprite>();
		GameObject score = Go(w, "score");
		tk2dSprite[] nums = new tk2dSprite[6];
		for (int i = 0; i < 6; i++) nums[i] = Spr(score, "num0" + (i + 1), null, false).GetComponent<tk2dSprite>();
		w.num01 = nums[0]; w.num02 = nums[1]; w.num03 = nums[2]; w.num04 = nums[3]; w.num05 = nums[4]; w.num06 = nums[5];
		w._NothingTr = new[] { Spr(w, "nothing").transform, Spr(w, "nothingAtAll", null, false).transform };
		w.award01 = Add<award>(w, "award01");
		w.award02 = Add<award>(w, "award02");
		w.award03 = Add<award>(w, "award03");
		w.award04 = Add<award>(w, "award04");
		w.closelButton = Button(w, "closelButton", "CloseButtonPress", w);
		w.shareBoard = Go(w, "shareBoard");
		w.NextLevelButton = Button(w.shareBoard, "NextLevelButton", "NextButtonPress", w);
		w.sharelButton = Button(w.shareBoard, "sharelButton", "ShareButtonPress", w);
		w.noShareBoard = Go(w, "noShareBoard", false);
		w.NextLevelButton02 = Button(w.noShareBoard, "NextLevelButton02", "NextButtonPress", w);
		w.sharelButton02 = Button(w.noShareBoard, "sharelButton02", "ShareButtonPress", w);
		w.downButtonForAndroid = Go(w, "downButtonForAndroid", false);
		w.downButtonForIos = Go(w, "downButtonForIos", false);
		w.NextLevelButton03 = Button(w.downButtonForIos, "NextLevelButton03", "NextButtonPress", w);
		w.sharelButton03 = Button(w.downButtonForIos, "sharelButton03", "ShareButtonPressForIosWeixin", w);
		w.sharelButton04 = Button(w.downButtonForIos, "sharelButton04", "ShareButtonPressForIosFriends", w);
		return w.gameObject;
	}

	// The pause panel: resume, quit to the map, music and sound switches, the gift bag.
	static GameObject PauseBoardPrefab()
	{
		var b = Add<PauseBoard>(null, "PauseBoard");
		b.gameObject.AddComponent<tk2dCameraAnchor>().AnchorPoint = tk2dBaseSprite.Anchor.MiddleCenter;
		b.leftTopBan = Go(b, "leftTopBan").transform;
		b.levelNum01 = Spr(b, "levelNum01").GetComponent<tk2dSprite>();
		b.levelNum02 = Spr(b, "levelNum02").GetComponent<tk2dSprite>();
		b.musicButton = Button(b, "musicButton", "MusicButtonPress", b);
		b.soundButton = Button(b, "soundButton", "SoundButtonPress", b);
		Btn(b, "GoBackGameButtonPress", b);
		Btn(b, "EndGameButtonPress", b);
		Btn(b, "GiftButtonPress", b);
		return b.gameObject;
	}

	// The lose board: five more moves (a step level only), or give up.
	static GameObject LoseBoardPrefab()
	{
		var b = Add<LoseBoard>(null, "LoseBoard");
		Centered(b.gameObject);
		b.stepAddButton = Button(b, "stepAddButton", "StepAddButtonPress", b);
		Btn(b, "CloseButtonPress", b);
		b.lessGemTip = Spr(b, "lessGemTip", null, false);
		return b.gameObject;
	}

	// The activity level's end board: its score, back to the map, or another run.
	static GameObject ActiveEndPrefab()
	{
		var e = Add<ActiveEnd>(null, "ActiveEnd");
		e.board = Go(e, "board");
		Centered(e.board);
		e.scoreText = Text(e.board, "scoreText").GetComponent<TextMesh>();
		Btn(e.board, "CloseButtonPress", e);
		Btn(e.board, "AgainButtonPress", e);
		return e.gameObject;
	}

	// Another activity run for 30 gems.
	static GameObject PopDlgForTimePrefab()
	{
		var d = Add<PopDlgForTime>(null, "PopDlgForTime");
		d.board = Go(d, "board");
		Centered(d.board);
		Spr(d.board, "price");
		Btn(d.board, "GetButtonPress", d);
		Btn(d.board, "CloseButtonPress", d);
		return d.gameObject;
	}
}
