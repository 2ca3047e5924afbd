using System.Text;
using UnityEngine;

/// <summary>
/// The level's pouch of extra rewards. It is filled when the level starts from the level's goals:
/// nutrients of each goal vegetable, one per ten to clear (at least one), and a tool piece for each
/// treasure box piece to find (radar for odd pieces, bomb for even). The win board pays it out.
/// Tapping the pouch opens and closes its list.
/// </summary>
public class JInnangManage : MonoBehaviour
{
	/// <summary>
	/// The eight nutrients share their numbers with VTYangFenType, so award can pass one on as the
	/// other.
	/// </summary>
	public enum JNObjectType
	{
		Fanqie = (int)VTYangFenType.FanqieYF,
		Tudou = (int)VTYangFenType.TudouYF,
		Loubo = (int)VTYangFenType.LuoboYF,
		Yangcong = (int)VTYangFenType.YangcongYF,
		Mogu = (int)VTYangFenType.MoguYF,
		Wandou = (int)VTYangFenType.WandouYF,
		Qiezi = (int)VTYangFenType.QieziYF,
		Lajiao = (int)VTYangFenType.LajiaoYF,
		Bomb = 100,
		Radar,
		Exchange,
		AddStep
	}

	public GameObject board;

	public TextMesh contentText;

	public delegate void TeachDelegate();

	// Raised the first time the pouch is opened, and the first time it is closed.
	public event TeachDelegate Teach50Event;

	public event TeachDelegate Teach51Event;

	private int fanqieYF;
	private int tudouYF;
	private int louboYF;
	private int yangcongYF;
	private int moguYF;
	private int wandouYF;
	private int qieziYF;
	private int lajiaoYF;
	private int bombPiece;
	private int radarPiece;

	private static JInnangManage inst;

	public static JInnangManage Instance
	{
		get { return inst; }
	}

	private JInnangManage()
	{
		inst = this;
	}

	private void Start()
	{
		LevelTargetToPlay target = GameTargetDate.SeltLevelTargetToPlay;
		if (target.VTArr != null)
		{
			for (int i = 0; i < target.VTArr.Length; i++)
			{
				AddYF(target.VTArr[i].type, Mathf.Max(1, target.VTArr[i].deletNum / 10));
			}
		}
		if (target.BPTArr != null)
		{
			for (int i = 0; i < target.BPTArr.Length; i++)
			{
				if (target.BPTArr[i].typeId % 2 == 1)
				{
					radarPiece++;
				}
				else
				{
					bombPiece++;
				}
			}
		}
		board.SetActive(false);
	}

	private void AddYF(LevelMapType type, int num)
	{
		switch (type)
		{
		case LevelMapType.Fanqie:
			fanqieYF += num;
			break;
		case LevelMapType.Tudou:
			tudouYF += num;
			break;
		case LevelMapType.Luobo:
			louboYF += num;
			break;
		case LevelMapType.Yangcong:
			yangcongYF += num;
			break;
		case LevelMapType.Mogu:
			moguYF += num;
			break;
		case LevelMapType.Wandou:
			wandouYF += num;
			break;
		case LevelMapType.Qiezi:
			qieziYF += num;
			break;
		case LevelMapType.Lajiao:
			lajiaoYF += num;
			break;
		}
	}

	private void JInnangButtonPress()
	{
		SoundManage.Instance.PlaySound("U_clickS1");
		if (!board.activeSelf)
		{
			contentText.text = GetContentText();
			board.SetActive(true);
			if (Teach50Event != null)
			{
				Teach50Event();
				Teach50Event = null;
			}
		}
		else
		{
			board.SetActive(false);
			if (Teach51Event != null)
			{
				Teach51Event();
				Teach51Event = null;
			}
		}
	}

	// One line per reward the pouch holds, named as the win board's award sprites are.
	private string GetContentText()
	{
		StringBuilder text = new StringBuilder();
		AddLine(text, "fanqie_yangfen", fanqieYF);
		AddLine(text, "tudou_yangfen", tudouYF);
		AddLine(text, "loubo_yangfen", louboYF);
		AddLine(text, "yangcong_yangfen", yangcongYF);
		AddLine(text, "mogu_yangfen", moguYF);
		AddLine(text, "wandou_yangfen", wandouYF);
		AddLine(text, "qiezi_yangfen", qieziYF);
		AddLine(text, "lajiao_yangfen", lajiaoYF);
		AddLine(text, "bomb_piece", bombPiece);
		AddLine(text, "rada_piece", radarPiece);
		return text.ToString();
	}

	private void AddLine(StringBuilder text, string name, int num)
	{
		if (num > 0)
		{
			text.Append(name).Append(" x").Append(num).Append("\n");
		}
	}

	public int GetFanqieYF()
	{
		return fanqieYF;
	}

	public int GetTudouYF()
	{
		return tudouYF;
	}

	public int GetLouboYF()
	{
		return louboYF;
	}

	public int GetYangcongYF()
	{
		return yangcongYF;
	}

	public int GetMoguYF()
	{
		return moguYF;
	}

	public int GetWandouYF()
	{
		return wandouYF;
	}

	public int GetQieziYF()
	{
		return qieziYF;
	}

	public int GetLajiaoYF()
	{
		return lajiaoYF;
	}

	public int GetBombPiece()
	{
		return bombPiece;
	}

	public int GetRadarPiece()
	{
		return radarPiece;
	}

	// The pouch holds no swap or move pieces: award has no store to credit them to.
	public int GetExchangePiece()
	{
		return 0;
	}

	public int GetAddStepPiece()
	{
		return 0;
	}
}
