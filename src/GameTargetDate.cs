/*
 * Builds the goals of a selected level into static state that other code reads by index.
 * GetLevelTargets loads the level's target data, replaces each vegetable target's type with a
 * random piece type, and keeps the obstacle and box-piece targets. It then flattens all three
 * kinds into parallel id and count arrays, while UpdateLevelTargets refreshes only the vegetable
 * part. Ids below 100 are piece types, 101 and 102 are stone and ice, and 200 plus a box-piece id
 * marks box pieces. The index getters read these arrays, so one of the loaders must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameTargetDate {
	public static LevelTargetToPlay SeltLevelTargetToPlay = new LevelTargetToPlay();
	public static int oneSelectLevelTargetNums;
	public static int[] oneSelectLevelTargetIdsArr;
	public static int[] oneSelectLevelTargetNumsArr;
	/// <summary>
	/// Distinct vegetable types found on the level's map, in order of first appearance; refilled by
	/// GetTutorialPcArr.
	/// </summary>
	private static List<LevelMapType> VegetableList = new List<LevelMapType>();

	/// <summary>
	/// Ids 1 to 8 and 101/102 map to fixed icon names, 200–299 build a name such as UI_Treasure_203
	/// for 203, and any other id gives an empty string.
	/// </summary>
	public static string GetTargetIcoName(int arrIndex) {
		int oneTypeTemp = oneSelectLevelTargetIdsArr[arrIndex];
		string icoName = string.Empty;
		if(oneTypeTemp < 100) {
			if(oneTypeTemp == 1) {
				icoName = "sc_fanqie";
			}
			else if(oneTypeTemp == 2) {
				icoName = "sc_tuduo";
			}
			else if(oneTypeTemp == 3) {
				icoName = "sc_luobo";
			}
			else if(oneTypeTemp == 4) {
				icoName = "sc_yangcong";
			}
			else if(oneTypeTemp == 5) {
				icoName = "sc_mogu";
			}
			else if(oneTypeTemp == 6) {
				icoName = "sc_wanduo";
			}
			else if(oneTypeTemp == 7) {
				icoName = "sc_qiezi";
			}
			else if(oneTypeTemp == 8) {
				icoName = "sc_lajiao";
			}
		}
		else if(oneTypeTemp < 200) {
			if(oneTypeTemp == 102) {
				icoName = "UI_BTarget_ice";
			}
			else if(oneTypeTemp == 101) {
				icoName = "UI_BTarget_stone";
			}
		}
		else if(oneTypeTemp < 300) {
			icoName = "UI_Treasure_" + oneTypeTemp.ToString();
		}
		return icoName;
	}

	/// <summary>
	/// True for piece-type ids, which are all below 100.
	/// </summary>
	public static bool IsRoleTarget(int arrIndex) {
		int oneTypeTemp = oneSelectLevelTargetIdsArr[arrIndex];
		if(oneTypeTemp < 100) {
			return true;
		}
		return false;
	}

	public static int GetOneTargetNumsName(int arrIndex) {
		return oneSelectLevelTargetNumsArr[arrIndex];
	}

	/// <summary>
	/// 获取到一个等级的全部目标信息
	/// </summary>
	/// <param name="currLvNo">Curr lv no.</param>
	public static void GetLevelTargets(int currLvNo){
		LevelTarget seltLevelMapTarget = LevelMapTarget.CreateLevelTarget(currLvNo);
		// A level without vegetable targets skips the random pick and keeps only its obstacle and
		// box-piece targets.
		int countTemp = (seltLevelMapTarget.VTArr == null ? 0 : seltLevelMapTarget.VTArr.Length);
		
		oneSelectLevelTargetNums = 0;
		if(countTemp == 0) {
			SeltLevelTargetToPlay = new LevelTargetToPlay {
				BTArr = seltLevelMapTarget.BTArr,
				BPTArr = seltLevelMapTarget.BPTArr
			};
		}
		else {
			SetTargetsWithPcTarget(seltLevelMapTarget, countTemp);
		}
		if(SeltLevelTargetToPlay.VTArr != null && SeltLevelTargetToPlay.VTArr.Length > 0) {
			oneSelectLevelTargetNums += SeltLevelTargetToPlay.VTArr.Length;
		}
		if(SeltLevelTargetToPlay.BTArr != null && SeltLevelTargetToPlay.BTArr.Length > 0) {
			oneSelectLevelTargetNums += SeltLevelTargetToPlay.BTArr.Length;
		}
		if(SeltLevelTargetToPlay.BPTArr != null && SeltLevelTargetToPlay.BPTArr.Length > 0) {
			oneSelectLevelTargetNums += SeltLevelTargetToPlay.BPTArr.Length;
		}
		// Both arrays are sized to the total of all three target kinds.
		oneSelectLevelTargetIdsArr = new int[oneSelectLevelTargetNums];
		oneSelectLevelTargetNumsArr = new int[oneSelectLevelTargetNums];
		SetOneSelectLevelTargetIdsAndNumsArr();
	}

	/// <summary>
	/// 第二关，增加了 挖矿的target
	/// </summary>
	/// <param name="currLvNo">Curr lv no.</param>
	public static void UpdateLevelTargets(int currLvNo){
		LevelTarget seltLevelMapTarget = LevelMapTarget.CreateLevelTarget(currLvNo);
		int countTemp = (seltLevelMapTarget.VTArr == null ? 0 : seltLevelMapTarget.VTArr.Length);

		// Refills the existing arrays without resizing them, so the new targets must fit the sizes
		// set by GetLevelTargets.
		if(countTemp > 0) {
			SetTargetsWithPcTarget(seltLevelMapTarget, countTemp);
			SetOneSelectLevelTargetIdsAndNumsArr();
		}
	}

	//这个用来显示第1关时的target
	private static void GetTutorialPcArr() {
		// Uses the map of GameDate.bigLevelIndex and scans 8 rows by 7 columns; values 1–99 are
		// vegetable types.
		int[,] demoMapArr = LevelMapData.CreateSpriteLevelMap(GameDate.bigLevelIndex);
		VegetableList.Clear();
		for(int i = 0; i < 8; i++) {
			for(int j = 0; j < 7; j++) {
				if(demoMapArr[i, j] > 0 && demoMapArr[i, j] < 100 && !VegetableList.Contains((LevelMapType) demoMapArr[i, j])) {
					VegetableList.Add((LevelMapType) demoMapArr[i, j]);
				}
			}
		}
	}

	/// <summary>
	/// Picks distinct piece types at random for the vegetable targets, keeping each target's
	/// deletNum from the level data.
	/// </summary>
	private static void SetTargetsWithPcTarget(LevelTarget seltLevelMapTarget, int pcTNums) {
		int tgtPlyerUsePcType = GameDate.GetUsePcTypeInGame();
		GetTutorialPcArr();
		
		int index_2 = 0;
		int[] pcTargetArr = new int[pcTNums];
		for(int i = 0; i < pcTNums; i++) {
			pcTargetArr[i] = 0;
		}
		List<int> possibleIntArr = new List<int>();
		possibleIntArr.Clear();
		for(int i = 0; i < GameDate.PcNums; i++) {
			int num = i + 1;
			// With vegetables on the map, candidates come from its first types: the player's own
			// piece type is excluded if there are more types than targets, all are used if there
			// are exactly as many, and none are added if there are fewer. Without map vegetables,
			// candidates are 1 to PcNums minus the player's type.
			if(VegetableList.Count > 0) {
				if(i < VegetableList.Count) {
					int oneVegeTypeTemp = GameDate.GetOnePcType(VegetableList[i]);
					if((VegetableList.Count > pcTNums && oneVegeTypeTemp != tgtPlyerUsePcType) || VegetableList.Count == pcTNums) {
						possibleIntArr.Add(oneVegeTypeTemp);
					}
				}
				else {
					break;
				}
			}
			else {
				if(num != tgtPlyerUsePcType) {
					possibleIntArr.Add(num);
				}
			}
		}
		// Draws without replacement, and any picks left when candidates run out stay 0; e.g.
		// candidates [2, 3, 5] and 2 targets give two different types from that set.
		do {
			int randoIndex = Random.Range(0, possibleIntArr.Count);
			if(possibleIntArr.Count == 0) {
				break;
			}
			pcTargetArr[index_2] = possibleIntArr[randoIndex];
			index_2++;
			possibleIntArr.RemoveAt(randoIndex);
		} while(index_2 < pcTNums);
		
		VTargetToPlay[] pcTargetToPlayArr = new VTargetToPlay[pcTNums];
		for(int i = 0; i < pcTNums; i++) {
			LevelMapType typeEname = GameDate.GetOnePcEnumType(pcTargetArr[i]);
			// Index i pairs the random type with the level's i-th required count.
			int deleteNumTemp = seltLevelMapTarget.VTArr[i].deletNum;
			pcTargetToPlayArr[i] = new VTargetToPlay {
				type = typeEname,
				deletNum = deleteNumTemp
			};
		}
		
		SeltLevelTargetToPlay = new LevelTargetToPlay {
			VTArr = pcTargetToPlayArr,
			BTArr = seltLevelMapTarget.BTArr,
			BPTArr = seltLevelMapTarget.BPTArr
		};
	}

	private static int GetOneZhangAiWuType(LevelMapType zhangAiWuEnumType) {
		// Ice maps to 102; every other type, Stone included, maps to 101.
		int targetType = 101;
		if(zhangAiWuEnumType == LevelMapType.Ice) {
			targetType = 102;
		}
		else if(zhangAiWuEnumType == LevelMapType.Stone) {
			targetType = 101;
		}
		return targetType;
	}
	
	private static int GetOneBangZangType(int typeId_BoxPieceTarget) {
		// Example: typeId 3 gives 203.
		int targetType = 200 + typeId_BoxPieceTarget;
		return targetType;
	}
	
	/// <summary>
	/// Writes ids and counts in the order vegetable, obstacle, box piece; the arrays must already
	/// hold at least that many entries.
	/// </summary>
	private static void SetOneSelectLevelTargetIdsAndNumsArr() {
		int tempIndex = 0;
		if(SeltLevelTargetToPlay.VTArr != null && SeltLevelTargetToPlay.VTArr.Length > 0) {
			int len = SeltLevelTargetToPlay.VTArr.Length;
			for(int i = 0; i < len; i++) {
				oneSelectLevelTargetIdsArr[tempIndex] = GameDate.GetOnePcType(SeltLevelTargetToPlay.VTArr[i].type);
				oneSelectLevelTargetNumsArr[tempIndex] = SeltLevelTargetToPlay.VTArr[i].deletNum;
				tempIndex++;
			}
		}
		if(SeltLevelTargetToPlay.BTArr != null && SeltLevelTargetToPlay.BTArr.Length > 0) {
			int len = SeltLevelTargetToPlay.BTArr.Length;
			for(int i = 0; i < len; i++) {
				oneSelectLevelTargetIdsArr[tempIndex] = GetOneZhangAiWuType(SeltLevelTargetToPlay.BTArr[i].type);
				oneSelectLevelTargetNumsArr[tempIndex] = SeltLevelTargetToPlay.BTArr[i].deletNum;
				tempIndex++;
			}
		}
		if(SeltLevelTargetToPlay.BPTArr != null && SeltLevelTargetToPlay.BPTArr.Length > 0) {
			int len = SeltLevelTargetToPlay.BPTArr.Length;
			for(int i = 0; i < len; i++) {
				oneSelectLevelTargetIdsArr[tempIndex] = GetOneBangZangType(SeltLevelTargetToPlay.BPTArr[i].typeId);
				oneSelectLevelTargetNumsArr[tempIndex] = 1; // set it to 1 by defult
				tempIndex++;
			}
		}
	}
}
