// Stand-in for 2D Toolkit's tk2dSpriteAnimator. With no art, a clip plays for a fixed time.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	/// <summary>How long a clip plays, with no art to give its length.</summary>
	public const float ClipLength = 1f;

	private float timeLeft;

	public bool Playing
	{
		get { return timeLeft > 0; }
	}

	/// <summary>Plays the default clip from its start.</summary>
	public void Play()
	{
		timeLeft = ClipLength;
	}

	void Update()
	{
		if (timeLeft > 0) timeLeft -= Time.deltaTime;
	}
}
