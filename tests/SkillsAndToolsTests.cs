using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// On level 16 (a full board of random tiles, no obstacles): which cells the potato, onion,
// pea and eggplant line skills clear.
[Collection("Engine")]
public class SkillsAndToolsTests
{
	// Level 16 with the hero of kind at grade (the 8-link skill needs grade 2), opened the way the
	// game-ready panel leaves it, once its goals pop-up has closed.
	static GameSession Level(LevelMapType kind, int grade)
	{
		GameDate.bigLevelIndex = 16;
		GameDate.nowLevel = "mainMenu";
		var s = new GameSession("loading", () =>
		{
			GameDate.SetNextWaitToPassLevelIndex(16);
			TeachForPlay.ComplateTeachEighth();
			GameDate.SetIsOnePcUnlock(kind);
			GameDate.SetOnePcLv((int)kind, grade);
			GameDate.SetUsePcTypeInGame((int)kind);
		});
		Assert.Equal("main", Application.loadedLevelName);
		s.Run("wait 4");
		return s;
	}

	// Lays a line of kind over the cells and draws it; the line's last cell is where the skill
	// strikes. Returns after wait seconds, before the board refills.
	static void Link(GameSession s, LevelMapType kind, float wait, params (int row, int col)[] cells)
	{
		foreach (var (row, col) in cells)
			SpriteManage.Instance.appearBuffer.GetObj(row, col).GetComponent<VTSprite>().ChangeType(kind);
		s.Run("drag " + string.Join(" ", cells.Select(c => (57 + 85 * c.col) + " " + (722 - 85 * c.row))), "wait " + wait);
	}

	static List<(int, int)> Cleared()
	{
		var list = new List<(int, int)>();
		for (int row = 0; row < GridsManage.rowNum; row++)
			for (int col = 0; col < GridsManage.colNum; col++)
				if (SpriteManage.Instance.appearBuffer.GetObj(row, col) == null) list.Add((row, col));
		return list;
	}

	static void Expect(IEnumerable<(int, int)> line, IEnumerable<(int, int)> skill)
	{
		Assert.Equal(line.Concat(skill).Distinct().OrderBy(c => c), Cleared());
	}

	static readonly (int, int)[] Five = { (3, 0), (3, 1), (3, 2), (3, 3), (3, 4) };
	static readonly (int, int)[] Eight = { (3, 0), (3, 1), (3, 2), (3, 3), (3, 4), (3, 5), (3, 6), (4, 5) };

	static IEnumerable<(int, int)> Column(int col) { return Enumerable.Range(0, GridsManage.rowNum).Select(r => (r, col)); }
	static IEnumerable<(int, int)> Row(int row) { return Enumerable.Range(0, GridsManage.colNum).Select(c => (row, c)); }

	// The potato slams its column: 2 cells up and down from the line's end, or the whole column.
	[Fact]
	public void PotatoClearsItsColumn()
	{
		using (var s = Level(LevelMapType.Tudou, 2))
		{
			Link(s, LevelMapType.Tudou, 1, Five);
			Expect(Five, new[] { (1, 4), (2, 4), (4, 4), (5, 4) });
		}
		using (var s = Level(LevelMapType.Tudou, 2))
		{
			Link(s, LevelMapType.Tudou, 1, Eight);
			Expect(Eight, Column(5));
		}
	}

	// The onion: the four diagonal neighbours, or the ten cells of the heart round the end.
	[Fact]
	public void OnionClearsDiagonalsThenTheHeart()
	{
		using (var s = Level(LevelMapType.Yangcong, 2))
		{
			Link(s, LevelMapType.Yangcong, 1, Five);
			Expect(Five, new[] { (2, 3), (2, 5), (4, 3), (4, 5) });
		}
		using (var s = Level(LevelMapType.Yangcong, 2))
		{
			Link(s, LevelMapType.Yangcong, 1, Eight);
			Expect(Eight, new[] { (2, 4), (2, 6), (3, 3), (3, 5), (3, 7), (4, 3), (4, 7), (5, 4), (5, 6), (6, 5) }.Where(c => c.Item2 < GridsManage.colNum));
		}
	}

	// The pea: its X two steps out, or three; a grade-1 hero's eight-link line counts as seven.
	[Fact]
	public void PeaClearsItsX()
	{
		var x2 = new[] { (2, 3), (2, 5), (4, 3), (4, 5), (1, 2), (1, 6), (5, 2), (5, 6) };
		using (var s = Level(LevelMapType.Wandou, 2))
		{
			Link(s, LevelMapType.Wandou, 1, Five);
			Expect(Five, x2);
		}
		using (var s = Level(LevelMapType.Wandou, 2))
		{
			Link(s, LevelMapType.Wandou, 1, Eight);
			Expect(Eight, new[] { (3, 4), (3, 6), (5, 4), (5, 6), (2, 3), (6, 3), (1, 2), (7, 2) });
		}
		using (var s = Level(LevelMapType.Wandou, 1))
		{
			Link(s, LevelMapType.Wandou, 1, Eight);
			Expect(Eight, new[] { (3, 4), (3, 6), (5, 4), (5, 6), (2, 3), (6, 3) });
		}
	}

	// The eggplant's streak runs two cells along the end's row and column, or the whole cross.
	[Fact]
	public void EggplantClearsItsCross()
	{
		using (var s = Level(LevelMapType.Qiezi, 2))
		{
			Link(s, LevelMapType.Qiezi, 1.7f, Five);
			Expect(Five, new[] { (3, 5), (3, 6), (1, 4), (2, 4), (4, 4), (5, 4) });
		}
		using (var s = Level(LevelMapType.Qiezi, 2))
		{
			Link(s, LevelMapType.Qiezi, 1.9f, Eight);
			Expect(Eight, Row(4).Concat(Column(5)));
		}
	}
}
