using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameSession;

// The play board's rules that no job's test reaches, in the start's play scene "main": every
// level's board against its goals, a replayed first level, the shuffle, the clock running out, and
// mud over boxes.
[Collection("Engine")]
public class BoardTests
{
	// Opens the level the way the game-ready panel leaves it (its goals read, then "loading" on to
	// "main"), past its goals pop-up: in a fresh launch on the game seed saves, or in the session s.
	static GameSession Level(int level, Action seed = null, GameSession s = null)
	{
		GameDate.bigLevelIndex = level;
		GameDate.nowLevel = "mainMenu";
		if (s == null) s = new GameSession("loading", () => { seed?.Invoke(); GameTargetDate.GetLevelTargets(level); });
		else
		{
			GameTargetDate.GetLevelTargets(level);
			Application.LoadLevel("loading");
		}
		s.Run("wait 4");
		return s;
	}

	// The tutorial levels before level passed, as a player reaching it has them.
	static void TutorialsBefore(int level)
	{
		for (int l = 1; l < level; l++) typeof(TeachForPlay).GetMethod("Level" + l.ToString("00") + "Complete")?.Invoke(null, null);
	}

	static GameObject Tile(int row, int col)
	{
		return SpriteManage.Instance.appearBuffer.GetObj(row, col);
	}

	static LevelMapType Kind(int row, int col)
	{
		return Tile(row, col).GetComponent<VTSprite>().Type;
	}

	static bool BoardFull()
	{
		for (int r = 0; r < GridsManage.rowNum; r++)
			for (int c = 0; c < GridsManage.colNum; c++)
				if (SpriteManage.Instance.IsLevelDateVSprite(r, c) && Tile(r, c) == null) return false;
		return true;
	}

	// Every level's board holds what its goals ask for: enough stones, enough frozen tiles, and a
	// box buried in mud for each piece.
	[Fact]
	public void EveryLevelHoldsWhatItsGoalsAskFor()
	{
		using var s = Level(1);
		for (int level = 1; level <= GameDate.maxBigLevelNum; level++)
		{
			TutorialsBefore(level);
			if (level > 1) Level(level, null, s);
			LevelTargetToPlay goals = GameTargetDate.SeltLevelTargetToPlay;
			int stones = 0, ice = 0;
			for (int r = 0; r < GridsManage.rowNum; r++)
				for (int c = 0; c < GridsManage.colNum; c++)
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
		}
		Assert.DoesNotContain("Exception", s.Output);
	}

	// Level 1 replayed after its tutorial: its goals are the normal ones, and so are its tiles.
	[Fact]
	public void AFirstLevelReplayedAfterItsTutorialPlaysANormalBoard()
	{
		using var s = Level(1, TeachForPlay.Level01Complete);
		Assert.True(BoardFull());
		Assert.DoesNotContain("Exception", s.Output);
	}

	[Fact]
	public void ABoardWithoutALinkOfThreeIsShuffled()
	{
		using var s = Level(12, TeachForPlay.ComplateTeachEighth);
		// Four kinds laid out so that no two alike touch.
		List<LevelMapType> kinds = SpriteManage.Instance.displayList;
		var count = new Dictionary<LevelMapType, int>();
		for (int r = 0; r < GridsManage.rowNum; r++)
			for (int c = 0; c < GridsManage.colNum; c++)
			{
				LevelMapType kind = kinds[(r % 2) * 2 + c % 2];
				Tile(r, c).GetComponent<VTSprite>().ChangeType(kind);
				count[kind] = count.TryGetValue(kind, out int n) ? n + 1 : 1;
			}
		Assert.Null(SpriteManage.Instance.appearBuffer.ThreeList(SpriteManage.Instance.levelData));
		SpriteManage.Instance.CheckLessThreeLined();
		s.Run("wait 2");
		Assert.NotNull(SpriteManage.Instance.appearBuffer.ThreeList(SpriteManage.Instance.levelData));
		foreach (var pair in count)
			Assert.Equal(pair.Value, Enumerable.Range(0, GridsManage.rowNum * GridsManage.colNum).Count(i => Kind(i / GridsManage.colNum, i % GridsManage.colNum) == pair.Key));
	}

	[Fact]
	public void RunningOutOfTimeEndsTheLevel()
	{
		using var s = Level(14, TeachForPlay.ComplateTeachEighth);
		int seconds = LevelMapEnd.CreateEndByLevel(14).num;
		Assert.InRange(FailureManage.Instance.RemainNum, seconds - 3, seconds);
		s.Run("wait " + seconds);
		Assert.Equal(0, FailureManage.Instance.RemainNum);
		s.Run("wait 3.5");
		Assert.NotNull(GameObject.Find("LoseBoard(Clone)"));
	}

	[Fact]
	public void ClearingMudUncoversBoxesThatLinesBesideThemOpen()
	{
		// Its radar tutorial seen, the board stays the tutorial's.
		using var s = Level(8, () => { TutorialsBefore(8); TeachForPlay.PT44Complete(); TeachForPlay.PT45Complete(); TeachForPlay.PT46Complete(); TeachForPlay.PT47Complete(); });
		// The tutorial board of level 8 buries its two boxes in the mud under row 6's three tiles.
		s.Run(Drag((6, 0), (6, 1), (6, 2)), "wait 3");
		Assert.All(new[] { 0, 1, 2 }, c => Assert.False(MudManage.Instance.mudMap[6, c].activeSelf));
		Assert.Equal(2, Enumerable.Range(0, 3).Count(c => SpriteManage.Instance.levelData[6, c] == 111));
		s.Run(Drag((5, 0), (5, 1), (5, 2)), "wait 3");
		Assert.All(GameTargetDate.SeltLevelTargetToPlay.BPTArr, piece => Assert.Null(TargetManage.Instance.CheckBoxPieceTarget(piece.typeId)));
	}
}
