using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static GameSession;

// A level of the scene "main", reached the way a player reaches it, played through
// the start's typed commands from a fresh data folder.
[Collection("Engine")]
public class PlayJobsTests
{
	// A player's way into a level: the title, the map (past the daily sign-in on a fresh folder,
	// where the new-player guide opens level 1's panel by itself), the level's button, the
	// game-ready panel's start, "loading", then "main" once its goals pop-up has closed. Any other
	// level starts from a saved game with the levels before it passed.
	internal static GameSession Level(int level, Action more = null)
	{
		GameSession s;
		if (level == 1 && more == null)
		{
			s = new GameSession("mainMenu");
			s.Run("wait 2", "tap StartBtnPress", "wait 1", "tap GetRewardButtonPress");
		}
		else
		{
			s = OnMap(level - 1, more);
			Until(s, () => Shown("lvBtn" + level));
			s.Run("tap lvBtn" + level);
		}
		Until(s, () => Shown("StartGameBtnPress"));
		s.Run("tap StartGameBtnPress");
		Until(s, () => Application.loadedLevelName == "main");
		s.Run("wait 4");
		return s;
	}

	// The map of a saved game: passed levels, the map's guides done and today's sign-in taken;
	// more adds to that save.
	static GameSession OnMap(int passed, Action more)
	{
		var s = new GameSession("mainMenu", () =>
		{
			tutorialData.SetAllTutorialFinishForTest();
			PlayerPrefs.SetInt("hasPassedBigLvNums_dx", passed);
			GameDate.SetNextWaitToPassLevelIndex(passed + 1);
			PlayerPrefs.SetString("todayTime", DateTime.Today.ToShortDateString());
			PlayerPrefs.SetInt("IsGetTodayLoginReward_dx", 0);
			more?.Invoke();
		});
		s.Run("wait 2", "tap StartBtnPress", "wait 1");
		return s;
	}

	static string Kind(int row, int col)
	{
		GameObject tile = SpriteManage.Instance.appearBuffer.GetObj(row, col);
		return tile == null ? "-" : tile.GetComponent<VTSprite>().Type.ToString().ToLower();
	}

	// A line of length tiles of one kind (any kind when kind is null) on the board the screen
	// lists, as a drag; null when there is none.
	static string FindLine(GameSession s, int length, string kind = null)
	{
		string screen = s.Run("screen");
		var board = new Dictionary<(int, int), string>();
		foreach (Match m in Regex.Matches(screen, @"row (\d) y \d+ +(.*)"))
		{
			string[] cells = m.Groups[2].Value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			for (int c = 0; c < cells.Length; c++) board[(int.Parse(m.Groups[1].Value), c)] = cells[c];
		}
		bool Free(string v) => v.All(char.IsLetter) && v != "stone" && v != "hill" && v != "box";
		List<(int, int)> Grow(List<(int, int)> line)
		{
			if (line.Count == length) return line;
			var (r, c) = line[line.Count - 1];
			foreach (var next in board.Keys.Where(k => Math.Abs(k.Item1 - r) <= 1 && Math.Abs(k.Item2 - c) <= 1 && !line.Contains(k) && board[k] == board[line[0]]))
			{
				var found = Grow(line.Append(next).ToList());
				if (found != null) return found;
			}
			return null;
		}
		foreach (var start in board.Keys.Where(k => Free(board[k]) && (kind == null || board[k] == kind)))
		{
			var line = Grow(new List<(int, int)> { start });
			if (line != null) return Drag(line.ToArray());
		}
		return null;
	}

	// The board from the level's data; a line is drawn over the cells the screen lists,
	// a step back undoes a tile, a line under three doesn't clear, three clear and the column
	// falls in.
	[Fact]
	public void BoardLinksClearsAndRefills()
	{
		using var s = Level(1);
		Assert.Contains("row 7 y 127 tudou   luobo   fanqie  fanqie  fanqie  fanqie  tudou", s.Run("screen"));
		s.Run(Drag((7, 2), (7, 3), (7, 2)), "wait 2");
		Assert.Equal(15, stepDock.Instance.stepNum);
		Assert.Equal("fanqie", Kind(7, 3));
		s.Run(Drag((7, 2), (7, 3), (7, 4)), "wait 3");
		Assert.Equal(14, stepDock.Instance.stepNum);
		// Each of the three columns fell one cell.
		Assert.Contains("row 7 y 127 tudou   luobo   tudou   fanqie  tudou   fanqie  tudou", s.Run("screen"));
	}

