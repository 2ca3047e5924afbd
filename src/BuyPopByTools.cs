using UnityEngine;

/// <summary>
/// In-level pop-up that sells one tool for gems, opened by a tool pressed with none left. The price
/// is the shop's unit price for that prop. Buying takes the gems and hands the tool over through
/// the caller's callback; with too few gems nothing is taken or given, and the gem offer opens
/// instead. The board waits while the pop-up is up.
/// </summary>
public class BuyPopByTools : MonoBehaviour
{
	/// <summary>
	/// The shop's prop order, so (int)type indexes GameDate.propPricesArr_new.
	/// </summary>
	public enum BuyType
	{
		Bomb = 0,
		Radar,
		AddStep,
		Exchange
	}

	public delegate void BuySuccessDelegate(GameObject obj);

	public GameObject board;
	public TextMesh priceText;

	private BuySuccessDelegate buySuccess;
	private int price;
	private GameObject buySpecialBagMenuObj;

	private static BuyPopByTools inst = null;

	private BuyPopByTools()
	{
		inst = this;
	}

	public static BuyPopByTools Instance
	{
		get
		{
			return inst;
		}
	}

	void Start()
	{
		board.SetActive(false);
	}

	public void DisplayBuyPop(BuySuccessDelegate callBack, BuyType type)
	{
		buySuccess = callBack;
		price = GameDate.propPricesArr_new[(int)type];
		priceText.text = price.ToString();
		board.SetActive(true);
		SpriteManage.Instance.PausePlay();
	}

	void BuyButtonPress()
	{
		int temp = (int)GameDate.GetTotalGemNum();
		if (temp < price)
		{
			DisplayBuyGems();
			return;
		}
		GameDate.SetTotalGemNum(temp - price);
		Close();
		buySuccess(gameObject);
	}

	void CloseButtonPress()
	{
		Close();
	}

	void Close()
	{
		board.SetActive(false);
		SpriteManage.Instance.ResumePlay();
	}

	/// <summary>
	/// Same gem offer as PopDlgForTime's; the pop-up shows again when it closes.
	/// </summary>
	void DisplayBuyGems()
	{
		if (buySpecialBagMenuObj == null)
		{
			buySpecialBagMenuObj = Instantiate(Resources.Load("buySpecialBagMenuPfb")) as GameObject;
			buySpecialBagMenuObj.transform.parent = this.transform;
			buySpecialBagMenuObj.transform.localPosition = new Vector3(board.transform.position.x, board.transform.position.y, -10);
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeMenuPlaySoundEvent += PlaySoundOfCloseMenu;
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().playWindowSoundEvent += PlaySoundOfPopupWindowMenu;
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().updateTotalGemEvent += UpdateTotalGemLabel;
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeBuySpecialBagMenuBtnPressEvent += CloseBuySpecialBagMenu;
		}
		buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(2, tk2dCamera.Instance.ScreenCamera, gameObject);
		board.SetActive(false);
	}

	void CloseBuySpecialBagMenu()
	{
		board.SetActive(true);
	}

	void PlaySoundOfCloseMenu()
	{
	}

	void PlaySoundOfPopupWindowMenu()
	{
	}

	void UpdateTotalGemLabel()
	{
	}
}
