using UnityEngine;

/// <summary>
/// Music of the play scene. It starts with the level when music is on in the settings; the pause
/// board turns it on and off.
/// </summary>
public class BGManage : MonoBehaviour
{
	public AudioClip bgMusic;

	private static BGManage inst;

	public static BGManage Instance
	{
		get { return inst; }
	}

	private BGManage()
	{
		inst = this;
	}

	private void Start()
	{
		if (GameDate.GetMusic())
		{
			StartBGMusic();
		}
	}

	public void StartBGMusic()
	{
		AudioSource source = GetComponent<AudioSource>();
		source.clip = bgMusic;
		source.loop = true;
		source.Play();
	}

	public void StopBGMusic()
	{
		GetComponent<AudioSource>().Stop();
	}
}