	// On a timed level the seconds run down from the goals pop-up on; a line of a goal's
	// vegetable counts it down and scores.
	[Fact]
	public void GoalsTimeAndScore()
	{
		using var s = Level(14, TeachForPlay.ComplateTeachEighth);
		var dock = FailureManage.Instance.timeDock.GetComponent<timeDock>();
		Assert.True(dock.TimeNum < 160);
		float before = dock.TimeNum;
		string kind = GameTargetDate.SeltLevelTargetToPlay.VTArr[0].type.ToString().ToLower();
		s.Run(FindLine(s, 3, kind), "wait 3");
		Assert.Contains("play_num_64", s.Run("screen"));   // 50 to go, now 47
		Assert.Equal(3 * 30, ScoreManage.Instance.NowScore);
		Assert.True(dock.TimeNum <= before - 3);
	}

	// Under tutorial 09 a line under five is refused; five tomatoes play the tomato's
	// skill, which also clears the four cells round the line's end.
	[Fact]
	public void FiveLinksPlayTheSkill()
	{
		using var s = Level(2);
		s.Run(Drag((5, 1), (5, 2), (5, 3)), "wait 3");
		Assert.Equal(0, ScoreManage.Instance.NowScore);
		s.Run(Drag((5, 1), (5, 2), (5, 3), (5, 4), (5, 5)), "wait 4");
		// Five line tiles at 50, and three neighbours at 60.
		Assert.Equal(5 * 50 + 3 * 60, ScoreManage.Instance.NowScore);
		Assert.NotNull(SpriteManage.Instance.fanqieSkill);
	}

	// The hero tutorial fills the meter with one long line; dragging the hero from its
	// dock onto the board plays its skill and empties the meter.
	[Fact]
	public void HeroMeterAndSkill()
	{
		using var s = Level(3);
		s.Run("tap TeachButtton", "wait 2", Drag((4, 0), (5, 1), (6, 2), (7, 3), (6, 4), (5, 5), (4, 6)), "wait 4");
		Assert.True(HeroManage.Instance.NowHeroEnergy >= HeroManage.Instance.TotalHeroEnergy);
		int score = ScoreManage.Instance.NowScore;
		s.Run("tap TeachButtton", "wait 2", "drag 142 836 300 600 360 592", "wait 6");
		Assert.True(HeroManage.Instance.NowHeroEnergy < HeroManage.Instance.TotalHeroEnergy);
		Assert.True(ScoreManage.Instance.NowScore > score);
	}

	// The bomb clears the 3x3 square under the finger and uses one; with none left the
	// button offers one for gems, and too few gems open the gem offer instead.
	[Fact]
	public void BombAndBuyingOne()
	{
		using var s = Level(12, () => { TeachForPlay.ComplateTeachEighth(); GameDate.SetTotalBombNums(1); });
		s.Run("tap bombButton", "touch 312 382", "wait 3");
		Assert.Equal(0, GameDate.GetTotalBombNums());
		Assert.Equal(9 * 60, ScoreManage.Instance.NowScore);
		Assert.Equal(15, stepDock.Instance.stepNum);
		string pop = s.Run("tap bombButton", "screen");
		Assert.Contains("BuyPopByTools/board/priceText: text \"10\"", pop);
		Assert.Contains("SureToBuyBtnPress", s.Run("tap BuyButtonPress", "screen"));
		Assert.Equal(0, GameDate.GetTotalBombNums());
	}

	// After the stones' tip, a stone breaks when a line clears next to it, and its goal
	// counts down; the cell then takes tiles.
	[Fact]
	public void StonesBreakNextToALine()
	{
		using var s = Level(5, TeachForPlay.ComplateTeachEighth);
		Assert.Contains("row 6 y 212 stone", s.Run("screen"));
		s.Run("tap TeachButtton", "wait 1", Drag((5, 0), (4, 1), (3, 2)), "wait 3");
		string screen = s.Run("screen");
		Assert.DoesNotContain("row 6 y 212 stone", screen);
		Assert.Contains("target03/num02: sprite play_num_69", screen);
	}

