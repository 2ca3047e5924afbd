// The scene "main": one level's board with its layers, the goals, the moves or time, the score,
// the hero, the tools, the tutorials and the pause button, built with plain Unity API as the scene
// file holds them. World units are screen pixels with the origin at the lower left, as the tk2d
// camera shows them: the board's cell (row, col) sits at x 57 + 85 col, y 722 - 85 row, where the
// tutorials' fixed finger points put it (cell 6,1 at 142 212; the hero at 142 836 above the board).
using UnityEngine;
using static Parts;
using static PlayPrefabs;

static class MainScene
{
	public static void Register()
	{
		EngineHost.SceneBuilders["main"] = Build;
		PlayPrefabs.Register();
		CommandHost.Describers.Add(c => c is SpriteManage s ? Cells(s) : null);
		CommandHost.Describers.Add(c => c is HeroManage h ? Hero(h) : null);
		CommandHost.Describers.Add(c => c is ScoreManage s && s.bar != null ? "score " + s.NowScore : null);
		// The tiles are listed as the board's cells; the board's frame, backdrop and checkers only
		// decorate it.
		CommandHost.Folded.AddRange(new[] { typeof(SpriteManage), typeof(BoundLightManage), typeof(GridsBGManage), typeof(BackImageManage) });
	}

	// The board as the player sees it, one line a row: each cell's tile (or "-" when it is empty,
	// blank where the board has no cell) with what holds or covers it, under the screen x of its
	// column; then the ropes between cells, and the no-line sign.
	static string Cells(SpriteManage s)
	{
		if (s.appearBuffer == null || GridsManage.Instance == null) return null;
		Camera cam = tk2dCamera.Instance.ScreenCamera;
		var cells = new string[s.rowNum, s.colNum];
		int width = 6;
		for (int row = 0; row < s.rowNum; row++)
			for (int col = 0; col < s.colNum; col++) width = Mathf.Max(width, (cells[row, col] = Cell(s, row, col)).Length + 2);
		var text = new System.Text.StringBuilder("board, a cell's screen point is its column's x and its row's y\n    x          ");
		for (int col = 0; col < s.colNum; col++)
			text.Append(System.Math.Round(cam.WorldToScreenPoint(GridsManage.Instance.GetMapPos(0, col)).x).ToString().PadRight(width));
		for (int row = 0; row < s.rowNum; row++)
		{
			text.Length = text.ToString().TrimEnd().Length;
			text.Append("\n    row " + row + " y " + System.Math.Round(cam.WorldToScreenPoint(GridsManage.Instance.GetMapPos(row, 0)).y).ToString().PadRight(4));
			for (int col = 0; col < s.colNum; col++) text.Append(cells[row, col].PadRight(width));
		}
		text.Length = text.ToString().TrimEnd().Length;
		int[,] ropes = RopeManage.Instance == null ? null : RopeManage.Instance.levelData;
		string[] sides = { "", "left", "top", "right", "bottom" };
		var list = new System.Collections.Generic.List<string>();
		for (int row = 0; ropes != null && row < s.rowNum; row++)
			for (int col = 0; col < s.colNum; col++)
				if (ropes[row, col] > 0 && ropes[row, col] < sides.Length) list.Add(row + "," + col + " " + sides[ropes[row, col]]);
		if (list.Count > 0) text.Append("\n    ropes (row,col side): " + string.Join(" | ", list));
		if (s.noway.gameObject.activeSelf) text.Append("\n    no line left: the board is shuffled");
		return text.ToString();
	}

	static string Cell(SpriteManage s, int row, int col)
	{
		int data = s.levelData[row, col];
		if (data == 0) return "";
		GameObject tile = s.appearBuffer.GetObj(row, col);
		VTSprite v = tile == null ? null : tile.GetComponent<VTSprite>();
		string cell = v != null ? v.Type.ToString().ToLower()
			: data == (int)LevelMapType.Stone ? "stone" : data == HillManage.hillCell ? "hill" : data == 111 ? "box" : data > 100 ? data.ToString() : "-";
		if (v != null && v.CurrentState != VTSprite.VTState.Normal)
			cell += "/" + (v.CurrentState == VTSprite.VTState.Freezing ? "ice" : v.CurrentState == VTSprite.VTState.Gasing ? "gas" : "solid");
		// The idle hint wiggles the tiles of a line that can be made.
		if (v != null && DG.Tweening.DOTween.IsTweening(tile.transform.Find("spineAnimation"))) cell += "/hint";
		GameObject mud = MudManage.Instance.mudMap == null ? null : MudManage.Instance.mudMap[row, col];
		if (mud != null && mud.activeSelf) cell += "/mud";
		return cell;
	}

