using UnityEngine;

/// <summary>
/// Score rules of a level: points for cleared tiles, the bonus per leftover move of each hero, the
/// score that fills the bar, and the saved best score of each big level.
/// </summary>
public static class LevelMapScore
{
	/// <summary>
	/// Bonus per leftover move, by hero index 0 (Fanqie) to 7 (Lajiao); the same rates as
	/// ScoreManage.AddStepScore.
	/// </summary>
	private static int[] leftStepScoreArr = {1050, 1200, 1500, 1350, 2400, 1650, 2250, 1500};
	
	/// <summary>
	/// A full bar: 10000 on level 1, 500 more for each later level.
	/// </summary>
	public static int CreateLevelMaxScrore(int levelIndex){
		int level = levelIndex < 1 ? 1 : levelIndex;
		return 10000 + (level - 1) * 500;
	}
	
	public static int CreateLeftStepScore(int heroIndex){
		return leftStepScoreArr[heroIndex];
	}
	
	/// <summary>
	/// Points for one tile of a released line: 30 in a line of 3, 10 more for each longer step.
	/// A barrier cleared with the line counts double.
	/// </summary>
	public static int CreateScoreByLine(int lineLength, LevelMapType type){
		int score = 30 + (lineLength > 3 ? (lineLength - 3) * 10 : 0);
		return IsVegetable(type) ? score : score * 2;
	}
	
	/// <summary>
	/// Points for one tile cleared by a skill or a tool: 60, double for a barrier.
	/// </summary>
	public static int CreateScoreBySkill(LevelMapType type){
		return IsVegetable(type) ? 60 : 120;
	}
	
	public static int GetHightScore(){
		return PlayerPrefs.GetInt("hightScore_" + GameDate.bigLevelIndex + "_dx", 0);
	}
	
	public static void SetHightScore(int score){
		PlayerPrefs.SetInt("hightScore_" + GameDate.bigLevelIndex + "_dx", score);
	}
	
	private static bool IsVegetable(LevelMapType type){
		return (int)type > 0 && (int)type < 100;
	}
}