	// Night levels: after the torch's opening sweep, a touch anywhere on the board reaches the
	// night layer and lights it, and a line drawn there clears. Out of moves, the torch's hint
	// stops under the lose board, and a revive brings it back.
	[Fact]
	public void ATouchLightsTheNightBoard()
	{
		using var s = Level(20, () => { TeachForPlay.PT67Complete(); TeachForPlay.PT68Complete(); TeachForPlay.PT70Complete(); TeachForPlay.PT71Complete(); });
		s.Run("wait 12");
		Assert.Contains("U_darkS1", s.Run("touch 400 600"));
		int moves = FailureManage.Instance.RemainNum;
		s.Run(FindLine(s, 3), "wait 3");
		Assert.Equal(moves - 1, FailureManage.Instance.RemainNum);
		while (stepDock.Instance.stepNum > 0) s.Run("touch 400 600", FindLine(s, 3), "wait 3");
		for (int i = 0; i < 7; i++)
		{
			s.Run("wait 2");
			Assert.False(EffectManage.Instance.firebrandEffect.activeSelf);
		}
		s.Run("tap stepAddButton", "wait 3");
		Assert.True(EffectManage.Instance.firebrandEffect.activeSelf);
	}

	// Level 12 played with goal lines, the longest first, until it is won.
	static GameSession WonLevel12()
	{
		GameSession s = Level(12, TeachForPlay.ComplateTeachEighth);
		try
		{
			string[] goals = GameTargetDate.SeltLevelTargetToPlay.VTArr.Select(t => t.type.ToString().ToLower()).ToArray();
			while (stepDock.Instance.stepNum > 0 && !TargetManage.Instance.isSuccess)
				s.Run(goals.SelectMany(k => new[] { 5, 4, 3 }.Select(n => FindLine(s, n, k))).FirstOrDefault(d => d != null) ?? FindLine(s, 3), "wait 3");
			return s;
		}
		catch
		{
			s.Dispose();
			throw;
		}
	}

