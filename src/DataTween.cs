using UnityEngine;
using DG.Tweening;

/// <summary>
/// Timings of the board's tweens and repeating effects, in seconds.
/// </summary>
public static class DataTween
{
	/// <summary>Interval between idle shakes of the hint tiles.</summary>
	public static float VSprite_call_idle_shake_time = 5f;
	public static float VSprite_idle_shake_time = 1f;
	public static Vector3 VSprite_idle_shake_area = new Vector3(5f, 5f, 0f);
	
	/// <summary>Delay between removing one tile of a released line and the next.</summary>
	public static float time_oneRemoveByLined = 0.05f;
	
	/// <summary>End-of-level bonus: wait before the first leftover move flies to the board.</summary>
	public static float bonusTimeOffset = 0.5f;
	/// <summary>End-of-level bonus: one leftover move flies every this many seconds.</summary>
	public static float scoreToSkill_rate = 0.2f;
	public static float scoreToSkill_moveTime = 0.5f;
	public static Ease scoreToSkill_moveEase = Ease.InQuad;
}