	// The hero's meter, and where a drag from its dock starts.
	static string Hero(HeroManage h)
	{
		Vector3 dock = tk2dCamera.Instance.ScreenCamera.WorldToScreenPoint(h.HeroDock.transform.position);
		return "hero " + h.HeroType.ToString().ToLower() + ", meter " + h.NowHeroEnergy + " of " + h.TotalHeroEnergy
			+ ", dock at " + System.Math.Round(dock.x) + " " + System.Math.Round(dock.y);
	}

	static void Build()
	{
		// In front of every layer: the panels go up to z -200.
		GameObject camObj = Go(null, "tk2dCamera");
		camObj.tag = "MainCamera";
		Camera cam = camObj.AddComponent<Camera>();
		cam.orthographicSize = Screen.height / 2f;
		camObj.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -500f);
		camObj.AddComponent<tk2dCamera>();
		camObj.AddComponent<CameraShake>();

		Background();
		Add<BGManage>(null, "BGManage").gameObject.AddComponent<AudioSource>();
		Add<SoundManage>(null, "SoundManage").gameObject.AddComponent<AudioSource>();
		Add<EffectManage>(null, "EffectManage").qieziHeroSkillEffect = (GameObject)EngineHost.Asset(EggplantPowerPrefab);
		Add<iapControl>(null, "iapControl").tag = "iApControl";
		Add<AchievementManage>(null, "AchievementManage");
		Add<JumpNumManage>(null, "JumpNumManage");
		Add<LevelExcitation>(null, "LevelExcitation");
		Add<HillManage>(null, "HillManage").hillPb = (GameObject)EngineHost.Asset(HillPrefab);

		Board();
		// FailureManage hooks the time dock to TargetManage's EndPlay, which the activity level
		// raises in TargetManage's Start: it must start first.
		Moves();
		Goals();
		Score();
		Hero();
		Tools();
		Pouch();
		Tutorials();
		RootButton(At(Add<PauseButton>(null, "PauseButtonPress").gameObject, 600, 920), "PauseButtonPress");
		DebugInf();

