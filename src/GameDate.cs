using UnityEngine;
using T.Cheat.Type;

/// <summary>
/// The game's saved state and lookup tables. Everything the player keeps (progress, power, gems,
/// props, heroes, pieces, achievements, settings, purchase and activity flags) is stored in
/// PlayerPrefs under "name_dx" keys; gems go through TPlayerPrefs. Hero types are 1-based and
/// equal their LevelMapType value (1 Fanqie … 8 Lajiao).
/// </summary>
public static class GameDate
{
	#region types
	public enum SceneName
	{
		Launch,
		Main,
		BigLv,
		Shop,
		GameReady,
		Game,
	}
	
	/// <summary>
	/// Which menu is open over the level map.
	/// </summary>
	public enum BigLvShowState
	{
		Normal,
		AddPowerMenu,
		GetOreMenu,
		GetTreasureMenu,
		SettingMenu,
		SignMenu,
		PieceExchange,
		Achievement,
		PcUpgrade,
		lianXiKeFu,
		growTask,
		mail,
		activity,
		tiYanLiBao,
	}
	
	/// <summary>
	/// Each value is the achievement's 1-based id. The achievement popup walks upward from an id,
	/// so CompleteLv20 (1) starts a walk over all of them and BuyLeiDa100 one over both buy
	/// achievements.
	/// </summary>
	public enum AchievementIdName
	{
		CompleteLv20 = 1,
		FanQie100,
		FanQie500,
		FanQie1000,
		TuDou100,
		TuDou500,
		TuDou1000,
		LuoBo100,
		LuoBo500,
		LuoBo1000,
		YangCong100,
		YangCong500,
		YangCong1000,
		UseLeiDaOnce,
		UseBombOnce,
		CompleteLvWithLessLine3,
		CompleteLvLeftLineZero,
		CompleteLv40,
		CompleteLv60,
		BuyLeiDa100,
		BuyBomb100,
	}
	
	public class PcLockStateAndGetWay
	{
		public bool thelockStateForPc;
		public PcGetWayType theGetWayForPc;
		public int thePriceForPc;
	}
	#endregion
	
	#region numbers
	public const int maxBigLevelNum = 100;
	public const int MaxPower = 5;
	/// <summary>Seconds to regain one power.</summary>
	public const int eachPowerRecoverTime = 300;
	public const int GemMaxLimitNum = 99999;
	public const int YangFenMaxLimitNum = 999;
	public const int PcNums = 8;
	public const int PcMaxLv = 5;
	public const int PieceKinds = 4;
	public const int achievementNums = 21;
	public const int MaxActivityNum = 4;
	public const int MaxFreeTimesForActive01 = 3;
	public const int pcYfNums_smallBagYangFen = 3;
	public const int pcYfNums_bigBagYangFen = 9;
	
	/// <summary>Most of one prop (bomb, radar, +steps, swap) a player may hold.</summary>
	private const int propMaxNum = 99;
	#endregion
	
	#region run state
	/// <summary>The big level being readied or played; -1 is the activity level.</summary>
	public static int bigLevelIndex;
	/// <summary>The scene that went to "loading"; NextLevelName gives the scene loading goes on to.</summary>
	public static string nowLevel = string.Empty;
	/// <summary>Levels started this run once more than 6 big levels are passed.</summary>
	public static int PlayTimes;
	public static bool isNeedClearAcitve01;
	/// <summary>The nutrient kinds the last random bag gave, one entry a nutrient.</summary>
	public static VTYangFenType[] RandomYfArr = new VTYangFenType[0];
	
	private static bool currGameResultForAchiCheck;
	
	public static string NextLevelName(){
		return nowLevel == "mainMenu" ? "main" : "mainMenu";
	}
	
	/// <summary>
	/// A level ended: the next mainMenu shows the level map.
	/// </summary>
	public static void PlayOver(){
		SetCurrentSceneIndex(SceneName.BigLv);
		SetCurrBigLvShowState(BigLvShowState.Normal);
	}
	#endregion
	
	#region saved flags
	private static bool GetFlag(string key, bool defaultValue){
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}
	
