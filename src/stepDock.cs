using UnityEngine;

/// <summary>
/// Moves left on a step level. Each line played takes one; at zero StepOverEvent ends the level.
/// </summary>
public class stepDock : MonoBehaviour
{
	public TextMesh numText;

	public int stepNum;

	// How many times the player has bought more moves after running out in this level.
	public int reliveNum;

	public delegate void StepOverDelegate();

	public event StepOverDelegate StepOverEvent;

	private static stepDock inst;

	public static stepDock Instance
	{
		get { return inst; }
	}

	private stepDock()
	{
		inst = this;
	}

	/// <summary>
	/// Adds moves; with isRelive the moves were bought after the level ran out and count as a
	/// revive.
	/// </summary>
	public void AddSteps(int num, bool isRelive)
	{
		stepNum += num;
		if (isRelive)
		{
			reliveNum++;
			SoundManage.Instance.PlaySound("V_plusS1");
		}
		DisplayNum(stepNum);
	}

	public void SubStep()
	{
		if (stepNum <= 0)
		{
			return;
		}
		stepNum--;
		AchievementManage.Instance.stepNum++;
		DisplayNum(stepNum);
		// A warning sounds when five moves are left.
		if (stepNum == 5)
		{
			SoundManage.Instance.PlaySound("U_fivesteps");
		}
		if (stepNum == 0 && StepOverEvent != null)
		{
			StepOverEvent();
		}
	}

	public void DisplayNum(int num)
	{
		numText.text = num.ToString();
	}

	public Vector3 GetCenterPos()
	{
		return transform.position;
	}
}
