using UnityEngine;

/// <summary>
/// Counts, for the level being played, what the achievements are measured on. WinBoard hands the
/// counts to GameDate when the level is won.
/// </summary>
public class AchievementManage : MonoBehaviour
{
	public int killFanqieNum;

	public int killTudouNum;

	public int killLouboNum;

	public int killYangcongNum;

	public int useBombNum;

	public int useRadarNum;

	// Lines played in this level.
	public int stepNum;

	private static AchievementManage inst;

	public static AchievementManage Instance
	{
		get { return inst; }
	}

	private AchievementManage()
	{
		inst = this;
	}

	/// <summary>
	/// One vegetable cleared. Only the kinds that have achievements are counted.
	/// </summary>
	public void KillVESprite(LevelMapType type)
	{
		switch (type)
		{
		case LevelMapType.Fanqie:
			killFanqieNum++;
			break;
		case LevelMapType.Tudou:
			killTudouNum++;
			break;
		case LevelMapType.Luobo:
			killLouboNum++;
			break;
		case LevelMapType.Yangcong:
			killYangcongNum++;
			break;
		}
	}

	public void UseRadar()
	{
		useRadarNum++;
	}
}