	private static void SetFlag(string key, bool value){
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
	#endregion
	
	#region scenes and map
	public static SceneName GetCurrentSceneIndex(){
		return (SceneName)PlayerPrefs.GetInt("currentSceneIndex_dx", (int)SceneName.Main);
	}
	
	public static void SetCurrentSceneIndex(SceneName sceneName){
		PlayerPrefs.SetInt("currentSceneIndex_dx", (int)sceneName);
	}
	
	public static SceneName GetLastSceneIndex(){
		return (SceneName)PlayerPrefs.GetInt("lastSceneIndex_dx", (int)SceneName.Launch);
	}
	
	public static void SetLastSceneIndex(SceneName sceneName){
		PlayerPrefs.SetInt("lastSceneIndex_dx", (int)sceneName);
	}
	
	public static BigLvShowState GetCurrBigLvShowState(){
		return (BigLvShowState)PlayerPrefs.GetInt("currBigLvShowState_dx", (int)BigLvShowState.Normal);
	}
	
	public static void SetCurrBigLvShowState(BigLvShowState showState){
		PlayerPrefs.SetInt("currBigLvShowState_dx", (int)showState);
	}
	
	public static float GetBigLvSceneObjLastAnchorOffsetY(){
		return PlayerPrefs.GetFloat("bigLvSceneObjLastAnchorOffsetY_dx", 0f);
	}
	
	public static void SetBigLvSceneObjLastAnchorOffsetY(float offsetY){
		PlayerPrefs.SetFloat("bigLvSceneObjLastAnchorOffsetY_dx", offsetY);
	}
	
	/// <summary>Set when a won level sends the player back to the map, cleared once the map showed it.</summary>
	public static bool GetIsNeedShowAutoAniForOpenNewLv(){
		return GetFlag("isNeedShowAutoAniForOpenNewLv_dx", false);
	}
	
	public static void SetIsNeedShowAutoAniForOpenNewLv(){
		SetFlag("isNeedShowAutoAniForOpenNewLv_dx", true);
	}
	
	public static void SetIsNeedShowAutoAniForOpenNewLvInBigLv(){
		SetFlag("isNeedShowAutoAniForOpenNewLv_dx", false);
	}
	
	public static bool GetHasPlayFourRectSpineSignForBigLv14(){
		return GetFlag("hasPlayFourRectSpineForBigLv14_dx", false);
	}
	
	public static void SetHasPlayFourRectSpineSignForBigLv14(){
		SetFlag("hasPlayFourRectSpineForBigLv14_dx", true);
	}
	#endregion
	
	#region level progress
	public static int GetHasPassedBigLvNums(){
		return PlayerPrefs.GetInt("hasPassedBigLvNums_dx", 0);
	}
	
	/// <summary>
	/// Winning the level after the last passed one passes it.
	/// </summary>
	public static void SetHasPassedBigLvNums(){
		if(bigLevelIndex > GetHasPassedBigLvNums() && bigLevelIndex <= maxBigLevelNum){
			PlayerPrefs.SetInt("hasPassedBigLvNums_dx", bigLevelIndex);
		}
	}
	
	/// <summary>
	/// The level the player flag stands on, 1 at first. The map moves it on after a win.
	/// </summary>
	public static int GetNextWaitToPassLevelIndex(){
		return PlayerPrefs.GetInt("nextWaitToPassLevelIndex_dx", 1);
	}
	
	public static void SetNextWaitToPassLevelIndex(int levelIndex){
		PlayerPrefs.SetInt("nextWaitToPassLevelIndex_dx", levelIndex);
	}
	
	public static GameBigLvStateEnum GetOneBigLvStateSign(int levelIndex){
		return (GameBigLvStateEnum)PlayerPrefs.GetInt("bigLvStateSign_" + levelIndex + "_dx", (int)GameBigLvStateEnum.NONE);
	}
	
	/// <summary>
	/// Saves the medal won on the current level unless it already has a better one.
	/// </summary>
	public static void SetCurrBigLvStateSign(GameBigLvStateEnum stateSign){
		if((int)stateSign > (int)GetOneBigLvStateSign(bigLevelIndex)){
			PlayerPrefs.SetInt("bigLvStateSign_" + bigLevelIndex + "_dx", (int)stateSign);
		}
	}
	
	public static string GetStepOrTimeSptNameInGameReady(LevelEndType levelEndType){
		return levelEndType == LevelEndType.Times ? "word_time" : "word_step";
	}
	#endregion
	
	#region power
	/// <summary>
	/// With the forever-power purchase the player always has full power.
	/// </summary>
	public static int GetCurrPower(){
		int currPower = PlayerPrefs.GetInt("currPower_dx", MaxPower);
		if(GetFlag("hasBuyIapForeverPower_dx", false) && currPower < MaxPower){
			return MaxPower;
		}
		return currPower;
	}
	
	public static void SetCurrPower(int power){
		PlayerPrefs.SetInt("currPower_dx", power);
	}
	
	public static void SetHasBuyIapForeverPowerSign(){
		SetFlag("hasBuyIapForeverPower_dx", true);
	}
	
	/// <summary>Seconds until the next power point.</summary>
	public static int GetTimeForRecoverPower(){
		return PlayerPrefs.GetInt("timeForRecoverPower_dx", eachPowerRecoverTime);
	}
	
	/// <summary>
	/// Stores the countdown and the start of the running period, so that the stored last-recover
	/// time and the countdown always agree: 100 seconds left of 300 puts the start 200 seconds ago.
	/// </summary>
	public static void SetTimeForRecoverPower(int seconds){
		PlayerPrefs.SetInt("timeForRecoverPower_dx", seconds);
		StoreLastRecoverPowerTime(System.DateTime.Now.AddSeconds(seconds - eachPowerRecoverTime));
	}
	
	/// <summary>
	/// The once-a-second tick of the map: counts down and adds a point when the period ends.
	/// </summary>
	public static void UpdateCurrPower(){
		int currPower = GetCurrPower();
		if(currPower >= MaxPower){
			return;
		}
		int seconds = GetTimeForRecoverPower() - 1;
		if(seconds <= 0){
			SetCurrPower(currPower + 1);
			seconds = eachPowerRecoverTime;
		}
		SetTimeForRecoverPower(seconds);
	}
	
	public static void SetStoreWholeTimeForLastRecoverPowerInBigLv(){
		StoreLastRecoverPowerTime(System.DateTime.Now);
	}
	
	/// <summary>
	/// Called after a level start took one power. If that point was taken from full power the
	/// countdown starts now; otherwise it is already running.
	/// </summary>
	public static void SetStoreWholeTimeForLastRecoverPowerInGameReadyScene(){
		if(GetCurrPower() == MaxPower - 1){
			SetTimeForRecoverPower(eachPowerRecoverTime);
		}
	}
	
	private static void StoreLastRecoverPowerTime(System.DateTime time){
		PlayerPrefs.SetInt("storeYearForLastRecoverPower_dx", time.Year);
		PlayerPrefs.SetInt("storeMonthForLastRecoverPower_dx", time.Month);
		PlayerPrefs.SetInt("storeDayForLastRecoverPower_dx", time.Day);
		PlayerPrefs.SetInt("storeHourForLastRecoverPower_dx", time.Hour);
		PlayerPrefs.SetInt("storeMinuteForLastRecoverPower_dx", time.Minute);
		PlayerPrefs.SetInt("storeSecondForLastRecoverPower_dx", time.Second);
	}
	
	public static int GetStoreYearForLastRecoverPower(){ return PlayerPrefs.GetInt("storeYearForLastRecoverPower_dx", 0); }
	public static int GetStoreMonthForLastRecoverPower(){ return PlayerPrefs.GetInt("storeMonthForLastRecoverPower_dx", 0); }
	public static int GetStoreDayForLastRecoverPower(){ return PlayerPrefs.GetInt("storeDayForLastRecoverPower_dx", 0); }
	public static int GetStoreHourForLastRecoverPower(){ return PlayerPrefs.GetInt("storeHourForLastRecoverPower_dx", 0); }
	public static int GetStoreMinuteForLastRecoverPower(){ return PlayerPrefs.GetInt("storeMinuteForLastRecoverPower_dx", 0); }
	public static int GetStoreSecondForLastRecoverPower(){ return PlayerPrefs.GetInt("storeSecondForLastRecoverPower_dx", 0); }
	#endregion
	
	#region gems and props
	public static TInt GetTotalGemNum(){
		TInt totalGemNum = TPlayerPrefs.GetInt("totalGemNum_dx");
		return totalGemNum;
	}
	
	public static void SetTotalGemNum(TInt totalGemNum){
		TPlayerPrefs.SetInt("totalGemNum_dx", (int)totalGemNum);
	}
	
	public static int GetTotalBombNums(){ return PlayerPrefs.GetInt("totalBombNums_dx", 0); }
	public static void SetTotalBombNums(int num){ PlayerPrefs.SetInt("totalBombNums_dx", num); }
	
	public static int GetTotalLeiDaNums(){ return PlayerPrefs.GetInt("totalLeiDaNums_dx", 0); }
	public static void SetTotalLeiDaNums(int num){ PlayerPrefs.SetInt("totalLeiDaNums_dx", num); }
	
	public static int GetTotalPropNumsForAddStepsForOne(){ return PlayerPrefs.GetInt("totalPropNumsForAddStepsForOne_dx", 0); }
	public static void UpdateTotalPropNumsForAddStepsForOne(int addNum){
		PlayerPrefs.SetInt("totalPropNumsForAddStepsForOne_dx", PlayerPrefs.GetInt("totalPropNumsForAddStepsForOne_dx", 0) + addNum);
	}
	
	public static int GetTotalPropNumsForHeroPosTrans(){ return PlayerPrefs.GetInt("totalPropNumsForHeroPosTrans_dx", 0); }
	public static void SetTotalPropNumsForHeroPosTrans(int num){ PlayerPrefs.SetInt("totalPropNumsForHeroPosTrans_dx", num); }
	public static void UpdateTotalPropNumsForHeroPosTrans(int addNum){ SetTotalPropNumsForHeroPosTrans(GetTotalPropNumsForHeroPosTrans() + addNum); }
	
	/// <summary>
	/// The gem shop's props, by prop number - 1: bomb, radar, +steps, swap, small and big nutrient
	/// bag. A buy gives propNumsArr_new[i] of it for propPricesArr_new[i] gems each.
	/// </summary>
	public static int[] propNumsArr_new = {5, 5, 5, 5, 1, 1};
	public static int[] propPricesArr_new = {10, 10, 8, 8, 30, 60};
	public static string[] propIcoSptNamesArr_new = {"UI_Prop_402", "UI_Prop_401", "UI_Prop_403", "UI_Prop_404", "shop_icon09", "shop_icon10"};
	public static string[] propInfoSptNamesArr_new = {"word_sp01", "word_sp02", "word_sp03", "word_sp04", "word_sp05", "word_sp06"};
	
	/// <summary>The reward id of each shop prop; the bags have none.</summary>
	private static int[] propRewardIdArr_new = {402, 401, 403, 404, 0, 0};
	
	/// <summary>
	/// True when buying the shop prop (1-based) would take its count past the cap. The bags have
	/// no cap.
	/// </summary>
	public static bool CheckOnePropWillMoreThanMaxNumOrNot(int propNo){
		return CheckOnePropWillMoreThanMaxNumOrNotForActivity(propRewardIdArr_new[propNo - 1], propNumsArr_new[propNo - 1]);
	}
	
	public static string GetOnePropWillMoreThanMaxNumText(int propNo){
		return GetOnePropWillMoreThanMaxNumTextForActivity(propRewardIdArr_new[propNo - 1]);
	}
	
	/// <summary>
	/// The same check for a reward id: adding num of the prop would pass its cap.
	/// </summary>
	public static bool CheckOnePropWillMoreThanMaxNumOrNotForActivity(int rewardId, int num){
		if(!IsPropReward(rewardId)){
			return false;
		}
		return GetPropNum(rewardId) + num > propMaxNum;
	}
	
	public static string GetOnePropWillMoreThanMaxNumTextForActivity(int rewardId){
		return GetRewardName(rewardId) + "最多只能拥有" + propMaxNum + "个，请先使用后再获取";
	}
	
	private static bool IsPropReward(int rewardId){
		return rewardId >= leiDaRewardId && rewardId <= heroPosTransRewardId;
	}
	
	private static int GetPropNum(int rewardId){
		switch(rewardId){
		case leiDaRewardId: return GetTotalLeiDaNums();
		case bombRewardId: return GetTotalBombNums();
		case addStepsRewardId: return PlayerPrefs.GetInt("totalPropNumsForAddStepsForOne_dx", 0);
		case heroPosTransRewardId: return GetTotalPropNumsForHeroPosTrans();
		}
		return 0;
	}
	
	/// <summary>
	/// Fills RandomYfArr with random nutrient kinds and adds one of each (two while
	/// iapBuySuccessMenu shows double rewards).
	/// </summary>
	public static void GetOneSmallBagYf(){
		AddRandomYf(pcYfNums_smallBagYangFen);
	}
	
	public static void GetOneBigBagYf(){
		AddRandomYf(pcYfNums_bigBagYangFen);
	}
	
	private static void AddRandomYf(int yfNums){
		int eachNum = iapBuySuccessMenu.isNeedShowDoubleRewardNums ? 2 : 1;
		RandomYfArr = new VTYangFenType[yfNums];
		for(int i = 0; i < yfNums; i++){
			RandomYfArr[i] = (VTYangFenType)Random.Range(1, PcNums + 1);
			UpdateOneYangFenTotalNums(RandomYfArr[i], eachNum);
		}
	}
	#endregion
	
	#region heroes
	private static string[] pcNameStrArr = {"番茄", "土豆", "萝卜", "洋葱", "蘑菇", "豌豆", "茄子", "辣椒"};
	private static string[] pcPrefabNameArr = {"fanqie", "tudou", "luobo", "yangcong", "mogu", "wandou", "qiezi", "lajiao"};
	private static string[] pcPowerSkillTextArr = {
		"番茄英雄：能量充满后把英雄拖到棋盘上，炸开一片蔬菜。",
		"土豆英雄：能量充满后把英雄拖到棋盘上，砸碎一片蔬菜。",
		"萝卜英雄：能量充满后把英雄拖到棋盘上，清除一整行蔬菜。",
		"洋葱英雄：能量充满后把英雄拖到棋盘上，清除一整列蔬菜。",
		"蘑菇英雄：能量充满后把英雄拖到棋盘上，随机清除多个蔬菜和障碍。",
		"豌豆英雄：能量充满后把英雄拖到棋盘上，打散一片蔬菜。",
		"茄子英雄：能量充满后把英雄拖到棋盘上，清除一条斜线。",
		"辣椒英雄：能量充满后把英雄拖到棋盘上，烧掉十字范围的蔬菜。"};
	private static string[] pcLvInfoTextArr = {"获得英雄技能", "技能范围扩大", "技能威力提升", "能量积攒更快", "技能达到最强"};
	/// <summary>Nutrients needed to reach each level, by level - 1; level 1 is where a hero starts.</summary>
	private static int[] pcLvNeedYangFenArr = {0, 10, 20, 40, 80};
	
	/// <summary>
	/// How each locked hero is bought, by type - 1, and its price (gems, or yuan for the purchase).
	/// Fanqie starts unlocked and Luobo is given by the tutorial, so theirs are never asked.
	/// </summary>
	private static PcGetWayType[] pcGetWayArr = {PcGetWayType.LockByGem, PcGetWayType.LockByAchievementWithPrice, PcGetWayType.LockByGem, PcGetWayType.LockByAchievementWithPrice,
		PcGetWayType.LockByIap, PcGetWayType.LockByAchievementWithPrice, PcGetWayType.LockByGem, PcGetWayType.LockByGem};
	private static int[] pcPriceArr = {0, 150, 0, 150, 10, 100, 300, 300};
	
	public static int GetOnePcType(LevelMapType pcEnumType){
		return (int)pcEnumType;
	}
	
	public static LevelMapType GetOnePcEnumType(int pcType){
		return (LevelMapType)pcType;
	}
	
	public static LevelMapType GetOnePcEnumTypeByYfType(VTYangFenType yfType){
		return (LevelMapType)yfType;
	}
	
	public static bool IsPcTuDou(int pcType){ return pcType == (int)LevelMapType.Tudou; }
	public static bool IsPcLuoBo(int pcType){ return pcType == (int)LevelMapType.Luobo; }
	public static bool IsPcYangCong(int pcType){ return pcType == (int)LevelMapType.Yangcong; }
	public static bool IsPcMoGu(int pcType){ return pcType == (int)LevelMapType.Mogu; }
	public static bool IsPcWanDou(int pcType){ return pcType == (int)LevelMapType.Wandou; }
	public static bool IsPcQieZi(int pcType){ return pcType == (int)LevelMapType.Qiezi; }
	public static bool IsPcLaJiao(int pcType){ return pcType == (int)LevelMapType.Lajiao; }
	
	/// <summary>Fanqie is unlocked from the start.</summary>
	public static bool GetIsOnePcUnlock(LevelMapType pcEnumType){
		return GetFlag("isPcUnlock_" + (int)pcEnumType + "_dx", pcEnumType == LevelMapType.Fanqie);
	}
	
	public static void SetIsOnePcUnlock(LevelMapType pcEnumType){
		SetFlag("isPcUnlock_" + (int)pcEnumType + "_dx", true);
	}
	
	public static PcLockStateAndGetWay GetPcLockStateAndGetWay(LevelMapType pcEnumType){
		PcLockStateAndGetWay lockStateAndGetWay = new PcLockStateAndGetWay();
		lockStateAndGetWay.thelockStateForPc = !GetIsOnePcUnlock(pcEnumType);
		lockStateAndGetWay.theGetWayForPc = pcGetWayArr[(int)pcEnumType - 1];
		lockStateAndGetWay.thePriceForPc = pcPriceArr[(int)pcEnumType - 1];
		return lockStateAndGetWay;
	}
	
	public static int GetOnePcGemPrice(int pcType){
		return pcPriceArr[pcType - 1];
	}
	
	/// <summary>Mogu's purchase costs 10 yuan.</summary>
	public static string GetOnePcIapPriceSptName(int pcType){
		return "word_sd05";
	}
	
	/// <summary>The max-level purchase costs 5 yuan.</summary>
	public static string GetPcUpToTopPriceSptName(){
		return "word_sd08";
	}
	
	/// <summary>The hero played in levels, 1 (Fanqie) at first.</summary>
	public static int GetUsePcTypeInGame(){
		return PlayerPrefs.GetInt("usePcTypeInGame_dx", (int)LevelMapType.Fanqie);
	}
	
	public static void SetUsePcTypeInGame(int pcType){
		PlayerPrefs.SetInt("usePcTypeInGame_dx", pcType);
	}
	
	public static LevelMapType GetLastStoreSeltPcEnumTypeInPcUpgradeMenu(){
		return (LevelMapType)PlayerPrefs.GetInt("lastStoreSeltPcTypeInPcUpgradeMenu_dx", (int)LevelMapType.Fanqie);
	}
	
	public static void SetLastStoreSeltPcEnumTypeInPcUpgradeMenu(int pcType){
		PlayerPrefs.SetInt("lastStoreSeltPcTypeInPcUpgradeMenu_dx", pcType);
	}
	
	public static int GetOnePcLv(int pcType){
		return PlayerPrefs.GetInt("pcLv_" + pcType + "_dx", 1);
	}
	
	public static void SetOnePcLv(int pcType, int pcLv){
		PlayerPrefs.SetInt("pcLv_" + pcType + "_dx", pcLv);
	}
	
	/// <summary>A hero's nutrients; upgrades spend them.</summary>
	public static int GetOnePcCurrYangFen(LevelMapType pcEnumType){
		return PlayerPrefs.GetInt("pcYangFen_" + (int)pcEnumType + "_dx", 0);
	}
	
	public static void UpdateOnePcCurrYangFen(LevelMapType pcEnumType, int addNum){
		PlayerPrefs.SetInt("pcYangFen_" + (int)pcEnumType + "_dx", Mathf.Max(0, GetOnePcCurrYangFen(pcEnumType) + addNum));
	}
	
	public static void UpdateOneYangFenTotalNums(VTYangFenType yfType, int addNum){
		UpdateOnePcCurrYangFen(GetOnePcEnumTypeByYfType(yfType), addNum);
	}
	
	/// <summary>Nutrients needed to reach level pcLv from the level below; 0 for level 1.</summary>
	public static int GetOnePcOnLvNeedYangFenInPcUpgradeChildMenu(LevelMapType pcEnumType, int pcLv){
		return pcLvNeedYangFenArr[pcLv - 1];
	}
	
	/// <summary>Nutrients for the hero's next level; 0 at the top level.</summary>
	public static int GetOnePcUpToNextLvNeedYangFen(LevelMapType pcEnumType){
		int pcLv = GetOnePcLv((int)pcEnumType);
		if(pcLv >= PcMaxLv){
			return 0;
		}
		return GetOnePcOnLvNeedYangFenInPcUpgradeChildMenu(pcEnumType, pcLv + 1);
	}
	
	/// <summary>One gem stands in for each missing nutrient.</summary>
	public static int GetNeedGemNumForLessPcYfToUpgradePc(LevelMapType pcEnumType, int currYfNums, int needYfNums){
		return needYfNums > currYfNums ? needYfNums - currYfNums : 0;
	}
	
	public static string GetOnePcYfSptName(LevelMapType pcEnumType){
		return "UI_Nutrient_" + (int)pcEnumType;
	}
	
	public static string GetOnePcCurrLvInfoTextInPcUpgradeChildMenu(LevelMapType pcEnumType, int pcLv){
		return "Lv." + pcLv + " " + pcLvInfoTextArr[pcLv - 1];
	}
	
	public static string GetOnePcCurrYfNumsTextStr(int yfNums){
		return yfNums.ToString();
	}
	
	public static string GetOnePcUpToNextLvNeedYfTextStr(LevelMapType pcEnumType, int pcLv){
		if(pcLv >= PcMaxLv){
			return "已满级";
		}
		return "升到Lv." + (pcLv + 1) + "需要" + GetOnePcOnLvNeedYangFenInPcUpgradeChildMenu(pcEnumType, pcLv + 1) + "养分";
	}
	
	public static string GetOneUnlockPcCurrLvText(int pcLv){
		return "Lv." + pcLv;
	}
	
	public static string GetOneLockPcCurrLvText(){
		return "未解锁";
	}
	
	public static string GetOnePcUpgradeToNextLvInfoText(LevelMapType pcEnumType){
		int pcLv = GetOnePcLv((int)pcEnumType);
		if(pcLv >= PcMaxLv){
			return pcLvInfoTextArr[PcMaxLv - 1];
		}
		return "下一级：" + pcLvInfoTextArr[pcLv];
	}
	
	public static string GetOneLockPcUpgradeToNextLvInfoText(){
		return "解锁后才能升级";
	}
	
	public static string GetOnePcSkillInfoSptName(LevelMapType pcEnumType){
		return "SkillInfo_" + (int)pcEnumType;
	}
	
	public static string GetPcSptInShopAndReady(int pcType){ return "Role_" + pcType; }
	public static string GetPcNameSptInShopAndReady(int pcType){ return "RoleName_" + pcType; }
	public static string GetPcNameSptForPcListInPcUpgradeMenu(int pcType){ return "RoleName_" + pcType; }
	public static string GetPcIcoNameSptInGameForPcListInPcUpgradeMenu(int pcType){ return "RoleIco_" + pcType; }
	public static string GetPcPowerSkillIcoSptInGameForPcListInPcUpgradeMenu(int pcType){ return "SkillIco_" + pcType; }
	public static string GetPcPowerSkillNameSptForPcListInPcUpgradeMenu(int pcType){ return "SkillName_" + pcType; }
	public static string GetPcPowerSkillTextStrForPcListInPcUpgradeMenu(int pcType){ return pcPowerSkillTextArr[pcType - 1]; }
	
	/// <summary>The hero model for spine index i, hero type i + 1 (the play scene's hero prefab).</summary>
	public static Object GetPcSpineFromLoadSpinePfb(int pcIndex){
		return Resources.Load("3D/Prefab/" + pcPrefabNameArr[pcIndex]);
	}
	
	public static Vector3 GetOnePcBoneAniLocalPosInGameReadyMenu(int pcType){
		return new Vector3(0f, -70f, -5f);
	}
	
	public static Vector3 GetOnePcBoneAniLocalPosInPcSelectGameReadyChildMenu(int pcType){
		return new Vector3(0f, -40f, -1f);
	}
	#endregion
	
	#region hero recommendation
	/// <summary>The heroes a level may recommend, in the order they are offered.</summary>
	private static LevelMapType[] recommendPcArr = {LevelMapType.Qiezi, LevelMapType.Lajiao, LevelMapType.Mogu};
	
	public static bool CheckHasRecommedPcLock(){
		for(int i = 0; i < recommendPcArr.Length; i++){
			if(!GetIsOnePcUnlock(recommendPcArr[i])){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>The first recommendable hero still locked.</summary>
	public static LevelMapType GetOneRecommendPcType(){
		for(int i = 0; i < recommendPcArr.Length; i++){
			if(!GetIsOnePcUnlock(recommendPcArr[i])){
				return recommendPcArr[i];
			}
		}
		return recommendPcArr[0];
	}
	
	/// <summary>After 5 levels started since the last offer, while a recommendable hero is locked.</summary>
	public static bool GetIsShowHeroRecommed(){
		return PlayerPrefs.GetInt("playNormalGameTimesForHeroRecommed_dx", 0) >= 5 && CheckHasRecommedPcLock();
	}
	
	public static void UpdatePlayNormalGameTotalTimesForShowHeroRecommed(){
		PlayerPrefs.SetInt("playNormalGameTimesForHeroRecommed_dx", PlayerPrefs.GetInt("playNormalGameTimesForHeroRecommed_dx", 0) + 1);
	}
	
	public static void ResetPlayNormalGameTotalTimesForShowHeroRecommed(){
		PlayerPrefs.SetInt("playNormalGameTimesForHeroRecommed_dx", 0);
	}
	
	/// <summary>On every sixth big level, after 3 levels started since the last offer.</summary>
	public static bool GetIsShowIapSpecialBagForChaoZhi(){
		return bigLevelIndex > 0 && bigLevelIndex % 6 == 0 && PlayerPrefs.GetInt("playNormalGameTimesForChaoZhiBag_dx", 0) >= 3;
	}
	
	public static void UpdatePlayNormalGameTotalTimesForShowIapSpeicalBagForChaoZhi(){
		PlayerPrefs.SetInt("playNormalGameTimesForChaoZhiBag_dx", PlayerPrefs.GetInt("playNormalGameTimesForChaoZhiBag_dx", 0) + 1);
	}
	
	public static void ResetPlayNormalGameTotalTimesForShowIapSpeicalBagForChaoZhi(){
		PlayerPrefs.SetInt("playNormalGameTimesForChaoZhiBag_dx", 0);
	}
	#endregion
	
	#region pieces
	/// <summary>Piece types 1 radar, 2 bomb, 3 swap, 4 +steps; each is exchanged for its prop.</summary>
	private static int[] piecePropRewardIdArr = {401, 402, 404, 403};
	private static string[] pieceIcoNameArr = {"rada_piece", "bomb_piece", "exchange_piece", "addstep_piece"};
	private const int pieceNeedNumsToExchangeOneProp = 20;
	
	public static int GetOneExchangePieceNum(int pieceType){
		return PlayerPrefs.GetInt("exchangePieceNum_" + pieceType + "_dx", 0);
	}
	
	public static void SetOneExchangePieceNum(int pieceType, int num){
		PlayerPrefs.SetInt("exchangePieceNum_" + pieceType + "_dx", num);
	}
	
	public static int GetOnePieceNeedNumsToExchangeOneProp(int pieceType){
		return pieceNeedNumsToExchangeOneProp;
	}
	
	public static int GetPropIdByPieceType(int pieceType){
		return piecePropRewardIdArr[pieceType - 1];
	}
	
	public static string GetOnePropIcoNameByPieceType(int pieceType){
		return GetRewardIcoName(GetPropIdByPieceType(pieceType));
	}
	
	public static string GetOneExchangePieceIcoName(int pieceType){
		return pieceIcoNameArr[pieceType - 1];
	}
	
	public static string GetOneExchangePieceChineseSptName(int pieceType){
		return "word_piece0" + pieceType;
	}
	
	/// <summary>
	/// Gems for the missing pieces, in proportion to the prop's shop price, at least 1.
	/// </summary>
	public static int GetNeedGemNumForLessPieceToExchange(int pieceType){
		int lessNum = pieceNeedNumsToExchangeOneProp - GetOneExchangePieceNum(pieceType);
		if(lessNum <= 0){
			return 0;
		}
		int propPrice = GetPropUnitPrice(GetPropIdByPieceType(pieceType));
		int gemNum = (lessNum * propPrice + pieceNeedNumsToExchangeOneProp - 1) / pieceNeedNumsToExchangeOneProp;
		return gemNum < 1 ? 1 : gemNum;
	}
	
	/// <summary>Trades every full set of pieces for one prop each.</summary>
	public static void SubOnePieceNumForExchangeOneProp(int pieceType){
		int currNum = GetOneExchangePieceNum(pieceType);
		int propNum = currNum / pieceNeedNumsToExchangeOneProp;
		SetOneExchangePieceNum(pieceType, currNum - propNum * pieceNeedNumsToExchangeOneProp);
		AddAndStoreReward(GetPropIdByPieceType(pieceType), propNum);
	}
	
	/// <summary>The short set, made up with gems, becomes one prop.</summary>
	public static void SubOneLessPieceNumForExchangeOneProp(int pieceType){
		SetOneExchangePieceNum(pieceType, 0);
		AddAndStoreReward(GetPropIdByPieceType(pieceType), 1);
	}
	#endregion
	
	#region achievements
	/// <summary>Tables by achievement id - 1 (see AchievementIdName).</summary>
	private static int[] achiNeedNumArr = {20, 100, 500, 1000, 100, 500, 1000, 100, 500, 1000, 100, 500, 1000, 1, 1, 1, 1, 40, 60, 100, 100};
	private static string[] achiRewardIcoNameArr = {"Role_4", "icon_gem01", "icon_gem01", "icon_gem01", "icon_gem01", "icon_gem01", "icon_gem01",
		"icon_gem01", "icon_gem01", "icon_gem01", "icon_gem01", "icon_gem01", "icon_gem01", "UI_Prop_401", "UI_Prop_402", "icon_gem01", "icon_gem01",
		"Role_2", "icon_gem01", "icon_gem01", "icon_gem01"};
	/// <summary>Id 1 unlocks Yangcong and 18 Tudou (achiCheckObj grants those); 19 gives nothing.</summary>
	private static int[] achiRewardNumArr = {1, 5, 10, 20, 5, 10, 20, 5, 10, 20, 5, 10, 20, 2, 2, 10, 10, 1, 0, 30, 30};
	/// <summary>The rank inside a family of achievements (100, 500, 1000), 1 for single ones.</summary>
	private static int[] achiOrderArr = {1, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 1, 1, 1, 2, 3, 1, 1};
	private const int achiShareRewardGemNum = 5;
	
	public static int GetOneAchiIdByEnumName(AchievementIdName achiEnumName){
		return (int)achiEnumName;
	}
	
	public static int GetOneAchiCompleteNeedNum(int achiId){
		return achiNeedNumArr[achiId - 1];
	}
	
	public static int GetOneAchiCurrNum(int achiId){
		return PlayerPrefs.GetInt("achiCurrNum_" + achiId + "_dx", 0);
	}
	
	/// <summary>
	/// The two "finish a level with…" achievements keep 1 once reached in a won level: within 3
	/// lines, or with no moves left. Every other one keeps the number given.
	/// </summary>
	public static void SetOneAchiCurrNum(AchievementIdName achiEnumName, int num){
		if(achiEnumName == AchievementIdName.CompleteLvWithLessLine3 || achiEnumName == AchievementIdName.CompleteLvLeftLineZero){
			bool isReached = achiEnumName == AchievementIdName.CompleteLvWithLessLine3 ? num > 0 && num <= 3 : num == 0;
			if(!currGameResultForAchiCheck || !isReached){
				return;
			}
			num = 1;
		}
		PlayerPrefs.SetInt("achiCurrNum_" + (int)achiEnumName + "_dx", num);
	}
	
	public static void UpdateOneAchiCurrNum(AchievementIdName achiEnumName, int addNum){
		int achiId = GetOneAchiIdByEnumName(achiEnumName);
		PlayerPrefs.SetInt("achiCurrNum_" + achiId + "_dx", GetOneAchiCurrNum(achiId) + addNum);
	}
	
	/// <summary>Whether the level just played was won.</summary>
	public static void SetCurrGameResultForAchiCheck(bool isWin){
		currGameResultForAchiCheck = isWin;
	}
	
	/// <summary>Set once the achievement's complete menu has been shown.</summary>
	public static bool GetOneAchiCompleteSign(int achiId){
		return GetFlag("achiCompleteSign_" + achiId + "_dx", false);
	}
	
	public static void SetOneAchiCompleteSign(int achiId){
		if(!GetOneAchiCompleteSign(achiId)){
			SetFlag("achiCompleteSign_" + achiId + "_dx", true);
			SetIsNewAchievementCompleteSign(true);
		}
	}
	
	public static bool GetIsNewAchievementCompleteSign(){ return GetFlag("isNewAchievementCompleteSign_dx", false); }
	/// <summary>Cleared when the achievement list is opened.</summary>
	public static void SetIsNewAchievementCompleteSign(bool isNew){
		SetFlag("isNewAchievementCompleteSign_dx", isNew);
	}
	
	/// <summary>Reached and not yet shown.</summary>
	public static bool CheckIsShowAchievementCompleteMenu(int achiId){
		return !GetOneAchiCompleteSign(achiId) && GetOneAchiCurrNum(achiId) >= GetOneAchiCompleteNeedNum(achiId);
	}
	
	public static string GetAchievementIcoName(int achiId){
		return "icon_cj" + achiId.ToString("00");
	}
	
	public static string GetAchievementOrderSptNameInAchiListMenu(int achiId){
		return "icon_cjpm0" + achiOrderArr[achiId - 1];
	}
	
	public static Vector3 GetOneAchiItemOrderSptLocalPos(int achiId){
		return new Vector3(-150f, 30f, -0.1f);
	}
	
	public static string GetAchiRewardIcoNameByAchiId(int achiId){
		return achiRewardIcoNameArr[achiId - 1];
	}
	
	public static int GetAchiRewardNumsByAchiId(int achiId){
		return achiRewardNumArr[achiId - 1];
	}
	
	public static bool IsOneAchiRewardGem(int achiId){
		return achiRewardIcoNameArr[achiId - 1] == "icon_gem01";
	}
	
	/// <summary>Counting achievements show their progress; one-off ones do not.</summary>
	public static bool IsShowPercentPartInAchiListMenu(int achiId){
		return GetOneAchiCompleteNeedNum(achiId) > 1;
	}
	
	public static string GetShareAchiRewardIcoNameByAchiId(int achiId){
		return "icon_gem01";
	}
	
	public static int GetShareAchiRewardNumsByAchiId(int achiId){
		return achiRewardNumArr[achiId - 1] > 0 ? achiShareRewardGemNum : 0;
	}
	#endregion
	
	#region rewards
	/// <summary>
	/// Reward ids of mails, activities and codes: 101 gems, 300 + hero type for that hero's
	/// nutrients, 401 radar, 402 bomb, 403 +steps, 404 swap. The reward type sent beside an id is
	/// its hundreds (100, 300, 400).
	/// </summary>
	private const int gemRewardId = 101;
	private const int yangFenRewardIdBase = 300;
	private const int leiDaRewardId = 401;
	private const int bombRewardId = 402;
	private const int addStepsRewardId = 403;
	private const int heroPosTransRewardId = 404;
	
	public static void AddAndStoreReward(int rewardId, int num){
		if(rewardId == gemRewardId){
			SetTotalGemNum((int)GetTotalGemNum() + num);
		}else if(IsYangFenReward(rewardId)){
			UpdateOneYangFenTotalNums((VTYangFenType)(rewardId - yangFenRewardIdBase), num);
		}else if(rewardId == leiDaRewardId){
			SetTotalLeiDaNums(GetTotalLeiDaNums() + num);
		}else if(rewardId == bombRewardId){
			SetTotalBombNums(GetTotalBombNums() + num);
		}else if(rewardId == addStepsRewardId){
			UpdateTotalPropNumsForAddStepsForOne(num);
		}else if(rewardId == heroPosTransRewardId){
			UpdateTotalPropNumsForHeroPosTrans(num);
		}else{
			Debug.LogWarning("reward id error " + rewardId);
		}
	}
	
	public static bool CheckOneRewardIsGem(int rewardId){
		return rewardId == gemRewardId;
	}
	
	/// <summary>Grants an exchange reward; true when it was gems.</summary>
	public static bool AddPropOrGemForExchangeByTotalFakeCoins(int rewardId, int num){
		AddAndStoreReward(rewardId, num);
		return CheckOneRewardIsGem(rewardId);
	}
	
	public static string GetMailRewardIcoSptName(int rewardId, int rewardType){
		return GetRewardIcoName(rewardId);
	}
	
	public static string GetOneWebRewardIcoSptName(int rewardId){
		return GetRewardIcoName(rewardId);
	}
	
	public static string GetOneWebRewardNameStr(int rewardId, int num){
		return GetRewardName(rewardId) + "x" + num;
	}
	
	public static string GetOneRewardNeedFakeCoinTextStr(int needFakeCoinNum){
		return "需要" + needFakeCoinNum + "个代币";
	}
	
	/// <summary>A limited-shop item's price before the discount: num at the gem shop's unit price.</summary>
	public static int GetOneLmtShopItemPropOriPrice(int rewardId, int num){
		return GetPropUnitPrice(rewardId) * num;
	}
	
	public static string GetOneLmtShopItemPropInfoSptName(int rewardType, int rewardId){
		for(int i = 0; i < propRewardIdArr_new.Length; i++){
			if(propRewardIdArr_new[i] == rewardId){
				return propInfoSptNamesArr_new[i];
			}
		}
		return string.Empty;
	}
	
	private static bool IsYangFenReward(int rewardId){
		return rewardId > yangFenRewardIdBase && rewardId <= yangFenRewardIdBase + PcNums;
	}
	
	private static string GetRewardIcoName(int rewardId){
		if(rewardId == gemRewardId){
			return "icon_gem01";
		}
		if(IsYangFenReward(rewardId)){
			return "UI_Nutrient_" + (rewardId - yangFenRewardIdBase);
		}
		if(IsPropReward(rewardId)){
			return "UI_Prop_" + rewardId;
		}
		return string.Empty;
	}
	
	private static string GetRewardName(int rewardId){
		switch(rewardId){
		case gemRewardId: return "钻石";
		case leiDaRewardId: return "雷达";
		case bombRewardId: return "炸弹";
		case addStepsRewardId: return "加步数道具";
		case heroPosTransRewardId: return "蔬菜交换道具";
		}
		if(IsYangFenReward(rewardId)){
			return pcNameStrArr[rewardId - yangFenRewardIdBase - 1] + "养分";
		}
		return string.Empty;
	}
	
	/// <summary>Props cost their gem-shop unit price, nutrients 2 gems.</summary>
	private static int GetPropUnitPrice(int rewardId){
		for(int i = 0; i < propRewardIdArr_new.Length; i++){
			if(propRewardIdArr_new[i] == rewardId){
				return propPricesArr_new[i];
			}
		}
		return IsYangFenReward(rewardId) ? 2 : 0;
	}
	#endregion
	
	#region purchases
	public static bool GetHasBuyTiYanBagSign(){ return GetFlag("hasBuyTiYanBag_dx", false); }
	public static void SetHasBuyTiYanBagSign(){ SetFlag("hasBuyTiYanBag_dx", true); }
	
	/// <summary>The first buy of the cheapest gem bag and of the luxury bag gives double.</summary>
	public static bool GetHasBuyOnceSignForCheapestIapGemBag(){ return GetFlag("hasBuyOnceCheapestIapGemBag_dx", false); }
	public static void SetHasBuyOnceSignForCheapestIapGemBag(){ SetFlag("hasBuyOnceCheapestIapGemBag_dx", true); }
	public static bool GetHasBuyOnceSignForIapHaoHuaBag(){ return GetFlag("hasBuyOnceIapHaoHuaBag_dx", false); }
	public static void SetHasBuyOnceSignForIapHaoHuaBag(){ SetFlag("hasBuyOnceIapHaoHuaBag_dx", true); }
	
	public static string GetTiYanBagMenuBgSptNameBy(CorSpecification.CorType corType){
		switch(corType){
		case CorSpecification.CorType.RENNETIX: return "ui_tylb02";
		case CorSpecification.CorType.SOQI: return "ui_tylb03";
		}
		return "ui_tylb01";
	}
	
	/// <summary>The customer-service phone shows where the channel has a contact page.</summary>
	public static bool IsAllowShowClientTelphoneSpt(){
		return CorSpecification.Instance.GetCorObjectState(CorSpecification.FunctionCodeType.CONNECTUS) != CorSpecification.CorType.NULL;
	}
	
	public static iapControl.IapProductNo GetIapNoForOneLmtTimePacketByPrice(int rmb){
		return rmb == iapControl.iapLmtTimeActivityBagPriceArr[1] ? iapControl.IapProductNo.Rmb20Bag_limitTimeBagActivity : iapControl.IapProductNo.Rmb3Bag_limitTimeBagActivity;
	}
	
	public static string GetLmtTimePacketPriceSptName(int rmb){
		int index = System.Array.IndexOf(iapControl.iapLmtTimeActivityBagPriceArr, rmb);
		return index < 0 ? string.Empty : iapControl.iapLmtTimeActivityBagPriceSptNameArr[index];
	}
	
	public static string GetLmtTimePacketTipSptNameByPrice(int rmb){
		int index = System.Array.IndexOf(iapControl.iapLmtTimeActivityBagPriceArr, rmb);
		return index < 0 ? string.Empty : iapControl.iapLmtTimeActivityBagTipSptNameArr[index];
	}
	
	/// <summary>
	/// A save from another game version restarts the daily sign-in streak.
	/// </summary>
	public static void CheckGameVersionForBaMeng(){
		const string gameVersion = "1.0";
		string storedVersion = PlayerPrefs.GetString("gameVersionForBaMeng_dx", string.Empty);
		if(storedVersion != gameVersion){
			if(storedVersion != string.Empty){
				PlayerPrefs.SetInt("loginKeepDay_dx", 0);
			}
			PlayerPrefs.SetString("gameVersionForBaMeng_dx", gameVersion);
		}
	}
	#endregion
	
	#region activities
	/// <summary>Runs of the activity level left: MaxFreeTimesForActive01 a new activity day, 1 a paid run.</summary>
	public static int GetActive01Times(){
		return PlayerPrefs.GetInt("active01Times_dx", 0);
	}
	
	public static void SetActive01Times(int times){
		PlayerPrefs.SetInt("active01Times_dx", times);
	}
	
	public static void StoreTodayForPlayDayForActive01(){
		PlayerPrefs.SetString("playDayForActive01_dx", System.DateTime.Today.ToString("yyyy-MM-dd"));
	}
	
	public static void StoreCurrOpenTimeForActive01(int year, int month, int day){
		PlayerPrefs.SetInt("currOpenYearForActive01_dx", year);
		PlayerPrefs.SetInt("currOpenMonthForActive01_dx", month);
		PlayerPrefs.SetInt("currOpenDayForActive01_dx", day);
	}
	
	/// <summary>Tokens saved up over the activity, spent in the exchange.</summary>
	public static int GetFakeCoin01ForAddUp(){ return PlayerPrefs.GetInt("totalFakeCoins01_dx", 0); }
	public static void SetTotalFakeCoins01(int num){ PlayerPrefs.SetInt("totalFakeCoins01_dx", num); }
	public static void ResetTotalFakeCoins01(){ SetTotalFakeCoins01(0); }
	
	/// <summary>Tokens of the best single match, which unlock the one-time rewards.</summary>
	public static int GetFakeCoin01ForOnce(){ return PlayerPrefs.GetInt("fakeCoin01ForOnce_dx", 0); }
	public static void SetFakeCoin01ForOnce(int num){ PlayerPrefs.SetInt("fakeCoin01ForOnce_dx", num); }
	public static void ResetFakeCoin01ForOnce(){ SetFakeCoin01ForOnce(0); }
	
	public static bool GetOneRewardExchangeEnableSign(int rewardIndex){ return GetFlag("rewardExchangeEnableSign_" + rewardIndex + "_dx", false); }
	public static void SetOneRewardExchangeEnableSign(int rewardIndex, bool isEnable){ SetFlag("rewardExchangeEnableSign_" + rewardIndex + "_dx", isEnable); }
	public static bool GetOneRewardExchangeHasTakenForActive01(int rewardIndex){ return GetFlag("rewardExchangeHasTakenForActive01_" + rewardIndex + "_dx", false); }
	public static void SetOneRewardExchangeHasTakenForActive01(int rewardIndex){ SetFlag("rewardExchangeHasTakenForActive01_" + rewardIndex + "_dx", true); }
	
	/// <summary>The exchange has at most 8 entries.</summary>
	public static void ResetAllRewardExchangeHasTakenSignForActive01(){
		for(int i = 0; i < 8; i++){
			SetFlag("rewardExchangeHasTakenForActive01_" + i + "_dx", false);
		}
	}
	
	/// <summary>Reports taking part in activity activeNo, once a day.</summary>
	public static void CheckIsStoreBuriedPointForOneActive(int activeNo){
		string today = System.DateTime.Today.ToString("yyyy-MM-dd");
		if(PlayerPrefs.GetString("buriedPointDayForActive_" + activeNo + "_dx", string.Empty) != today){
			PlayerPrefs.SetString("buriedPointDayForActive_" + activeNo + "_dx", today);
			PlatformInterface.getInstance().collectUserData("activity_join", new string[]{activeNo.ToString()});
		}
	}
	
	public static bool IsNowTimeInOpenTime(TActivityBean.TTime sTime, TActivityBean.TTime eTime){
		System.DateTime now = System.DateTime.Now;
		return now >= ToDateTime(sTime) && now <= ToDateTime(eTime);
	}
	
	/// <summary>
	/// Seconds until the activity opens, or until it ends while open; 0 once it is over.
	/// </summary>
	public static float GetDisTimeForNowToAcitivyEndTime(TActivityBean.TTime sTime, TActivityBean.TTime eTime){
		System.DateTime now = System.DateTime.Now;
		System.DateTime start = ToDateTime(sTime);
		System.DateTime end = ToDateTime(eTime);
		if(now < start){
			return (float)(start - now).TotalSeconds;
		}
		if(now < end){
			return (float)(end - now).TotalSeconds;
		}
		return 0f;
	}
	
	private static System.DateTime ToDateTime(TActivityBean.TTime time){
		return new System.DateTime(time._year, time._month, time._day, time._hour, time._minute, time._second);
	}
	
	/// <summary>Texts for the refusal states of the login-award request (1 is success).</summary>
	public static string GetErrorStringByErrorState(int errorState){
		switch(errorState){
		case 0: return "活动已经结束了";
		case 2: return "这一天的奖励已经领过了";
		case 3: return "登录天数还不够哦";
		}
		return "领取失败，请稍后再试";
	}
	#endregion
	
	#region ore clock
	public static void SetLastUpdateKuangTime(){
		System.DateTime now = System.DateTime.Now;
		PlayerPrefs.SetInt("lastUpdateKuangYear_dx", now.Year);
		PlayerPrefs.SetInt("lastUpdateKuangMonth_dx", now.Month);
		PlayerPrefs.SetInt("lastUpdateKuangDay_dx", now.Day);
		PlayerPrefs.SetInt("lastUpdateKuangHour_dx", now.Hour);
	}
	
	// Never stamped yet reads as now: OreAndTreasueControl takes the days of the stored month (month
	// 0 throws) and, on a first launch, shows the pickups of the current hour.
	public static int GetLastUpdateKuangYear(){ return PlayerPrefs.GetInt("lastUpdateKuangYear_dx", System.DateTime.Now.Year); }
	public static int GetLastUpdateKuangMonth(){ return PlayerPrefs.GetInt("lastUpdateKuangMonth_dx", System.DateTime.Now.Month); }
	public static int GetLastUpdateKuangDay(){ return PlayerPrefs.GetInt("lastUpdateKuangDay_dx", System.DateTime.Now.Day); }
	public static int GetLastUpdateKuangHour(){ return PlayerPrefs.GetInt("lastUpdateKuangHour_dx", System.DateTime.Now.Hour); }
	#endregion
	
	#region sound and text
	public static bool GetMusic(){ return GetFlag("isMusic_dx", true); }
	public static bool IsMusic(){ return GetMusic(); }
	public static void SetMusic(bool isOn){ SetFlag("isMusic_dx", isOn); }
	
	public static bool GetSound(){ return GetFlag("isSound_dx", true); }
	public static bool IsSound(){ return GetSound(); }
	public static void SetSound(bool isOn){ SetFlag("isSound_dx", isOn); }
	
	/// <summary>
	/// Plays a sound effect on the source while sound is on. A missing clip plays nothing; with no
	/// source the clip plays at the origin.
	/// </summary>
	public static void PlaySound(AudioSource source, AudioClip clip){
		if(!IsSound() || clip == null){
			return;
		}
		if(source != null){
			source.PlayOneShot(clip);
		}else{
			AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		}
	}
	
	/// <summary>
	/// Sets the text, breaking each line after every lineLength characters; 0 or less keeps the
	/// lines as they are.
	/// </summary>
	public static void SetOneTextMesh(TextMesh textMesh, string text, int lineLength){
		if(text == null || lineLength <= 0){
			textMesh.text = text;
			return;
		}
		System.Text.StringBuilder wrapped = new System.Text.StringBuilder();
		string[] lines = text.Split('\n');
		for(int i = 0; i < lines.Length; i++){
			if(i > 0){
				wrapped.Append('\n');
			}
			for(int start = 0; start < lines[i].Length; start += lineLength){
				if(start > 0){
					wrapped.Append('\n');
				}
				wrapped.Append(lines[i].Substring(start, System.Math.Min(lineLength, lines[i].Length - start)));
			}
		}
		textMesh.text = wrapped.ToString();
	}
	
	/// <summary>Two digits: 5 gives "05".</summary>
	public static string GetFormatTime(int timeNum){
		return timeNum.ToString("00");
	}
	
	/// <summary>
	/// The digit sprite for num in the sprite's own number set: its current sprite name without the
	/// last character, then num ("number12_3" and 5 give "number12_5").
	/// </summary>
	public static string GetNumberSptName(GameObject numberObj, int num){
		string currSptName = numberObj.GetComponent<tk2dSprite>().CurrentSprite.name;
		return currSptName.Substring(0, currSptName.Length - 1) + num;
	}
	#endregion
	
	#region analytics
	/// <summary>Which hero the level about to be played uses.</summary>
	public static void StoreBuriedPointForCollectStageUseVegetablesPoint(){
		PlatformInterface.getInstance().collectUserData("stage_use_vegetable", new string[]{bigLevelIndex.ToString(), GetUsePcTypeInGame().ToString()});
	}
	
	public static void StoreBuriedPointForCollectVegetablesLevelUpPoint(LevelMapType pcEnumType, int pcLv){
		PlatformInterface.getInstance().collectUserData("vegetable_level_up", new string[]{((int)pcEnumType).ToString(), pcLv.ToString()});
	}
	
	public static void StoreBuriedPointForBuyPropsWithGems(int rewardType, int rewardId, int num){
		PlatformInterface.getInstance().collectUserData("buy_prop_with_gems", new string[]{rewardType.ToString(), rewardId.ToString(), num.ToString()});
	}
	#endregion
}
