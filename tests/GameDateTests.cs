/*
 * Unit checks of GameDate's static rules: prop caps, reward codes, power recovery, hero unlocks
 * and upgrades, piece exchanges, achievements, level progress and text wrapping. xUnit builds a
 * new instance for every test, so the constructor points the engine host at a fresh temporary data
 * folder before each test, and Dispose deletes that folder afterwards. The Engine collection keeps
 * these tests from running alongside other engine tests, because GameDate and EngineHost hold
 * static state. Most tests call GameDate setters directly and read the results back. The
 * power-button test is the exception: it adds an addPowerBtn to a new GameObject and runs engine
 * frames, so the component's own code does the crediting.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// GameDate's rules that the map, shop, hero, exchange and reward jobs rest on.
[Collection("Engine")]
public class GameDateTests : IDisposable
{
	/// <summary>
	/// Each instance gets its own folder, named from a random GUID without hyphens, so data stored
	/// by one test cannot reach the next.
	/// </summary>
	readonly string dataDir = Path.Combine(Path.GetTempPath(), "gamedate-" + Guid.NewGuid().ToString("N"));

	public GameDateTests()
	{
		EngineHost.Reset(dataDir);
	}

	public void Dispose()
	{
		// The check is needed because Directory.Delete throws when the folder does not exist. The
		// delete is recursive, so everything the test stored goes with it.
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}

	/// <summary>
	/// At 94 bombs a bundle of 5 reaches exactly 99 and is allowed; at 95 it would reach 100 and is
	/// refused. Activity grants are checked by reward code and amount: 402 adds to the bombs, so 95
	/// + 5 goes over, while 401 starts from 0, so 99 fits.
	/// </summary>
	[Fact]
	public void PropCapsRefuseWhatWouldPassNinetyNine()
	{
		GameDate.SetTotalBombNums(94);
		Assert.False(GameDate.CheckOnePropWillMoreThanMaxNumOrNot(1));   // 94 + a bundle of 5 = 99
		GameDate.SetTotalBombNums(95);
		Assert.True(GameDate.CheckOnePropWillMoreThanMaxNumOrNot(1));
		Assert.True(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(402, 5));
		Assert.False(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(401, 99));
		Assert.False(GameDate.CheckOnePropWillMoreThanMaxNumOrNot(6));   // nutrient bags have no cap
	}

	/// <summary>
	/// Reward codes used here: 101 gems, 303 Luobo nutrients, 401 LeiDa, 402 bombs, 403 a capped
	/// prop, 404 hero-position props. Code 999 matches none of the counts checked below and adds no
	/// gems.
	/// </summary>
	[Fact]
	public void AddAndStoreRewardGrantsEachKind()
	{
		GameDate.AddAndStoreReward(101, 30);
		GameDate.AddAndStoreReward(303, 7);
		GameDate.AddAndStoreReward(401, 2);
		GameDate.AddAndStoreReward(402, 3);
		GameDate.AddAndStoreReward(403, 99);
		GameDate.AddAndStoreReward(404, 4);
		GameDate.AddAndStoreReward(999, 50);

		Assert.Equal(30, (int)GameDate.GetTotalGemNum());
		Assert.True(GameDate.CheckOneRewardIsGem(101));
		Assert.Equal(7, GameDate.GetOnePcCurrYangFen(LevelMapType.Luobo));
		Assert.Equal(2, GameDate.GetTotalLeiDaNums());
		Assert.Equal(3, GameDate.GetTotalBombNums());
		// Code 403 was filled to 99 above, so one more would pass the cap.
		Assert.True(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(403, 1));
		Assert.Equal(4, GameDate.GetTotalPropNumsForHeroPosTrans());
		// By fake coins, code 101 adds 5 gems and returns true, giving 30 + 5 = 35 below. For 402
		// the test expects false, even with only 3 bombs held.
		Assert.True(GameDate.AddPropOrGemForExchangeByTotalFakeCoins(101, 5));
		Assert.False(GameDate.AddPropOrGemForExchangeByTotalFakeCoins(402, 1));
		Assert.Equal(35, (int)GameDate.GetTotalGemNum());
	}

	[Fact]
	public void PowerComesBackOnePointAPeriodUpToTheCap()
	{
		GameDate.SetCurrPower(3);
		GameDate.SetTimeForRecoverPower(2);
		// Each call counts the recovery timer down. From 2, the first call leaves power at 3. The
		// second reaches the end of the period, adds a point (4) and starts a new full period.
		GameDate.UpdateCurrPower();
		Assert.Equal(3, GameDate.GetCurrPower());
		GameDate.UpdateCurrPower();
		Assert.Equal(4, GameDate.GetCurrPower());
		Assert.Equal(GameDate.eachPowerRecoverTime, GameDate.GetTimeForRecoverPower());

		// At MaxPower no point is added even when the period runs out.
		GameDate.SetCurrPower(GameDate.MaxPower);
		GameDate.SetTimeForRecoverPower(1);
		GameDate.UpdateCurrPower();
		Assert.Equal(GameDate.MaxPower, GameDate.GetCurrPower());

		GameDate.SetCurrPower(0);
		// Once the forever-power purchase is recorded, GetCurrPower reports MaxPower whatever was
		// stored, here 0.
		GameDate.SetHasBuyIapForeverPowerSign();
		Assert.Equal(GameDate.MaxPower, GameDate.GetCurrPower());
	}

	[Fact]
	public void PowerBtnCreditsTheTimeAwayOnceAndKeepsTheRemainder()
	{
		GameDate.SetCurrPower(1);
		// The running period began 700 s ago: two points are due and 200 s remain of the third.
		GameDate.SetTimeForRecoverPower(GameDate.eachPowerRecoverTime - 700);
		// The button is built in code, so its fields are filled by hand: 5 sprite objects for the
		// power figure, 4 for the time digits, and a dock object.
		addPowerBtn btn = new GameObject("addPowerBtn").AddComponent<addPowerBtn>();
		btn.currPowerNumObj = Sprites(5);
		btn.timeNumsArr = Sprites(4);
		btn.timeDockObj = new GameObject("timeDock");

		// Two frames are run, so a repeat pass of the button would show up as a second credit.
		EngineHost.Frame();
		EngineHost.Frame();

		// 1 stored point plus the 2 that are due gives 3. Any more would mean the time away was
		// credited twice.
		Assert.Equal(3, GameDate.GetCurrPower());
		// A range rather than exactly 200, to allow for seconds that pass while the frames run.
		Assert.InRange(GameDate.GetTimeForRecoverPower(), 198, 200);
	}

	/// <summary>
	/// Plain GameObjects, each with a tk2dSprite added, for the button's number fields.
	/// </summary>
	static GameObject[] Sprites(int count)
	{
		GameObject[] objs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objs[i] = new GameObject("sprite" + i);
			objs[i].AddComponent<tk2dSprite>();
		}
		return objs;
	}

	[Fact]
	public void HeroUpgradeNeedsNutrientsOrGemsForTheShortfall()
	{
		// Fanqie is open from the start. Qiezi is locked and sold for gems, and Mogu is locked
		// behind an in-app purchase.
		Assert.True(GameDate.GetIsOnePcUnlock(LevelMapType.Fanqie));
		Assert.False(GameDate.GetIsOnePcUnlock(LevelMapType.Qiezi));
		GameDate.PcLockStateAndGetWay qiezi = GameDate.GetPcLockStateAndGetWay(LevelMapType.Qiezi);
		Assert.True(qiezi.thelockStateForPc);
		Assert.Equal(PcGetWayType.LockByGem, qiezi.theGetWayForPc);
		Assert.Equal(PcGetWayType.LockByIap, GameDate.GetPcLockStateAndGetWay(LevelMapType.Mogu).theGetWayForPc);

		int need = GameDate.GetOnePcUpToNextLvNeedYangFen(LevelMapType.Fanqie);
		// Being 3 nutrients short of the next level costs 3 gems, so here each missing nutrient
		// costs one gem.
		GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, need - 3);
		Assert.Equal(3, GameDate.GetNeedGemNumForLessPcYfToUpgradePc(LevelMapType.Fanqie, need - 3, need));
		// Hero 1 is the Fanqie hero read back on the next line. At PcMaxLv no more nutrients are
		// needed, which is reported as 0.
		GameDate.SetOnePcLv(1, GameDate.PcMaxLv);
		Assert.Equal(0, GameDate.GetOnePcUpToNextLvNeedYangFen(LevelMapType.Fanqie));
	}

	[Fact]
	public void PiecesTradeInFullSetsOrOneShortSetWithGems()
	{
		GameDate.SetOneExchangePieceNum(1, 45);
		// 45 pieces of kind 1 give 2 LeiDa props and leave 5, so whole sets of 20 are used up.
		GameDate.SubOnePieceNumForExchangeOneProp(1);
		Assert.Equal(5, GameDate.GetOneExchangePieceNum(1));
		Assert.Equal(2, GameDate.GetTotalLeiDaNums());

		GameDate.SetOneExchangePieceNum(2, 19);
		// With 19 of 20 pieces, 1 gem covers the missing one. The gem trade then uses all 19
		// pieces and gives one bomb.
		Assert.Equal(1, GameDate.GetNeedGemNumForLessPieceToExchange(2));
		GameDate.SubOneLessPieceNumForExchangeOneProp(2);
		Assert.Equal(0, GameDate.GetOneExchangePieceNum(2));
		Assert.Equal(1, GameDate.GetTotalBombNums());
	}

	[Fact]
	public void AchievementsCompleteOnceTheirCountIsReachedAndShowOnce()
	{
		int fanqie100 = GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.FanQie100);
		// UpdateOneAchiCurrNum adds to the count: 60 and then 40 more reach FanQie100's 100, so
		// the complete menu becomes due.
		GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.FanQie100, 60);
		Assert.False(GameDate.CheckIsShowAchievementCompleteMenu(fanqie100));
		GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.FanQie100, 40);
		Assert.True(GameDate.CheckIsShowAchievementCompleteMenu(fanqie100));
		// Once the complete sign is set, the menu is not offered again.
		GameDate.SetOneAchiCompleteSign(fanqie100);
		Assert.False(GameDate.CheckIsShowAchievementCompleteMenu(fanqie100));

		int lessLine3 = GameDate.GetOneAchiIdByEnumName(GameDate.AchievementIdName.CompleteLvWithLessLine3);
		// This achievement is met from below: after a won game (true), a count of 5 does not
		// qualify and a count of 3 does.
		GameDate.SetCurrGameResultForAchiCheck(true);
		GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLvWithLessLine3, 5);
		Assert.False(GameDate.CheckIsShowAchievementCompleteMenu(lessLine3));
		GameDate.SetOneAchiCurrNum(GameDate.AchievementIdName.CompleteLvWithLessLine3, 3);
		Assert.True(GameDate.CheckIsShowAchievementCompleteMenu(lessLine3));
	}

	[Fact]
	public void WinningPassesTheNextLevelAndKeepsTheBestMedal()
	{
		GameDate.bigLevelIndex = 2;
		// Passing level 2 records 2 passed levels.
		GameDate.SetHasPassedBigLvNums();
		GameDate.bigLevelIndex = 1;
		GameDate.SetHasPassedBigLvNums();
		Assert.Equal(2, GameDate.GetHasPassedBigLvNums());   // replaying an earlier level keeps it
		GameDate.bigLevelIndex = -1;
		GameDate.SetHasPassedBigLvNums();
		Assert.Equal(2, GameDate.GetHasPassedBigLvNums());   // nor does the activity level count

		GameDate.bigLevelIndex = 1;
		Assert.Equal(GameBigLvStateEnum.NONE, GameDate.GetOneBigLvStateSign(1));
		// The better medal is kept: SILVER followed by COPPER still leaves SILVER.
		GameDate.SetCurrBigLvStateSign(GameBigLvStateEnum.SILVER);
		GameDate.SetCurrBigLvStateSign(GameBigLvStateEnum.COPPER);
		Assert.Equal(GameBigLvStateEnum.SILVER, GameDate.GetOneBigLvStateSign(1));

		GameDate.SetCurrentSceneIndex(GameDate.SceneName.Game);
		// PlayOver from the Game scene leads back to the level map (BigLv).
		GameDate.PlayOver();
		Assert.Equal(GameDate.SceneName.BigLv, GameDate.GetCurrentSceneIndex());
		// NextLevelName switches between the two scene names.
		GameDate.nowLevel = "mainMenu";
		Assert.Equal("main", GameDate.NextLevelName());
		GameDate.nowLevel = "main";
		Assert.Equal("mainMenu", GameDate.NextLevelName());
	}

	[Fact]
	public void SetOneTextMeshBreaksEveryLineAtTheGivenLength()
	{
		TextMesh text = new GameObject("text").AddComponent<TextMesh>();
		// Each line of the input is cut on its own: "abcdefg" becomes abc, def and g, while "hi",
		// shorter than 3, stays whole.
		GameDate.SetOneTextMesh(text, "abcdefg\nhi", 3);
		Assert.Equal("abc\ndef\ng\nhi", text.text);
		// A negative length (-2) leaves the text as given.
		GameDate.SetOneTextMesh(text, "abc", -2);
		Assert.Equal("abc", text.text);
	}
}
