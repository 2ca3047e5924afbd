/*
 * Shows debug readouts on a title line and eight TextMesh lines. HideText and DspText switch all
 * nine objects off or on together. Each DisplayDebugInf method fills the eight lines: the first
 * with per-item levels from GameDate, the second with the current level, its level type, the score
 * pair and the hero energy pair, and the last two with blank text.
 */
using UnityEngine;

public class UIDebugInf : MonoBehaviour {

	public TextMesh textTitle;
	public TextMesh text01;
	public TextMesh text02;
	public TextMesh text03;
	public TextMesh text04;
	public TextMesh text05;
	public TextMesh text06;
	public TextMesh text07;
	public TextMesh text08;

	bool onOff = false;

	/// <summary>
	/// Set in the constructor, so Instance returns the most recently constructed object, and null
	/// before any has been constructed.
	/// </summary>
	private static UIDebugInf inst;

	private UIDebugInf()
	{
		inst = this;
	}
	
	public static UIDebugInf Instance {
		get { return inst; }
	}


	void Start () {
	
	}


	void ButtonPress01()
	{

	}
	
	void ButtonPress02()
	{
	
	}
	
	void ButtonPress03()
	{
	
	}
	
	void ButtonPress04()
	{

	}


	void HideText()
	{
		textTitle.gameObject.SetActive(false);
		text01.gameObject.SetActive(false);
		text02.gameObject.SetActive(false);
		text03.gameObject.SetActive(false);
		text04.gameObject.SetActive(false);
		text05.gameObject.SetActive(false);
		text06.gameObject.SetActive(false);
		text07.gameObject.SetActive(false);
		text08.gameObject.SetActive(false);
		// CancelInvoke drops every pending Invoke on this component, which ends the 0.1 s refresh
		// loop that DisplayDebugInf02 keeps rescheduling.
		CancelInvoke();
	}

	void DspText()
	{
		textTitle.gameObject.SetActive(true);
		text01.gameObject.SetActive(true);
		text02.gameObject.SetActive(true);
		text03.gameObject.SetActive(true);
		text04.gameObject.SetActive(true);
		text05.gameObject.SetActive(true);
		text06.gameObject.SetActive(true);
		text07.gameObject.SetActive(true);
		text08.gameObject.SetActive(true);
	}

	void DisplayDebugInf01()
	{
		// Items 1 to 8 are queried by number, and each line shows its label followed by whatever
		// GetOnePcLv returns for that number.
		text01.text = "Fanqie level = " + GameDate.GetOnePcLv(1);
		text02.text = "Tudou level = " + GameDate.GetOnePcLv(2);
		text03.text = "Luobo level = " + GameDate.GetOnePcLv(3);
		text04.text = "Yangcong level = " + GameDate.GetOnePcLv(4);
		text05.text = "Mogu level = " + GameDate.GetOnePcLv(5);
		text06.text = "Wandou level = " + GameDate.GetOnePcLv(6);
		text07.text = "Qiezi level = " + GameDate.GetOnePcLv(7);
		text08.text = "Lajiao level = " + GameDate.GetOnePcLv(8);
	}

	void DisplayDebugInf02()
	{
		text01.text = "level = " + GridsManage.Instance.levelIndex;
		text02.text = "level type = " + LevelTypeMap.CreateLevelType(GridsManage.Instance.levelIndex);
		text03.text = "max score = " + ScoreManage.Instance.TotalScore;
		text04.text = "now score = " + ScoreManage.Instance.NowScore;
		text05.text = "max hero Energy = " + HeroManage.Instance.TotalHeroEnergy;
		text06.text = "now hero Energy = " + HeroManage.Instance.NowHeroEnergy;
		text07.text = "";
		text08.text = "";


		// Reschedules itself, so once called, these six values refresh every 0.1 s until HideText
		// cancels the loop.
		Invoke("DisplayDebugInf02", 0.1f);
	}

	void DisplayDebugInf03()
	{
		text01.text = "";
		text02.text = "";
		text03.text = "";
		text04.text = "";
		text05.text = "";
		text06.text = "";
		text07.text = "";
		text08.text = "";
	}
	
	void DisplayDebugInf04()
	{
		text01.text = "";
		text02.text = "";
		text03.text = "";
		text04.text = "";
		text05.text = "";
		text06.text = "";
		text07.text = "";
		text08.text = "";
	}

}
