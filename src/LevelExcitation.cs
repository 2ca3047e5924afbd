using UnityEngine;

/// <summary>
/// Praise shown after a move that clears many tiles at once. While the word shows the board stays
/// locked; when it goes, handler is raised (SpriteManage unlocks there).
/// </summary>
public class LevelExcitation : MonoBehaviour
{
	public GameObject goodWord;

	public GameObject greatWord;

	public GameObject excellentWord;

	public delegate void EventHandlers();

	public event EventHandlers handler;

	// Tiles cleared in one move needed for each word.
	private const int goodNum = 10;

	private const int greatNum = 15;

	private const int excellentNum = 20;

	private const float showTime = 1.5f;

	private static LevelExcitation inst;

	public static LevelExcitation Instance
	{
		get { return inst; }
	}

	private LevelExcitation()
	{
		inst = this;
	}

	private void Start()
	{
		HideWords();
	}

	/// <summary>
	/// num is the number of tiles the move cleared. Returns true when praise is shown, in which
	/// case handler follows when it ends.
	/// </summary>
	public bool Check(int num)
	{
		GameObject word;
		if (num >= excellentNum)
		{
			word = excellentWord;
		}
		else if (num >= greatNum)
		{
			word = greatWord;
		}
		else if (num >= goodNum)
		{
			word = goodWord;
		}
		else
		{
			return false;
		}
		HideWords();
		word.SetActive(true);
		Invoke("EndExcitation", showTime);
		return true;
	}

	private void EndExcitation()
	{
		HideWords();
		if (handler != null)
		{
			handler();
		}
	}

	private void HideWords()
	{
		goodWord.SetActive(false);
		greatWord.SetActive(false);
		excellentWord.SetActive(false);
	}
}
