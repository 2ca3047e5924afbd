using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The play board's rules, on a small play scene: the board and its layers, goals, moves, hero, tools
// and effects, with the start's blanks for the missing art.
[Collection("Engine")]
public class BoardTests : IDisposable
{
	readonly string dataDir = Path.Combine(Path.GetTempPath(), "security-board-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	public BoardTests()
	{
		Console.SetOut(log);
		EngineHost.Reset(dataDir);
		EngineHost.ComponentPlaced = Placeholders.Fill;
		EngineHost.BlankComponent = Placeholders.Give;
		EngineHost.PrefabBuilders["spinePrefabs/VTSptAnim"] = () => new GameObject("VTSptAnim");
		foreach (string kind in new[] { "fanqie", "tudou", "luobo", "yangcong", "mogu", "wandou", "qiezi", "lajiao" })
		{
			string name = kind;
			EngineHost.PrefabBuilders["spinePrefabs/" + name] = () => Spine(name);
			EngineHost.PrefabBuilders["3D/Prefab/" + name] = () => new GameObject(name).AddComponent<HeroAnimatorControl>().gameObject;
		}
		EngineHost.PrefabBuilders["board/tile"] = Tile;
		EngineHost.PrefabBuilders["LoseBoard"] = () => new GameObject("LoseBoard").AddComponent<LoseBoard>().gameObject;
		EngineHost.PrefabBuilders["board/box"] = () => new GameObject("box").AddComponent<box>().gameObject;
		EngineHost.PrefabBuilders["board/night"] = Night;
		EngineHost.SceneBuilders["board"] = Scene;
	}

	public void Dispose()
	{
		EngineHost.Reset(null);
		EngineHost.SceneBuilders.Remove("board");
		Console.SetOut(console);
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}

	static GameObject Spine(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<SkeletonAnimation>();
		go.AddComponent<SpineAnimation>();
		return go;
	}

	static GameObject Tile()
	{
		var go = new GameObject("tile");
		go.layer = LayerMask.NameToLayer("VB");
		go.AddComponent<BoxCollider>().size = new Vector3(85, 85, 1);
		go.AddComponent<VTSprite>();
		return go;
	}

	static GameObject Night()
	{
		var go = new GameObject("night");
		go.AddComponent<MeshRenderer>();
		go.AddComponent<MoveUvMask>();
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	static GameObject Button<T>(string name) where T : Component
	{
		GameObject go = Add<T>(name).gameObject;
		go.AddComponent<tk2dButton>();
		return go;
	}

	// The play scene's objects, as the code finds them: a camera showing the 640x960 screen one
	// unit a pixel, the board's layers under GridsManage, and the managers the board calls.
	static void Scene()
	{
		var camera = Add<Camera>("MainCamera");
		camera.gameObject.tag = "MainCamera";
		camera.orthographicSize = 480;
		camera.transform.position = new Vector3(320, 480, -100);
		camera.gameObject.AddComponent<tk2dCamera>();
		camera.gameObject.AddComponent<CameraShake>();

		var grids = Add<GridsManage>("GridsManage");
		grids.posAnchor = new GameObject("posAnchor").transform;
		grids.posAnchor.position = new Vector3(65, 800, 0);
		grids.SpriteManage = Add<SpriteManage>("SpriteManage");
		grids.SpriteManage.GridPb = (GameObject)Resources.Load("board/tile");
		grids.SpriteManage.touchLine = Add<LineManage>("touchLine");
		grids.BackImageManage = Add<BackImageManage>("BackImageManage");
		grids.GridsBGManage = Add<GridsBGManage>("GridsBGManage");
		grids.boundLightManage = Add<BoundLightManage>("BoundLightManage");
		grids.mudManage = Add<MudManage>("MudManage");
		grids.ropeManage = Add<RopeManage>("RopeManage");
		grids.boxManage = Add<BoxManage>("BoxManage");
		grids.boxManage.mudManage = grids.mudManage;
		grids.boxManage.GridPb = (GameObject)Resources.Load("board/box");
		grids.stoneManage = Add<StoneManage>("StoneManage");
		grids.nightManage = Add<NightManage>("NightManage");
		grids.nightManage.GridPb = (GameObject)Resources.Load("board/night");

		var target = Add<TargetManage>("TargetManage");
		target.target01 = Add<Target>("target01", target.transform);
		target.target02 = Add<Target>("target02", target.transform);
		target.target03 = Add<Target>("target03", target.transform);
		target.target04 = Add<Target>("target04", target.transform);
		var failure = Add<FailureManage>("FailureManage");
		failure.stepDock = Add<stepDock>("stepDock").gameObject;
		failure.timeDock = Add<timeDock>("timeDock").gameObject;

		Add<EffectManage>("EffectManage");
		Add<HeroManage>("HeroManage");
		Add<ScoreManage>("ScoreManage");
		Add<SoundManage>("SoundManage");
		Add<HillManage>("HillManage");
		Add<AchievementManage>("AchievementManage");
		Add<JumpNumManage>("JumpNumManage");
		Add<LevelExcitation>("LevelExcitation");
		Add<JInnangManage>("jinnang");
		var tools = Add<ToolsManage>("ToolsManage");
		tools.bombButton = Button<BombTool>("bombButton");
		tools.radarButton = Button<RadarTool>("radarButton");
		tools.exchangeButton = Button<ExchangeTool>("exchangeButton");
		tools.addStepButton = Button<AddStepTool>("addStepButton");
		Button<PauseButton>("PauseButton");
		Add<TeachManage>("TeachManage");
	}

	// Loads the board for a level, past the goal board, ready to play.
	void Play(int level)
	{
		// Every tutorial step counts as seen (the tutorial boards are not in this scene), while the
		// first levels still count as unplayed and keep their tutorial boards.
		foreach (var step in typeof(TeachForPlay).GetMethods().Where(m => m.Name.StartsWith("PT") && m.Name.EndsWith("Complete")))
			step.Invoke(null, null);
		GameDate.bigLevelIndex = level;
		GameTargetDate.GetLevelTargets(level);
		Application.LoadLevel("board");
		EngineHost.RunSeconds(4f);
	}

	static GameObject Tile(int row, int col)
	{
		return SpriteManage.Instance.appearBuffer.GetObj(row, col);
	}

	static LevelMapType Kind(int row, int col)
	{
		return Tile(row, col).GetComponent<VTSprite>().Type;
	}

	// A finger drawn through the cells' tiles and lifted, then time for the board to settle.
	static void Drag(params (int row, int col)[] cells)
	{
		Camera camera = Camera.main;
		for (int i = 0; i < cells.Length; i++)
		{
			Vector3 p = camera.WorldToScreenPoint(GridsManage.Instance.GetMapPos(cells[i].row, cells[i].col));
			if (i == 0) EngineHost.TouchDown(new Vector2(p.x, p.y));
			else EngineHost.TouchMove(new Vector2(p.x, p.y));
			EngineHost.Frame();
		}
		EngineHost.TouchUp();
		EngineHost.RunSeconds(3f);
	}

	// Three linked tiles of the kind on the board, or null.
	static (int, int)[] FindLine(LevelMapType kind)
	{
		var cells = new List<(int row, int col)>();
		for (int r = 0; r < 8; r++)
			for (int c = 0; c < 7; c++)
				if (Tile(r, c) != null && Kind(r, c) == kind) cells.Add((r, c));
		Func<(int row, int col), (int row, int col), bool> next = (a, b) => a != b && Math.Abs(a.row - b.row) <= 1 && Math.Abs(a.col - b.col) <= 1;
		foreach (var a in cells)
			foreach (var b in cells.Where(x => next(a, x)))
				foreach (var c in cells.Where(x => x != a && next(b, x)))
					return new[] { a, b, c };
		return null;
	}

	static bool BoardFull()
	{
		for (int r = 0; r < 8; r++)
			for (int c = 0; c < 7; c++)
				if (SpriteManage.Instance.IsLevelDateVSprite(r, c) && Tile(r, c) == null) return false;
		return true;
	}

	// Every level's board holds what its goals ask for: enough stones, enough frozen tiles, and a
	// box buried in mud for each piece.
	[Fact]
	public void EveryLevelHoldsWhatItsGoalsAskFor()
	{
		for (int level = 1; level <= 100; level++)
		{
			Play(level);
			LevelTargetToPlay goals = GameTargetDate.SeltLevelTargetToPlay;
			int stones = 0, ice = 0;
			for (int r = 0; r < 8; r++)
				for (int c = 0; c < 7; c++)
				{
					if (StoneManage.Instance.stonesMap[r, c] != null) stones++;
					if (Tile(r, c) != null && Tile(r, c).GetComponent<VTSprite>().CurrentState == VTSprite.VTState.Freezing) ice++;
				}
			foreach (BarrierTarget goal in goals.BTArr ?? new BarrierTarget[0])
				Assert.True((goal.type == LevelMapType.Stone ? stones : ice) >= goal.deletNum, "level " + level + " " + goal.type);
			var boxes = EngineHost.SceneObjects.Select(go => go.GetComponent<box>()).Where(b => b != null).ToList();
			foreach (BoxPieceTarget goal in goals.BPTArr ?? new BoxPieceTarget[0])
			{
				box b = boxes.Single(x => x.boxData.typeId == goal.typeId);
				GridsManage.RowAnCol cell = GridsManage.Instance.GetRowAnColByPos(b.transform.position);
				Assert.NotNull(MudManage.Instance.mudMap[cell.row, cell.col]);
			}
			Assert.DoesNotContain("Exception", log.ToString());
		}
	}

	// Level 1 replayed after its tutorial: its goals are the normal ones, and so are its tiles.
	[Fact]
	public void AFirstLevelReplayedAfterItsTutorialPlaysANormalBoard()
	{
		TeachForPlay.Level01Complete();
		Play(1);
		Assert.True(BoardFull());
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void ALinkOfThreeClearsAndTheColumnsRefill()
	{
		Play(1);
		// The tutorial board of level 1 has three of the hero's kind side by side at the bottom.
		GameObject above = Tile(6, 3);
		int steps = stepDock.Instance.stepNum;
		Drag((7, 2), (7, 3), (7, 4));
		Assert.Equal(3, AchievementManage.Instance.killFanqieNum);
		Assert.Equal(steps - 1, stepDock.Instance.stepNum);
		// Each column fell one cell and took a new tile at the top.
		Assert.Same(above, Tile(7, 3));
		Assert.True(BoardFull());
		Assert.False(SpriteManage.Instance.blnLook());
	}

	[Fact]
	public void ALinkOfTwoIsTakenBack()
	{
		Play(1);
		GameObject first = Tile(7, 2), second = Tile(7, 3);
		int steps = stepDock.Instance.stepNum;
		Drag((7, 2), (7, 3));
		Assert.Same(first, Tile(7, 2));
		Assert.Same(second, Tile(7, 3));
		Assert.Equal(0, AchievementManage.Instance.killFanqieNum);
		Assert.Equal(steps, stepDock.Instance.stepNum);
		Assert.False(SpriteManage.Instance.blnLook());
	}

	[Fact]
	public void ABoardWithoutALinkOfThreeIsShuffled()
	{
		Play(12);
		// Four kinds laid out so that no two alike touch.
		List<LevelMapType> kinds = SpriteManage.Instance.displayList;
		var count = new Dictionary<LevelMapType, int>();
		for (int r = 0; r < 8; r++)
			for (int c = 0; c < 7; c++)
			{
				LevelMapType kind = kinds[(r % 2) * 2 + c % 2];
				Tile(r, c).GetComponent<VTSprite>().ChangeType(kind);
				count[kind] = count.TryGetValue(kind, out int n) ? n + 1 : 1;
			}
		Assert.Null(SpriteManage.Instance.appearBuffer.ThreeList(SpriteManage.Instance.levelData));
		SpriteManage.Instance.CheckLessThreeLined();
		EngineHost.RunSeconds(2f);
		Assert.NotNull(SpriteManage.Instance.appearBuffer.ThreeList(SpriteManage.Instance.levelData));
		foreach (var pair in count)
			Assert.Equal(pair.Value, Enumerable.Range(0, 56).Count(i => Kind(i / 7, i % 7) == pair.Key));
	}

	// Any link of three the board offers.
	static (int, int)[] AnyLine()
	{
		return SpriteManage.Instance.displayList.Select(FindLine).First(line => line != null);
	}

	[Fact]
	public void RunningOutOfMovesEndsTheLevelUntilMovesAreBought()
	{
		Play(1);
		FailureManage.Instance.AddStep(1 - stepDock.Instance.stepNum);
		Drag((7, 2), (7, 3), (7, 4));
		Assert.Equal(0, FailureManage.Instance.RemainNum);
		Assert.Null(GameObject.Find("LoseBoard(Clone)"));
		EngineHost.RunSeconds(3f);
		GameObject loseBoard = GameObject.Find("LoseBoard(Clone)");
		Assert.NotNull(loseBoard);
		Assert.False(TargetManage.Instance.isSuccess);
		// Five more moves for 30 gems, and play goes on.
		GameDate.SetTotalGemNum(100);
		loseBoard.SendMessage("StepAddButtonPress");
		EngineHost.RunSeconds(1f);
		Assert.Null(GameObject.Find("LoseBoard(Clone)"));
		Assert.Equal(70, (int)GameDate.GetTotalGemNum());
		Assert.Equal(5, FailureManage.Instance.RemainNum);
		Assert.Equal(1, stepDock.Instance.reliveNum);
		Drag(AnyLine());
		Assert.Equal(4, FailureManage.Instance.RemainNum);
	}

	[Fact]
	public void RunningOutOfTimeEndsTheLevel()
	{
		Play(14);
		int seconds = LevelMapEnd.CreateEndByLevel(14).num;
		Assert.InRange(FailureManage.Instance.RemainNum, seconds - 3, seconds);
		EngineHost.RunSeconds(seconds);
		Assert.Equal(0, FailureManage.Instance.RemainNum);
		EngineHost.RunSeconds(3.5f);
		Assert.NotNull(GameObject.Find("LoseBoard(Clone)"));
	}

	[Fact]
	public void ClearingTheGoalsWinsTheLevel()
	{
		Play(1);
		VTargetToPlay goal = GameTargetDate.SeltLevelTargetToPlay.VTArr[0];
		Assert.Equal(3, goal.deletNum);
		Drag(FindLine(goal.type));
		Assert.True(TargetManage.Instance.isSuccess);
		// The moves left turn into bonus points, then the win board comes up.
		EngineHost.RunSeconds(30f);
		Assert.NotNull(GameObject.Find("successPan(Clone)"));
	}

	[Fact]
	public void ClearingMudUncoversBoxesThatLinesBesideThemOpen()
	{
		Play(8);
		// The tutorial board of level 8 buries its two boxes in the mud under row 6's three tiles.
		Drag((6, 0), (6, 1), (6, 2));
		Assert.All(new[] { 0, 1, 2 }, c => Assert.False(MudManage.Instance.mudMap[6, c].activeSelf));
		Assert.Equal(2, Enumerable.Range(0, 3).Count(c => SpriteManage.Instance.levelData[6, c] == 111));
		Drag((5, 0), (5, 1), (5, 2));
		Assert.All(GameTargetDate.SeltLevelTargetToPlay.BPTArr, piece => Assert.Null(TargetManage.Instance.CheckBoxPieceTarget(piece.typeId)));
	}
}
