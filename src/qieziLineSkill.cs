using UnityEngine;

/// <summary>
/// On the eggplant line skill's streak. EffectManage marks it playing while the streak runs along one
/// path, and it clears each cell it passes on the way.
/// </summary>
public class qieziLineSkill : MonoBehaviour
{
	public bool isPlaying;

	private int lastCell = -1;

	/// <summary>
	/// Runs after the frame's tweens, so the cell is the one the streak is over now.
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
