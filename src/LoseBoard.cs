using UnityEngine;

/// <summary>
/// Board shown when a level runs out of moves or time (FailureManage loads it). On a move level the
/// player may buy five more moves and play on; the first time, under tutorial 80, they are free.
/// Giving up shows a hero recommendation while a recommended hero is locked, then goes back to the
/// map, where RePlay opens the same level again.
/// </summary>
public class LoseBoard : MonoBehaviour
{
	public GameObject stepAddButton;

	// Shown when the player has too few gems for more moves.
	public GameObject lessGemTip;

	public delegate void TeachDelegate();

	public event TeachDelegate Teach80Event;

	private const int reliveStepNum = 5;

	private const int relivePrice = 30;

	private bool isFreeRelive;

	private static LoseBoard inst;

	public static LoseBoard Instance
	{
		get { return inst; }
	}

	private LoseBoard()
	{
		inst = this;
	}

	private void Start()
	{
		// In front of the board and the HUD, like the pause board.
		transform.position = new Vector3(transform.position.x, transform.position.y, -50f);
		SoundManage.Instance.PlaySound("U_failS1");
		lessGemTip.SetActive(false);
		// More moves only help a move level.
		if (LevelMapEnd.CreateEndByLevel(GridsManage.Instance.levelIndex).type == LevelEndType.Steps)
		{
			stepAddButton.SetActive(true);
			isFreeRelive = TeachManage.Instance.PlayTeach80();
		}
		else
		{
			stepAddButton.SetActive(false);
		}
	}

	private void StepAddButtonPress()
	{
		SoundManage.Instance.PlaySound("U_clickS1");
		if (isFreeRelive)
		{
			isFreeRelive = false;
			if (Teach80Event != null)
			{
				Teach80Event();
				Teach80Event = null;
			}
			Relive();
		}
		else if (GameDate.GetTotalGemNum() >= relivePrice)
		{
			GameDate.SetTotalGemNum(GameDate.GetTotalGemNum() - relivePrice);
			Relive();
		}
		else
		{
			lessGemTip.SetActive(true);
		}
	}

	/// <summary>
	/// Undoes FailureManage.GameOver: the moves are added as a revive and the board, touches,
	/// tools and the night torch hint come back.
	/// </summary>
	private void Relive()
	{
		FailureManage.Instance.AddStep(reliveStepNum, true);
		SpriteManage.Instance.StartTouch();
		SpriteManage.Instance.UnLock();
		ToolsManage.Instance.EnableToolsButton();
		NightManage.Instance.StartFireTip();
		Destroy(gameObject);
	}

	private void CloseButtonPress()
	{
		SoundManage.Instance.PlaySound("U_clickS1");
		CreateRecommend();
	}

	/// <summary>
	/// Shows the hero recommendation while a recommended hero is still locked; otherwise the level
	/// ends at once. The recommendation, or the no-gems board reached from it, comes back through
	/// RecommendBoardOver or here.
	/// </summary>
	public void CreateRecommend()
	{
		if (GameDate.CheckHasRecommedPcLock())
		{
			gameObject.SetActive(false);
			GameObject recommendBoardObj = Instantiate(Resources.Load("RecommendBoard")) as GameObject;
			recommendBoardObj.GetComponent<RecommendBoard>().SetRecVtb(GameDate.GetOneRecommendPcType());
		}
		else
		{
			RecommendBoardOver();
		}
	}

	/// <summary>
	/// Leaves the level for the map; RePlay then presses this level's button there.
	/// </summary>
	public void RecommendBoardOver()
	{
		new GameObject("RePlay").AddComponent<RePlay>();
		GameDate.PlayOver();
		GameDate.nowLevel = "main";
		Application.LoadLevelAsync("loading");
	}
}
