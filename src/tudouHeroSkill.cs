using UnityEngine;

/// <summary>
/// On the potato hero's effect. EffectManage marks it playing only while the potato falls down its
/// column, and it clears each cell it passes on the way.
/// </summary>
public class tudouHeroSkill : MonoBehaviour
{
	public bool isPlaying;

	private int lastCell = -1;

	/// <summary>
	/// Runs after the frame's tweens, so the cell is the one the potato is over now.
	/// </summary>
	void LateUpdate()
	{
		if (isPlaying)
		{
			VSkillBase.SweepCell(transform.position, ref lastCell);
		}
		else
		{
			lastCell = -1;
		}
	}
}
