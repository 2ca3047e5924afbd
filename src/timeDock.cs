using UnityEngine;

/// <summary>
/// Seconds left on a time level. The count runs only between StartPlayTime and a pause; at zero
/// TimeOverEvent ends the level.
/// </summary>
public class timeDock : MonoBehaviour
{
	public TextMesh numText;

	public float TimeNum;

	public delegate void TimeOverDelegate();

	public event TimeOverDelegate TimeOverEvent;

	private bool isPlaying;

	public void StartPlayTime()
	{
		isPlaying = true;
	}

	public void PausePlayTime()
	{
		isPlaying = false;
	}

	public void ResumePlayTime()
	{
		isPlaying = true;
	}

	private void Update()
	{
		if (!isPlaying || TimeNum <= 0f)
		{
			return;
		}
		TimeNum -= Time.deltaTime;
		if (TimeNum <= 0f)
		{
			TimeNum = 0f;
			isPlaying = false;
			DisplayNum(0);
			if (TimeOverEvent != null)
			{
				TimeOverEvent();
			}
			return;
		}
		// Shows whole seconds, rounded up, so 0 appears only when time is over.
		DisplayNum((int)System.Math.Ceiling(TimeNum));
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