	// A level won with goal lines shows the results board and is saved: passed, its medal,
	// its best score, and the achievements' progress; the next-level button goes back to the map.
	[Fact]
	public void WinIsSaved()
	{
		using var s = WonLevel12();
		s.Run("wait 40");
		Assert.Contains("NextLevelButton", s.Run("screen"));
		Assert.Equal(12, GameDate.GetHasPassedBigLvNums());
		Assert.NotEqual(GameBigLvStateEnum.LOCK, GameDate.GetOneBigLvStateSign(12));
		Assert.Equal(ScoreManage.Instance.NowScore, LevelMapScore.GetHightScore());
		Assert.Equal(12, GameDate.GetOneAchiCurrNum(GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLv20)));
		Assert.Equal(GameDate.SceneName.BigLv, GameDate.GetCurrentSceneIndex());
		s.Run("tap NextLevelButton", "wait 1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	// Next tapped as soon as the results board shows, during the score count-up, still
	// saves the level's best score and medal.
	[Fact]
	public void WinIsSavedWhenNextIsTappedAtOnce()
	{
		using var s = WonLevel12();
		s.Run("wait 5");
		Until(s, () => Shown("NextLevelButton"));
		int score = ScoreManage.Instance.NowScore;
		s.Run("tap NextLevelButton", "wait 1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(score, LevelMapScore.GetHightScore());
		Assert.NotEqual(GameBigLvStateEnum.NONE, GameDate.GetOneBigLvStateSign(12));
	}

	// Out of moves the lose board offers five more, free the first time (tutorial 80), and
	// play goes on.
	[Fact]
	public void LoseAndRevive()
	{
		using var s = Level(12, TeachForPlay.ComplateTeachEighth);
		while (stepDock.Instance.stepNum > 0) s.Run(FindLine(s, 3, "mogu") ?? FindLine(s, 3, "fanqie") ?? FindLine(s, 3), "wait 3");
		s.Run("wait 4");
		Assert.Contains("stepAddButton", s.Run("screen"));
		s.Run("tap stepAddButton", "wait 1");
		Assert.Equal(5, stepDock.Instance.stepNum);
		Assert.Equal(1, stepDock.Instance.reliveNum);
		Assert.True(TeachForPlay.IsPT80Complete());
		Assert.NotNull(FindLine(s, 3));
		Assert.False(SpriteManage.Instance.blnLook());
	}

	// Pause stops the clock and the board; sound off is saved; resume; the back key
	// pauses again; quit goes to the map.
	[Fact]
	public void PauseSoundResumeAndQuit()
	{
		using var s = Level(14, TeachForPlay.ComplateTeachEighth);
		var dock = FailureManage.Instance.timeDock.GetComponent<timeDock>();
		s.Run("tap PauseButtonPress");
		float paused = dock.TimeNum;
		s.Run("tap soundButton", "wait 2");
		Assert.Equal(paused, dock.TimeNum);
		Assert.False(GameDate.GetSound());
		Assert.True(SpriteManage.Instance.blnLook());
		s.Run("tap GoBackGameButtonPress", "wait 1");
		Assert.False(SpriteManage.Instance.blnLook());
		Assert.True(dock.TimeNum < paused);
		Assert.Contains("EndGameButtonPress", s.Run("key back", "screen"));
		s.Run("tap EndGameButtonPress", "wait 1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(GameDate.SceneName.BigLv, GameDate.GetCurrentSceneIndex());
	}

	// Level 1's tutorial: only the raised tiles take a line, each step saves itself and
	// the next one shows.
	[Fact]
	public void FirstLevelTutorial()
	{
		using var s = Level(1);
		Assert.Contains(teachWord.hengXiangLianXian_02.Substring(0, 5), s.Run("screen"));
		s.Run(Drag((0, 0), (1, 0), (2, 1)), "wait 2");
		Assert.Equal(15, stepDock.Instance.stepNum);
		s.Run(Drag((7, 2), (7, 3), (7, 4)), "wait 3");
		Assert.True(TeachForPlay.IsPT02Complete());
		Assert.Contains(teachWord.shuXiangLianXian_03, s.Run("screen"));
	}

	// The activities' daily-mission page opens the activity level's panel, whose start
	// plays one of the day's three free runs, counted off as the level starts; the clock runs out
	// to the end board, whose Again starts the next free run at once; with none left another run
	// costs 30 gems and goes back to the map, where the panel starts it; with no run left the
	// panel asks for 30 gems, and too few open the special-bag offer in its place.
	[Fact]
	public void ActivityLevelFromTheDailyMissionPage()
	{
		using var s = OnMap(12, () => GameDate.SetTotalGemNum(40));
		int visits = 0;
		void Panel()
		{
			// The map takes the window once this visit's login days are in from the server.
			visits++;
			Until(s, () => Regex.Matches(s.Output, "LoginUserAck").Count >= visits);
			s.Run("wait 0.5", "tap ActivityBtnPress", "wait 1", "tap activityPageBtnPfb(Clone)#2", "tap ShowGameReadyMenuBtnPress");
		}
		void Play()
		{
			Panel();
			s.Run("tap StartGameBtnPress");
			Until(s, () => Application.loadedLevelName == "main");
			s.Run("wait 4");
			s.Run(FindLine(s, 3), "wait 65");
		}
		Play();
		Assert.Equal(2, GameDate.GetActive01Times());
		Assert.Contains("ActiveEnd(Clone)/board/scoreText: text \"" + ScoreManage.Instance.NowScore + "\"", s.Run("screen"));
		Assert.True(ScoreManage.Instance.NowScore >= 10);
		Assert.Equal(ScoreManage.Instance.NowScore / 10, GameDate.GetFakeCoin01ForAddUp());
		s.Run("tap AgainButtonPress", "wait 5");
		Assert.Equal(1, GameDate.GetActive01Times());
		s.Run("wait 65", "tap AgainButtonPress", "wait 70", "tap AgainButtonPress", "tap GetButtonPress", "wait 1");
		Assert.Equal(10, (int)GameDate.GetTotalGemNum());
		Play();
		Assert.Equal(0, GameDate.GetActive01Times());
		s.Run("tap CloseButtonPress", "wait 1");
		Panel();
		s.Run("tap StartGameBtnPress", "tap GetButtonPress", "wait 1");
		Assert.True(Shown("buySpecialBagMenuPfb") && !Shown("gameReadySceneForDailyMissionActivity"));
		Assert.Equal(10, (int)GameDate.GetTotalGemNum());
		// After a relaunch the server knows the round is taken: the day's runs and tokens stay.
		int tokens = GameDate.GetFakeCoin01ForAddUp();
		s.Relaunch("mainMenu");
		s.Run("wait 2", "tap StartBtnPress", "wait 1");
		Panel();
		Assert.Equal(0, GameDate.GetActive01Times());
		Assert.Equal(tokens, GameDate.GetFakeCoin01ForAddUp());
	}
}
