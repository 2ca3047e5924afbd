using UnityEngine;

/// <summary>
/// End board of the activity level, made from the "ActiveEnd" resource when its time runs out
/// (FailureManage). It shows the run's score; Close goes back to the map, and Again starts the
/// next of the day's runs, or with none left opens PopDlgForTime, which sells another run for gems.
/// The board hides while that dialog is up and comes back through SetActive.
/// </summary>
public class ActiveEnd : MonoBehaviour
{
	public GameObject board;
	public TextMesh scoreText;

	private static ActiveEnd inst = null;

	private ActiveEnd()
	{
		inst = this;
	}

	public static ActiveEnd Instance
	{
		get
		{
			return inst;
		}
	}

	void Start()
	{
		board.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
		scoreText.text = ScoreManage.Instance.NowScore.ToString();
		// The run's tokens, one per 10 points, go to the exchange's total; its best run unlocks the exchange's second kind.
		int coins = ScoreManage.Instance.NowScore / 10;
		GameDate.SetTotalFakeCoins01(GameDate.GetFakeCoin01ForAddUp() + coins);
		if(coins > GameDate.GetFakeCoin01ForOnce()){
			GameDate.SetFakeCoin01ForOnce(coins);
		}
	}

	/// <summary>
	/// Leaves the level the way PauseBoard's quit does.
	/// </summary>
	void CloseButtonPress()
	{
		GameDate.PlayOver();
		GameDate.nowLevel = "main";
		Application.LoadLevelAsync("loading");
	}

	void AgainButtonPress()
	{
		if(GameDate.GetActive01Times() > 0){
			GameDate.nowLevel = "mainMenu";
			Application.LoadLevelAsync("loading");
			return;
		}
		board.SetActive(false);
		Instantiate(Resources.Load("PopDlgForTime"));
	}

	public void SetActive()
	{
		board.SetActive(true);
	}
}
