/*
 * Holds the fixed catalogue of ore and treasure products along with the ore-slot state kept in
 * PlayerPrefs. Product ids run from 1 to 35, and productNumsArr_whole, indexed by id minus 1,
 * gives each product's quantity. The named ids and group arrays classify a product, both for
 * choosing its icon and for granting it. AddOneOreOrTreasureReward turns an id into an addition to
 * the matching GameDate counter. Four slot-taken flags and the last stored layout index live in
 * PlayerPrefs, and ResetFourHasTakenUpdateOreSign clears them together.
 */
using UnityEngine;
using T.Cheat.Type;

public static class OreDate {
	public static int[] productIdArr_whole = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35};
	/// <summary>
	/// Quantity per product, indexed by id minus 1: id 1 gives 3, id 10 gives 10, id 35 gives 5.
	/// </summary>
	public static int[] productNumsArr_whole = {3, 2, 2, 1, 1, 1, 3, 5, 8, 10, 1, 2, 3, 1, 1, 1, 2, 3, 4, 5, 1, 2, 3, 4, 5, 1, 2, 3, 4, 5, 1, 2, 3, 4, 5};
	/// <summary>
	/// Named ids are taken by position from productIdArr_whole, so index 0 is id 1, index 10 is id
	/// 11 and index 13 is id 14.
	/// </summary>
	public static int productIdArr_FanqieYf = productIdArr_whole[0];
	public static int productIdArr_TudouYf = productIdArr_whole[1];
	public static int productIdArr_YangcongYf = productIdArr_whole[2];
	public static int productIdArr_LuoboYf = productIdArr_whole[3];
	public static int productIdArr_WandouYf = productIdArr_whole[4];
	public static int[] productIdArr_gem = {6, 7, 8, 9, 10};
	public static int productIdArr_LajiaoYf = productIdArr_whole[10];
	public static int productIdArr_MoguYf = productIdArr_whole[11];
	public static int productIdArr_QieziYf = productIdArr_whole[12];
	/// <summary>
	/// The ids 14–25 here also fall in the bag ids 14 and 15, the bomb ids 16–20 and the leiDa ids
	/// 21–25, so an id can belong to this group and a narrower one at once.
	/// </summary>
	public static int[] productIdArr_treasure = {14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25};
	public static int productIdArr_smallBagYf = productIdArr_whole[13];
	public static int productIdArr_bigBagYf = productIdArr_whole[14];
	public static int[] productIdArr_bomb = {16, 17, 18, 19, 20};
	public static int[] productIdArr_leiDa = {21, 22, 23, 24, 25};
	public static int[] productIdArr_addStepsForOne = {26, 27, 28, 29, 30};
	public static int[] productIdArr_heroPosTransProp = {31, 32, 33, 34, 35};

	/// <summary>
	/// Gem cost charged by the treasure open prompt in OreAndTreasueMenu.
	/// </summary>
	public static int treasureOpenPrice = 5;

	/// <summary>
	/// PlayerPrefs returns 0 when the key has never been written, while
	/// ResetFourHasTakenUpdateOreSign writes -1.
	/// </summary>
	public static int GetLastStoreOreUpdateArrIndex(){
		return PlayerPrefs.GetInt("lastStoreOreUpdateArrIndex_dx");
	}

	public static void SetLastStoreOreUpdateArrIndex(int theOreUpdateArrIndex){
		PlayerPrefs.SetInt("lastStoreOreUpdateArrIndex_dx", theOreUpdateArrIndex);
	}

	/// <summary>
	/// 48 ids, matching the 48 rows of each of the two four-column tables below.
	/// </summary>
	public static int[] oreUpdateArrIdArr = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48};
	/// <summary>
	/// Each row holds four values between 0 and 79.
	/// </summary>
	public static int[,] oreUpdateArrPosArr = {
			{0, 2, 4, 6}, {0, 1, 8, 9}, {1, 3, 5, 7}, {0, 4, 5, 9}, {1, 2, 3, 4}, {3, 5, 2, 4},
			{10, 11, 12, 13}, {11, 12, 13, 14}, {10, 14, 16, 18}, {11, 13, 15, 17}, {17, 18, 16, 19}, {10, 14, 19, 15},
			{20, 21, 22, 23}, {24, 25, 26, 27}, {28, 29, 20, 21}, {22, 23, 24, 25}, {20, 22, 24, 26}, {21, 23, 25, 27},
			{30, 31, 32, 33}, {34, 35, 36, 37}, {38, 39, 30, 31}, {32, 33, 34, 35}, {36, 37, 38, 39}, {31, 33, 35, 37},
			{40, 41, 42, 43}, {44, 45, 46, 47}, {48, 49, 40, 41}, {42, 43, 44, 45}, {46, 47, 48, 49}, {41, 43, 45, 47},
			{50, 51, 52, 53}, {54, 55, 56, 57}, {58, 59, 50, 51}, {52, 53, 54, 55}, {56, 57, 58, 59}, {51, 53, 55, 57},
			{60, 67, 62, 61}, {68, 69, 64, 65}, {66, 60, 68, 69}, {65, 63, 60, 64}, {64, 67, 65, 60}, {61, 65, 62, 69},
			{70, 79, 71, 76}, {77, 78, 79, 75}, {71, 77, 79, 74}, {78, 79, 74, 76}, {71, 76, 72, 74}, {75, 73, 76, 79}};

	/// <summary>
	/// Each row holds four product ids, all within 1–35, so any entry is a valid input to the
	/// product lookups in this class.
	/// </summary>
	public static int[,] oreUpdateArrProductIdArr = {
			{10, 20, 5, 15}, {1, 2, 3, 4}, {5, 6, 7, 8}, {9, 10, 11, 12}, {14, 16, 18, 20}, {1, 2, 3, 4},
			{1, 2, 3, 4}, {1, 2, 3, 4}, {3, 6, 9, 12}, {6, 12, 16, 21}, {1, 3, 6, 11}, {2, 6, 9, 14},
			{6, 11, 21, 16}, {25, 1, 2, 3}, {16, 6, 2, 20}, {1, 2, 5, 19}, {3, 2, 1, 14}, {1, 1, 1, 1},
			{1, 1, 5, 2}, {5, 3, 6, 5}, {16, 14, 9, 14}, {21, 16, 16, 3}, {13, 15, 3, 16}, {18, 21, 16, 3},
			{25, 10, 15, 1}, {18, 21, 3, 14}, {3, 25, 16, 21}, {12, 17, 1, 2}, {13, 11, 24, 16}, {6, 1, 23, 22},
			{15, 3, 5, 14}, {3, 1, 6, 4}, {18, 6, 5, 21}, {25, 22, 15, 5}, {6, 19, 20, 21}, {20, 6, 1, 3},
			{10, 33, 5, 15}, {1, 2, 3, 4}, {5, 6, 27, 8}, {9, 30, 11, 12}, {14, 26, 28, 25}, {1, 2, 3, 4},
			{15, 3, 5, 14}, {3, 1, 6, 4}, {18, 6, 5, 16}, {35, 32, 25, 5}, {6, 33, 34, 31}, {29, 6, 1, 3}};

	/// <summary>
	/// Clears all four slot flags together and sets the stored index to -1, which differs from the
	/// 0 a missing key reads as.
	/// </summary>
	public static void ResetFourHasTakenUpdateOreSign(){
		SetHasTakenUpdateOre1Sign(false);
		SetHasTakenUpdateOre2Sign(false);
		SetHasTakenUpdateOre3Sign(false);
		SetHasTakenUpdateOre4Sign(false);

		SetLastStoreOreUpdateArrIndex(-1);
	}

	/// <summary>
	/// A missing key reads as 0 and so as not taken; any nonzero stored value counts as taken. The
	/// other three getters follow the same rule with their own keys.
	/// </summary>
	public static bool GetHasTakenUpdateOre1Sign(){
		bool hasTakenSign;
		if(PlayerPrefs.GetInt("hasTakenUpdateOre1Sign_dx", 0) == 0){
			hasTakenSign = false;
		}
		else{
			hasTakenSign = true;
		}
		return hasTakenSign;
	}
	
	/// <summary>
	/// Stores the flag as 1 or 0; the setters for slots 2–4 do the same under their own keys.
	/// </summary>
	public static void SetHasTakenUpdateOre1Sign(bool hasTakenSign){
		int tempForHasTakenSign;
		if(!hasTakenSign){
			tempForHasTakenSign = 0;
		}
		else{
			tempForHasTakenSign = 1;
		}
		PlayerPrefs.SetInt("hasTakenUpdateOre1Sign_dx", tempForHasTakenSign);
	}

	public static bool GetHasTakenUpdateOre2Sign(){
		bool hasTakenSign;
		if(PlayerPrefs.GetInt("hasTakenUpdateOre2Sign_dx", 0) == 0){
			hasTakenSign = false;
		}
		else{
			hasTakenSign = true;
		}
		return hasTakenSign;
	}
	
	public static void SetHasTakenUpdateOre2Sign(bool hasTakenSign){
		int tempForHasTakenSign;
		if(!hasTakenSign){
			tempForHasTakenSign = 0;
		}
		else{
			tempForHasTakenSign = 1;
		}
		PlayerPrefs.SetInt("hasTakenUpdateOre2Sign_dx", tempForHasTakenSign);
	}

	public static bool GetHasTakenUpdateOre3Sign(){
		bool hasTakenSign;
		if(PlayerPrefs.GetInt("hasTakenUpdateOre3Sign_dx", 0) == 0){
			hasTakenSign = false;
		}
		else{
			hasTakenSign = true;
		}
		return hasTakenSign;
	}
	
	public static void SetHasTakenUpdateOre3Sign(bool hasTakenSign){
		int tempForHasTakenSign;
		if(!hasTakenSign){
			tempForHasTakenSign = 0;
		}
		else{
			tempForHasTakenSign = 1;
		}
		PlayerPrefs.SetInt("hasTakenUpdateOre3Sign_dx", tempForHasTakenSign);
	}

	public static bool GetHasTakenUpdateOre4Sign(){
		bool hasTakenSign;
		if(PlayerPrefs.GetInt("hasTakenUpdateOre4Sign_dx", 0) == 0){
			hasTakenSign = false;
		}
		else{
			hasTakenSign = true;
		}
		return hasTakenSign;
	}
	
	public static void SetHasTakenUpdateOre4Sign(bool hasTakenSign){
		int tempForHasTakenSign;
		if(!hasTakenSign){
			tempForHasTakenSign = 0;
		}
		else{
			tempForHasTakenSign = 1;
		}
		PlayerPrefs.SetInt("hasTakenUpdateOre4Sign_dx", tempForHasTakenSign);
	}

	/// <summary>
	/// With false, every id gets the treasure icon. With true, the checks run in order and the
	/// first match wins. Ids 3 and 4 map to Nutrient_4 and Nutrient_3, and any id left unmatched,
	/// including the gem ids 6–10, falls back to the gem icon.
	/// </summary>
	public static string GetOreOrTIcoName(int oreProductId, bool isGetTreasureKindIcoName){
		if(!isGetTreasureKindIcoName){
			return "play_kd_treasure";
		}

		if(oreProductId == productIdArr_FanqieYf){
			return "UI_Nutrient_1";
		}
		else if(oreProductId == productIdArr_TudouYf){
			return "UI_Nutrient_2";
		}
		else if(oreProductId == productIdArr_LuoboYf){
			return "UI_Nutrient_3";
		}
		else if(oreProductId == productIdArr_YangcongYf){
			return "UI_Nutrient_4";
		}
		else if(oreProductId == productIdArr_WandouYf){
			return "UI_Nutrient_6";
		}
		else if(oreProductId == productIdArr_LajiaoYf){
			return "UI_Nutrient_8";
		}
		else if(oreProductId == productIdArr_MoguYf){
			return "UI_Nutrient_5";
		}
		else if(oreProductId == productIdArr_QieziYf){
			return "UI_Nutrient_7";
		}
		else if(oreProductId == productIdArr_smallBagYf){
			return "shop_icon09";
		}
		else if(oreProductId == productIdArr_bigBagYf){
			return "shop_icon10";
		}
		else if(IsBombOre(oreProductId)){
			return "UI_Prop_402";
		}
		else if(IsLeiDaOre(oreProductId)){
			return "UI_Prop_401";
		}
		else if(IsPropForAddStepsForOne(oreProductId)){
			return "UI_Prop_403";
		}
		else if(IsPropForHeroPosTrans(oreProductId)){
			return "UI_Prop_404";
		}
		else{
			return "icon_gem01";
		}
	}

	/// <summary>
	/// True only for id 14.
	/// </summary>
	public static bool IsSmallYfBagOre(int oreProductId){
		if(oreProductId == productIdArr_smallBagYf){
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only for id 15.
	/// </summary>
	public static bool IsBigYfBagOre(int oreProductId){
		if(oreProductId == productIdArr_bigBagYf){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Linear search over the five gem ids; the bomb, leiDa, step and position-transfer checks
	/// below work the same way over their own arrays.
	/// </summary>
	public static bool IsGemOre(int oreProductId){
		bool isGemOre = false;
		for(int i=0; i<productIdArr_gem.Length; i++){
			if(oreProductId == productIdArr_gem[i]){
				isGemOre = true;
				break;
			}
		}
		return isGemOre;
	}

	public static bool IsBombOre(int oreProductId){
		bool isBombOre = false;
		for(int i=0; i<productIdArr_bomb.Length; i++){
			if(oreProductId == productIdArr_bomb[i]){
				isBombOre = true;
				break;
			}
		}
		return isBombOre;
	}

	public static bool IsLeiDaOre(int oreProductId){
		bool isLeiDaOre = false;
		for(int i=0; i<productIdArr_leiDa.Length; i++){
			if(oreProductId == productIdArr_leiDa[i]){
				isLeiDaOre = true;
				break;
			}
		}
		return isLeiDaOre;
	}

	public static bool IsPropForAddStepsForOne(int oreProductId){
		bool isPropForAddStepsForOne = false;
		for(int i=0; i<productIdArr_addStepsForOne.Length; i++){
			if(oreProductId == productIdArr_addStepsForOne[i]){
				isPropForAddStepsForOne = true;
				break;
			}
		}
		return isPropForAddStepsForOne;
	}

	public static bool IsPropForHeroPosTrans(int oreProductId){
		bool isPropForHeroPosTrans = false;
		for(int i=0; i<productIdArr_heroPosTransProp.Length; i++){
			if(oreProductId == productIdArr_heroPosTransProp[i]){
				isPropForHeroPosTrans = true;
				break;
			}
		}
		return isPropForHeroPosTrans;
	}

	/// <summary>
	/// Looks up the quantity by id minus 1, so an id outside 1–35 throws before any branch runs.
	/// Every id from 1 to 35 matches exactly one branch: id 9 adds 8 gems, and id 17 adds 2 bombs.
	/// </summary>
	public static void AddOneOreOrTreasureReward(int oreProductId){
		int index = oreProductId - 1;
		int productNums = productNumsArr_whole[index];

		if(oreProductId == productIdArr_FanqieYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, productNums);
		}
		else if(oreProductId == productIdArr_TudouYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.TudouYF, productNums);
		}
		else if(oreProductId == productIdArr_YangcongYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.YangcongYF, productNums);
		}
		else if(oreProductId == productIdArr_LuoboYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.LuoboYF, productNums);
		}
		else if(oreProductId == productIdArr_WandouYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.WandouYF, productNums);
		}
		else if(IsGemOre(oreProductId)){
			// The gem total from GameDate is cast to int before the quantity is added, and the sum
			// is written back.
			int newTotalGemNums = (int)GameDate.GetTotalGemNum() + productNums;
			GameDate.SetTotalGemNum(newTotalGemNums);
		}
		else if(oreProductId == productIdArr_LajiaoYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.LajiaoYF, productNums);
		}
		else if(oreProductId == productIdArr_MoguYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.MoguYF, productNums);
		}
		else if(oreProductId == productIdArr_QieziYf){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.QieziYF, productNums);
		}
		else if(oreProductId == productIdArr_smallBagYf){
			// The bag ids ignore the table quantity and call a GameDate method once per reward.
			GameDate.GetOneSmallBagYf();
		}
		else if(oreProductId == productIdArr_bigBagYf){
			GameDate.GetOneBigBagYf();
		}
		else if(IsBombOre(oreProductId)){
			// The current bomb total plus the table quantity is written back, so id 20 adds 5.
			int currBombNums = GameDate.GetTotalBombNums() + productNums;
			GameDate.SetTotalBombNums(currBombNums);
		}
		else if(IsLeiDaOre(oreProductId)){
			int currLeiDaNums = GameDate.GetTotalLeiDaNums() + productNums;
			GameDate.SetTotalLeiDaNums(currLeiDaNums);
		}
		else if(IsPropForAddStepsForOne(oreProductId)){
			// The step and position-transfer props pass only the quantity, and the GameDate update
			// methods apply it to their own totals.
			GameDate.UpdateTotalPropNumsForAddStepsForOne(productNums);
		}
		else if(IsPropForHeroPosTrans(oreProductId)){
			GameDate.UpdateTotalPropNumsForHeroPosTrans(productNums);
		}
	}
}
