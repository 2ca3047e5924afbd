/*
 * Runs the buy-power dialog, which offers three gem packs that each add a fixed amount of power
 * and an in-app purchase that fills power and sets a permanent flag in GameDate. Pressing a pack
 * checks the gem total and then shows either a not-enough-gems tip or a confirm dialog; confirming
 * spends the gems and adds the power. InitAddPowerMenu must run before use, since it resets the
 * menu and subscribes once to iapControl's purchase events. Closing, going to the shop, gem-total
 * refreshes and closing sounds are handed to listeners through the public events, which are raised
 * without null checks.
 */
using UnityEngine;


public class addPowerMenu : MonoBehaviour {
		
	public GameObject addPowerMenuObj;	
	public GameObject lessMoneyTipMenuObj;
	public GameObject isSureBuyMenuObj;	
	public GameObject powerNumObj_isSureMenu;
	public GameObject greyBgObj_whenAskIap;
	
	public GameObject[] buyBtnObjArr;
	
	public GameObject iapControlObj;
	
	public delegate void closeAddPowerMenuBtnHandleEvent();
	public event closeAddPowerMenuBtnHandleEvent closAddPowerMenuBtnEvent;
	
	public delegate void closeAddPowerMenuBtnToShopHandleEvent();
	public event closeAddPowerMenuBtnToShopHandleEvent closAddPowerMenuBtnToShopEvent;
	
	public delegate void updateTotalGemHandleEvent();
	public event updateTotalGemHandleEvent updateTotalGemEvent;
	
	public delegate void closeChildMenuPlaySoundHandleEvent();
	public event closeChildMenuPlaySoundHandleEvent closeChildMenuPlaySoundEvent;
			
	
	
	/// <summary>
	/// Parallel to priceArr: entry i buys addPowerNumArr[i] power for priceArr[i] gems, so the
	/// middle pack gives 3 power for 28 gems.
	/// </summary>
	private int[] addPowerNumArr = {1, 3, 5};
	private int[] priceArr = {10, 28, 45};
	
	private int currPower;
	/// <summary>
	/// Index of the pack chosen in BuyPower, read again by SureToBuyBtnPress after the player
	/// confirms.
	/// </summary>
	private int wantToBuyArrIndex;
	
	private float lastUpdateCurrPowerTime;
	private bool isAllowUpdateCurrPower;
	
	/// <summary>
	/// Guards the subscription in InitAddPowerMenu so that opening the menu again does not attach
	/// the handlers twice.
	/// </summary>
	private bool hasInitSelf;
	
	//for tutorial 
	private GameObject tutorialObj;
	
	private int showTutorialState;//0 not show; 1 is in showing; 2 had been showed.
	

	void Start () 
	{
		CheckIsAddPowerBtnsEnable();
	}
	
	
	void OnDestroy()
	{
		if (iapControlObj != null)
		{
			// Detaches from the purchase events so iapControl no longer calls into this destroyed
			// menu.
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent -= BuyIapForeverPowerSuccess;
			iapControlObj.GetComponent<iapControl>().iapFailEvent -= BuyIapForeverPowerFail;		
		}
	}
	