		foreach (GameObject go in EngineHost.SceneObjects)
			foreach (tk2dButton b in go.GetComponents<tk2dButton>()) if (b.viewCamera == null) b.viewCamera = cam;
	}

	// The backdrop: each part anchored to the camera (PlayBG sets the camera).
	static void Background()
	{
		var bg = Add<PlayBG>(null, "PlayBG");
		Spr(bg, "bgTop").AddComponent<tk2dCameraAnchor>().AnchorPoint = tk2dBaseSprite.Anchor.UpperCenter;
		Spr(bg, "bgBottom").AddComponent<tk2dCameraAnchor>().AnchorPoint = tk2dBaseSprite.Anchor.LowerCenter;
	}

	// The board: GridsManage hands each layer the level's map in Awake; each layer builds itself.
	static void Board()
	{
		var g = Add<GridsManage>(null, "GridsManage");
		g.posAnchor = At(Go(g, "posAnchor"), 57, 722).transform;
		g.BackImageManage = Add<BackImageManage>(g, "BackImageManage");
		g.GridsBGManage = Add<GridsBGManage>(g, "GridsBGManage");
		g.boundLightManage = Add<BoundLightManage>(g, "BoundLightManage");
		g.mudManage = Add<MudManage>(g, "MudManage");
		g.ropeManage = Add<RopeManage>(g, "RopeManage");
		g.boxManage = Add<BoxManage>(g, "BoxManage");
		g.boxManage.GridPb = (GameObject)EngineHost.Asset(BoxPrefab);
		g.boxManage.mudManage = g.mudManage;
		g.stoneManage = Add<StoneManage>(g, "StoneManage");
		// The dark mask centred on the board, between the tiles (z 0) and a lit tile (z -5).
		g.nightManage = Add<NightManage>(g, "NightManage");
		At(g.nightManage.gameObject, 312, 424.5f, -3);
		g.nightManage.GridPb = (GameObject)EngineHost.Asset(NightMaskPrefab);
		// The tiles last: RopeManage's Instance only exists once its Start has run, and the
		// activity level looks for lines in SpriteManage's Start.
		g.SpriteManage = Add<SpriteManage>(g, "SpriteManage");
		g.SpriteManage.GridPb = (GameObject)EngineHost.Asset(TilePrefab);
		g.SpriteManage.touchLine = Add<LineManage>(g.SpriteManage, "touchLine");
		g.SpriteManage.noway = Spr(g.SpriteManage, "noway", null, false).GetComponent<tk2dSprite>();
	}

	// Moves or seconds left, top centre: FailureManage shows the dock the level ends by.
	static void Moves()
	{
		var f = Add<FailureManage>(null, "FailureManage");
		At(f.gameObject, 290, 900);
		var steps = At(Add<stepDock>(f, "stepDock").gameObject, 0, 0).GetComponent<stepDock>();
		steps.numText = Text(steps, "numText").GetComponent<TextMesh>();
		f.stepDock = steps.gameObject;
		var time = At(Add<timeDock>(f, "timeDock").gameObject, 0, 0).GetComponent<timeDock>();
		time.numText = Text(time, "numText").GetComponent<TextMesh>();
		f.timeDock = time.gameObject;
	}

	// The goals along the top; the pop-up that lists them when the level opens; the results board.
	static void Goals()
	{
		var t = Add<TargetManage>(null, "TargetManage");
		At(t.gameObject, 450, 880);
		GameObject board = At(Go(t, "TargetsBoard"), 0, 0);
		board.tag = "TargetsBoard";
		t.targetPopUp = At(Go(t, "targetPopUp"), -130, -400);
		Target[] slots = new Target[4];
		for (int i = 0; i < 4; i++)
		{
			var s = slots[i] = At(Add<Target>(board, "target0" + (i + 1)).gameObject, -90 + 60 * i, 0).GetComponent<Target>();
			s.spriteObj = Sprite(s, "spriteObj");
			s.num01 = Sprite(s, "num01");
			s.num02 = Sprite(s, "num02");
			GameObject pop = At(Go(t.targetPopUp, "target0" + (i + 1)), -150 + 100 * i, 0);
			s.spritePopUp = Sprite(pop, "spritePopUp", false);
			s.x_popUp = Sprite(pop, "x_popUp", false);
			s.num01_popUp = Sprite(pop, "num01_popUp", false);
			s.num02_popUp = Sprite(pop, "num02_popUp", false);
		}
		t.target01 = slots[0]; t.target02 = slots[1]; t.target03 = slots[2]; t.target04 = slots[3];
		t.scoreToSkill = Sprite(t, "scoreToSkill");
		t.successPan = (GameObject)EngineHost.Asset(WinBoardPrefab);
	}

	// The score bar under the goals; its stars come at 30 %, 60 % and a full bar.
	static void Score()
	{
		var s = Add<ScoreManage>(null, "ScoreManage");
		At(s.gameObject, 450, 815);
		s.barBG = Go(s, "barBG").AddComponent<tk2dSlicedSprite>();
		s.bar = Go(s, "bar").AddComponent<tk2dSlicedSprite>();
		s.star1 = Sprite(s, "star1");
		s.star2 = Sprite(s, "star2");
		s.star3 = Sprite(s, "star3");
		s.star1_Percent = 0.3f;
		s.star2_Percent = 0.6f;
		s.star3_Percent = 1f;
	}

	// The hero, top left: a drag from its dock (the "HeroDock" layer) aims the hero skill.
	static void Hero()
	{
		var h = Add<HeroManage>(null, "HeroManage");
		At(h.gameObject, 142, 836);
		h.HeroDock = Collider(At(Go(h, "HeroDock"), 0, 0), "HeroDock", 110, 110);
		h.HeroDock.tag = "HeroDock";
		h.board = At(Go(h, "board"), 0, 0);
		h.energyBar = Go(h, "energyBar").AddComponent<tk2dClippedSprite>();
	}

	// The tool buttons under the board, each its tool's own button; the radar and the swap hide
	// until their tutorial levels are passed. A buy pop-up offers a tool when none is left.
	static void Tools()
	{
		var m = Add<ToolsManage>(null, "ToolsManage");
		m.radarButton = Tool<RadarTool>(m, "radarButton", 260).gameObject;
		m.radarButton.tag = "RadarButton";
		m.bombButton = Tool<BombTool>(m, "bombButton", 360).gameObject;
		m.exchangeButton = Tool<ExchangeTool>(m, "exchangeButton", 460).gameObject;
		m.exchangeButton.tag = "ExchangeButton";
		m.addStepButton = Tool<AddStepTool>(m, "addStepButton", 560).gameObject;

		var buy = Add<BuyPopByTools>(null, "BuyPopByTools");
		buy.board = Go(buy, "board");
		Centered(buy.board);
		buy.priceText = Text(buy.board, "priceText").GetComponent<TextMesh>();
		Btn(buy.board, "BuyButtonPress", buy);
		Btn(buy.board, "CloseButtonPress", buy);
	}

	static T Tool<T>(Component parent, string name, float x) where T : AllTools
	{
		var t = Add<T>(parent, name);
		At(t.gameObject, x, 40);
		RootButton(t.gameObject, "ButtonPress");
		// Touches on a button are not aimed at the board (AllTools.IsCancelTouch).
		t.gameObject.AddComponent<BoxCollider>().size = new Vector3(80, 80, 1);
		t.numText = Text(t, "numText").GetComponent<TextMesh>();
		t.toolIcoImage = Spr(t, "toolIcoImage", null, false);
		return t;
	}

	// The pouch of rewards the level holds, right of the goals.
	static void Pouch()
	{
		var j = Add<JInnangManage>(null, "JInnangManage");
		At(j.gameObject, 600, 830);
		Btn(j, "JInnangButtonPress", j).name = "jinnang";
		j.board = Go(j, "board");
		j.contentText = Text(j.board, "contentText").GetComponent<TextMesh>();
	}

	// The tutorial boards over a dark background (the "BlackBG" layer) that stops touches, except on
	// the tiles a step raises in front of it.
	static void Tutorials()
	{
		var m = Add<TeachManage>(null, "TeachManage");
		At(m.gameObject, 320, 480);
		m.mainBlackBG = Collider(At(Spr(m, "mainBlackBG"), 0, 0, -35), "BlackBG", Screen.width, Screen.height);

		var s = Add<TeachBoardSmall>(m, "TeachBoardSmall");
		At(s.gameObject, 0, 0, -30);
		s.BlackBG = Collider(At(Spr(s, "BlackBG"), 0, 0), "BlackBG", Screen.width, Screen.height);
		s.mainBoard = At(Go(s, "mainBoard"), 0, 6, -15);
		s.text = Text(s.mainBoard, "text").GetComponent<TextMesh>();
		s.buttonBoard = Button(s.mainBoard, "TeachButtton", "ButtonPress", s);
		s.finger = Sprite(s, "finger", false);
		s.fingerAnimation = (GameObject)EngineHost.Asset(() => SpineObj(null, "fingerAnimation"));
		m.TeachBoardSmall = s.gameObject;

		var b = Add<TeachBoardBig>(m, "TeachBoardBig");
		At(b.gameObject, 0, 0, -40);
		b.image = Sprite(b, "image");
		b.text = Text(b, "text").GetComponent<TextMesh>();
		Button(b, "TeachButttonBig", "ButtonPress", b);
		m.TeachBoardBig = b.gameObject;
	}

	// The debug overlay: its nine text lines come as placeholders; a button for each message it
	// answers.
	static void DebugInf()
	{
		var d = Add<UIDebugInf>(null, "UIDebugInf");
		foreach (string message in new[] { "DspText", "HideText", "DisplayDebugInf01", "DisplayDebugInf02", "DisplayDebugInf03", "DisplayDebugInf04", "ButtonPress01", "ButtonPress02", "ButtonPress03", "ButtonPress04" })
			Btn(d, message, d);
	}

	static tk2dSprite Sprite(object parent, string name, bool active = true)
	{
		return Spr(parent, name, null, active).GetComponent<tk2dSprite>();
	}

	// A button on the object of the component it calls.
	static void RootButton(GameObject go, string message)
	{
		var b = go.AddComponent<tk2dButton>();
		b.targetObject = go;
		b.messageName = message;
	}
}