	void Update()
	{
		// Polled only while a tutorial started here is running; once tutorialPfb.isShowingTutorial
		// turns false, CheckIsShowTutorial moves the state to 2.
		if (showTutorialState == 1)
		{
			CheckIsShowTutorial();
		}
	}
	
	
	void CheckIsShowTutorial()
	{
		if (!tutorialPfb.isShowingTutorial)
		{
			// A tutorial is created only from state 0 and only if it has not been finished before;
			// if another tutorial is already showing, nothing happens and the state stays 0.
			if (showTutorialState == 0 && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu))
			{
				showTutorialState = 1;
				
				tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject; 
                tutorialObj.transform.parent = addPowerMenuObj.transform.parent;
                tutorialObj.transform.localPosition = new Vector3(addPowerMenuObj.transform.localPosition.x, 
                                                                    addPowerMenuObj.transform.localPosition.y, 
                                                                    addPowerMenuObj.transform.localPosition.z - 8.0f);
				
				Vector3 fingerPos = new Vector3(addPowerMenuObj.transform.position.x,
                                                addPowerMenuObj.transform.position.y, 
                                                    0.0f);
				
				Vector3 fingerRotation = Vector3.zero;
				
				// Takes the camera from the fourth button, so buyBtnObjArr needs at least four
				// entries.
				Camera tempCamera = buyBtnObjArr[3].GetComponent<tk2dButton>().viewCamera;
				
				// Gem changes made inside the tutorial are passed on through updateTotalGemEvent.
				tutorialObj.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateTotalGemLabelInBigSelectScene;
				
				tutorialObj.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.ShowTipForBuyIapPowerInBuyPowerMenu, 
																		tempCamera, 
																		fingerPos, 
																		fingerRotation);					
			}
			else
			{
				showTutorialState = 2;
			}
						
		}
	}
		
	
	
	public void InitAddPowerMenu()
	{
		wantToBuyArrIndex = 0;
		
		showTutorialState = 0;
		
		lastUpdateCurrPowerTime = Time.time;    
		
		if (!hasInitSelf)
		{
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent += BuyIapForeverPowerSuccess;
			iapControlObj.GetComponent<iapControl>().iapFailEvent += BuyIapForeverPowerFail;					
			hasInitSelf = true;
		}
		
		
		GreyBgForIapShowOrNot(false);
				
		CheckIsAddPowerBtnsEnable();
		
		addPowerMenuObj.SetActive(true);
		lessMoneyTipMenuObj.SetActive(false);
		isSureBuyMenuObj.SetActive(false);
		
		isAllowUpdateCurrPower = true;
		
		CheckIsShowTutorial();
	
	}
	
	
	/// <summary>
	/// Refreshes currPower and re-enables the three gem-pack buttons; the fourth, purchase button
	/// is not touched.
	/// </summary>
	private void CheckIsAddPowerBtnsEnable()
	{
		currPower = GameDate.GetCurrPower();
		
		for (int i = 0; i < addPowerNumArr.Length; ++i)
		{
			buyBtnObjArr[i].GetComponent<tk2dButton>().enabled = true;
		}
	}
	
	
	private void BuyPowerBtn1Press()
	{			
		BuyPower(addPowerNumArr[0]);
	}
	
	
	private void BuyPowerBtn2Press()
	{		
		BuyPower(addPowerNumArr[1]);
	}
	
	
	private void BuyPowerBtn3Press()
	{		
		BuyPower(addPowerNumArr[2]);
	}
	
	//for iap
	private void BuyPowerBtn4Press()
	{		
		GreyBgForIapShowOrNot(true);
		iapControlObj.GetComponent<iapControl>().BuyIap(iapControl.IapProductNo.AddPower);
	}
	
	
	
	private void BuyPower(int addPowerNum)
	{
		// The gem total is cast to int before it is compared with the pack price.
		int haveGemNum = (int)GameDate.GetTotalGemNum();
		
		for (int i = 0; i < addPowerNumArr.Length; ++i)
		{
			// Packs are matched by amount, so the amounts must stay distinct; an amount that is
			// not in the array does nothing.
			if (addPowerNum == addPowerNumArr[i])
			{
				if (haveGemNum < priceArr[i])
				{
					lessMoneyTipMenuObj.SetActive(true);
				}
				else
				{							
					wantToBuyArrIndex = i;

					ShowIsSureBuyMenu(i);
				}
				
				break;
			}
		}
	}
		
	public void CloseAddMenuBtnPress()
	{
		addPowerMenuObj.SetActive(false);
		lessMoneyTipMenuObj.SetActive(false);
		isSureBuyMenuObj.SetActive(false);	
		
		closAddPowerMenuBtnEvent();
	}

	///=====for is sure buy menu
	private void ShowIsSureBuyMenu(int arrIndex)
	{
		InitIsSureBuyMenu(arrIndex);			
	}
	
	private void InitIsSureBuyMenu(int arrIndex)
	{
		isSureBuyMenuObj.SetActive(true);
		
		// Length minus one means the last character of the current sprite name is replaced by the
		// pack amount, e.g. a name ending in 1 becomes one ending in 5 for the five-power pack;
		// this only holds for single-digit amounts.
		int powerNumSpriteNameLen = powerNumObj_isSureMenu.GetComponent<tk2dSprite>().CurrentSprite.name.Length - 1;
		
		string currSpriteName = powerNumObj_isSureMenu.GetComponent<tk2dSprite>().CurrentSprite.name.Substring(0, powerNumSpriteNameLen)
								+ addPowerNumArr[arrIndex].ToString();
								
		powerNumObj_isSureMenu.GetComponent<tk2dSprite>().spriteId = powerNumObj_isSureMenu.GetComponent<tk2dSprite>()
																	.GetSpriteIdByName(currSpriteName);						
	}
	
	
	
	
	private void SureToBuyBtnPress()
	{							
		// The gem check happened in BuyPower before the confirm dialog opened, so this step only
		// deducts.
		int currHaveGemNum = (int)GameDate.GetTotalGemNum() - priceArr[wantToBuyArrIndex];
		currPower = GameDate.GetCurrPower() + addPowerNumArr[wantToBuyArrIndex];
		
		GameDate.SetTotalGemNum (currHaveGemNum);
		GameDate.SetCurrPower (currPower);
		
		// Only an exact hit on the maximum resets the countdown to a full interval and updates the
		// stored recover time.
		if (currPower == GameDate.MaxPower)
		{
			GameDate.SetTimeForRecoverPower(GameDate.eachPowerRecoverTime);
			GameDate.SetStoreWholeTimeForLastRecoverPowerInBigLv();
		}	
		
		//for buriedPoint
		if (addPowerNumArr[wantToBuyArrIndex] == 1)
		{
			BuriedPoint.CollectGemItemPoint(18);
		}
		else if (addPowerNumArr[wantToBuyArrIndex] == 3)
		{
			BuriedPoint.CollectGemItemPoint(19);
		}
		else if (addPowerNumArr[wantToBuyArrIndex] == 5)
		{
			BuriedPoint.CollectGemItemPoint(20);
		}
		
		CheckIsAddPowerBtnsEnable();
		
		isSureBuyMenuObj.SetActive(false);
		
		updateTotalGemEvent();
	}
	
	
	//for iap 	
	private void BuyIapForeverPowerSuccess()
	{
		// iapControl serves several products, so the reward is applied only for this product and
		// only while it is still pending; clearing the flag keeps a repeated event from applying
		// it twice.
		if (iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.AddPower ||
			!iapControl.isWaittingAddIapReward)
		{
			return;
		}
		
		iapControl.isWaittingAddIapReward = false;
		
		GreyBgForIapShowOrNot(false);      
		
		GameDate.SetHasBuyIapForeverPowerSign();
		
		currPower = GameDate.MaxPower;
		GameDate.SetCurrPower (currPower);
		GameDate.SetTimeForRecoverPower(GameDate.eachPowerRecoverTime);
		GameDate.SetStoreWholeTimeForLastRecoverPowerInBigLv();
	   
		
		CheckIsAddPowerBtnsEnable();
		
		isSureBuyMenuObj.SetActive(false);
		
		updateTotalGemEvent();
	}
		
	private void UpdateTotalGemLabelInBigSelectScene()
	{
		updateTotalGemEvent();
	}
	 
	private void BuyIapForeverPowerFail()
	{		
		// Failures for other products are ignored; for this product the grey cover shown in
		// BuyPowerBtn4Press is removed.
		if (iapControl.theIapProductNoInIapControl != iapControl.IapProductNo.AddPower)
		{
			return;
		}
		
		GreyBgForIapShowOrNot(false);        
	}
	
	private void GreyBgForIapShowOrNot(bool isShow)
	{
		greyBgObj_whenAskIap.SetActive(isShow);
	}
	
	
	private void CancelBuyBtnPress()
	{
		isSureBuyMenuObj.SetActive(false);
		
		closeChildMenuPlaySoundEvent();
	}
	
	
	private void OkBtnPressInLessMenu()
	{
		lessMoneyTipMenuObj.SetActive(false);
		addPowerMenuObj.SetActive(false);
		
		// Resets the level show state before asking listeners to open the shop.
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		
		closAddPowerMenuBtnToShopEvent();
	}
	
	
	private void CancelBtnPressInLessMenu()
	{
		lessMoneyTipMenuObj.SetActive(false);
		
		closeChildMenuPlaySoundEvent();
	}
	
			
}
