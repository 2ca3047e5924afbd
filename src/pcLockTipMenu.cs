/*
 * Shows one of three lock-tip popups for a tapped pc type: a tutorial lock, an achievement lock
 * with a gem price, or a pc unlocked by in-app purchase or by gems. Each Show method stores the
 * tapped type in tapPcType and fills sprites, text and price digits from GameDate; the private
 * button handlers read tapPcType back, so a Show call must come before them. Gem purchases
 * subtract from GameDate's gem total and open a success menu that is instantiated on first use.
 * IAP purchases go through the object named "iapControl" and come back through its success and
 * fail events, which InitIapControlPart subscribes and OnDestroy removes. Results reach other code
 * only through the public events, which are invoked without null checks and so each need a
 * subscriber first.
 */
using UnityEngine;

using T.Cheat.Type;


public class pcLockTipMenu : MonoBehaviour
{
	public GameObject lockPcForUnCompleteAchiMenuObj;
	public GameObject pcNameSptForAchiObj;
	public GameObject pcIcoForAchiObj;
	public GameObject achiPcPriceObj;
	public GameObject tipObj;
	
	public GameObject lockPcForUnIapBuyMenuObj;
	public GameObject iapPcIcoObj;
	public GameObject iapPcPriceObj;
	public GameObject clientTelephoneLabelObjInLockPcForIapMenu;
	public GameObject pcNameSptObj;
	public GameObject pcGemPriceParentObj;
	public GameObject pcGemPriceObj;
	
	public GameObject lockPcForUnTutorialMenuObj;
	public GameObject pcNameSptForTutorialObj;
	public GameObject pcIcoForTutorialObj;
	public GameObject tipObjForTutorialObj;
	
	public Camera anchorCamera;
	
	public AudioClip buyS;
	
	//arg
	private int tapPcType;
	
	/// <summary>
	/// Product passed to iapControl.BuyIap and compared with iapControl's current product in both
	/// IAP handlers; only a MoGu tap assigns it, so other types keep whatever value was last set.
	/// </summary>
	private iapControl.IapProductNo theIapProductNo;
	
	//obj
	private GameObject iapBuySuccessMenuObj;
	/// <summary>
	/// Shared by the achievement and gem success paths, so one prefab instance and one
	/// cancel-handler subscription serve both.
	/// </summary>
	private GameObject gemBuySuccessMenuObj;
	
	private GameObject iapControlObj;
	
    public bool hasInitSelf=false;
    
    /// <summary>
    /// Assigned in Start, so Instance returns null until the first Start has run, and the last
    /// started component if several exist.
    /// </summary>
    private static pcLockTipMenu inst;
    
    public delegate void closePopupMenuHandleEvent();//func type can't be config in unity
    public event closePopupMenuHandleEvent closePopupMenuEvent;
    
    
    public delegate void CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent();//func type can't be config in unity
    public event CloseLessMoneyMenuOrBuyPcSuccessMenuDoneHandleEvent CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent;
    
    public delegate void ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent();//func type can't be config in unity
    public event ClosePcLockTipMenuToOpenBuySuccessMenuDoneHandleEvent ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent;
    
    public delegate void playWindowSoundHandleEvent();//func type can't be config in unity
    public event playWindowSoundHandleEvent playWindowSoundEvent;
    
    public delegate void UpdatePcStateAfterUnlockOnePcHandleEvent();//func type can't be config in unity
    public event UpdatePcStateAfterUnlockOnePcHandleEvent UpdatePcStateAfterUnlockOnePcEvent;
    
    public delegate void ShowLessMoneyMenuHandleEvent();//func type can't be config in unity
    public event ShowLessMoneyMenuHandleEvent ShowLessMoneyMenuEvent;
    
    
    public static pcLockTipMenu Instance{
        get{
            return inst;
        }
        
    }
    
    /// <summary>
    /// Removes the handlers added in InitIapControlPart so that iapControl, which can outlive this
    /// menu, stops calling into a destroyed component.
    /// </summary>
    private void OnDestroy(){
        if(GameObject.Find("iapControl") != null){
            iapControlObj=GameObject.Find("iapControl");
            iapControlObj.GetComponent<iapControl>().iapSuccessEvent-=BuyIapSuccess;
            iapControlObj.GetComponent<iapControl>().iapFailEvent-=BuyIapFail;
        }
    }
    
	/// <summary>
	/// All three panels start hidden; nothing shows until one of the Show methods is called.
	/// </summary>
	private void Start () {
		inst=this;
		
		lockPcForUnCompleteAchiMenuObj.SetActive(false);
		
		lockPcForUnIapBuyMenuObj.SetActive(false);
		
		lockPcForUnTutorialMenuObj.SetActive(false);
	}
	
	
	/// <summary>
	/// Clearing the cached success menus means the next success shows instantiate fresh prefabs. If
	/// no object named "iapControl" exists, iapControlObj stays null and no IAP callbacks arrive.
	/// </summary>
	public void InitIapControlPart(){
		iapBuySuccessMenuObj=null;
		gemBuySuccessMenuObj=null;
		
		//find and init iapControl part data
		iapControlObj=null;
		
		if(GameObject.Find("iapControl") != null){
			iapControlObj=GameObject.Find("iapControl");
			
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent+=BuyIapSuccess;
			iapControlObj.GetComponent<iapControl>().iapFailEvent+=BuyIapFail;
		}
		else{
			iapControlObj=null;
		}
		
	}
	
	
	//---for pc tutorial
	//--show pc lock for tutorial old tip
	public void ShowPcLockForTutorialUnCompleteTipMenu(int theTapPcType){
		// Kept for CloseBtnPressInLpfTutorialM and the other handlers, which act on the last shown
		// type.
		tapPcType=theTapPcType;
		
		lockPcForUnTutorialMenuObj.SetActive(true);
		
		string tempPcNameSptStr=GameDate.GetPcNameSptInShopAndReady(tapPcType);
		pcNameSptForTutorialObj.GetComponent<tk2dSprite>().spriteId=pcNameSptForTutorialObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempPcNameSptStr);
		
		string tempPcIco_PcSptInShopAndReadyStr=GameDate.GetPcSptInShopAndReady(tapPcType);
		pcIcoForTutorialObj.GetComponent<tk2dSprite>().spriteId=pcIcoForTutorialObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempPcIco_PcSptInShopAndReadyStr);
		
		string tempTipSptName="word_pt61";
		tipObjForTutorialObj.GetComponent<tk2dSprite>().spriteId=tipObjForTutorialObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempTipSptName);
	}
	
	
	//--btn press:close btn
	private void CloseBtnPressInLpfTutorialM(){
		closePopupMenuEvent.Invoke();
		
		lockPcForUnTutorialMenuObj.SetActive(false);
	}
	
	
	
	
	
	//---for achievement to get
	//--show pc lock for achievement tip menu
	public void ShowPcLockForAchiUnCompleteTipMenu(int theTapPcType){
		tapPcType=theTapPcType;
		
		lockPcForUnCompleteAchiMenuObj.SetActive(true);
		
		string tempPcNameSptStr=GameDate.GetPcNameSptInShopAndReady(tapPcType);
		pcNameSptForAchiObj.GetComponent<tk2dSprite>().spriteId=pcNameSptForAchiObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempPcNameSptStr);
		
		string tempPcIco_PcSptInShopAndReadyStr=GameDate.GetPcSptInShopAndReady(tapPcType);
		pcIcoForAchiObj.GetComponent<tk2dSprite>().spriteId=pcIcoForAchiObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempPcIco_PcSptInShopAndReadyStr);
		
		///achi pc number
		LevelMapType tempPcType = GameDate.GetOnePcEnumType(tapPcType);
		
		// The lock state supplies the achievement price, drawn as digits from the highest place
		// down.
		GameDate.PcLockStateAndGetWay tempPcLockStateAndUnlockWay=GameDate.GetPcLockStateAndGetWay(tempPcType);
		achiPcPriceObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(tempPcLockStateAndUnlockWay.thePriceForPc);
		
		///ico
		string tempTipSptName=null;
        // WanDou and any type that is neither WanDou nor TuDou get word_pt29; only TuDou gets
        // word_pt27.
        if (GameDate.IsPcWanDou(tapPcType))
        {
            tempTipSptName = "word_pt29";
        }
        else if (GameDate.IsPcTuDou(tapPcType))
        {
            tempTipSptName = "word_pt27";
        }
		else{
            tempTipSptName = "word_pt29";
		}
		
		
		tipObj.GetComponent<tk2dSprite>().spriteId=tipObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempTipSptName);
        
        
	}
	
	//--btn press:buy btn
	private void BuyNowBtnPressInLpfcM(){
		// The panel closes before any check, so for a get-way other than
		// LockByAchievementWithPrice the button just closes it with the buy sound and raises no
		// event.
		lockPcForUnCompleteAchiMenuObj.SetActive(false);
		
		//play click sound
		PlaySoundOfBuyS();
		
		LevelMapType tempPcType = GameDate.GetOnePcEnumType(tapPcType);
		
		GameDate.PcLockStateAndGetWay tempPcLockStateAndUnlockWay=GameDate.GetPcLockStateAndGetWay(tempPcType);
		
		if(tempPcLockStateAndUnlockWay.theGetWayForPc == PcGetWayType.LockByAchievementWithPrice){
			// The TInt gem total is converted to int so it can be compared and reduced with plain
			// arithmetic.
			int tempSrcNum =(int)GameDate.GetTotalGemNum();
			// Example: 120 gems and a price of 100 leave 20 saved and show the success menu; 80
			// gems show the less-money path and save nothing.
			if(tempSrcNum<tempPcLockStateAndUnlockWay.thePriceForPc){
				ShowLessMoneyMenu();
			}
			else{
				///show buy success menu
				tempSrcNum-=tempPcLockStateAndUnlockWay.thePriceForPc;
				GameDate.SetTotalGemNum((TInt)tempSrcNum);
				// The gem displays are refreshed before the success menu opens, so the deducted
				// total is already visible.
				mainMenu.Instance.UpdateAllShowGemObjs();
				
				ShowBuyAchievementPcSuccessMenu();
			}
		}
	}
	
	//--btn press:close btn
	private void CloseBtnPressInLpfcaM(){
		closePopupMenuEvent.Invoke();
		
		lockPcForUnCompleteAchiMenuObj.SetActive(false);
	}
	
	
	
	
	
	
	//---for pc iap unlock tip
	//--show pc lock for iap unlock tip
	public void ShowPcLockForIapTipMenu(int theTapPcType){
		tapPcType=theTapPcType;
		
		// The product number is set before the panel is shown so that OkBtnPressInLpfiM and the
		// IAP handlers all use the same product.
		if(GameDate.IsPcMoGu(tapPcType)){
			theIapProductNo=iapControl.IapProductNo.UnlockMoGu;
		}
		
		
		lockPcForUnIapBuyMenuObj.SetActive(true);
		
		////---ui binding
		//pc ico binding
		string tempPcIco_PcSptInShopAndReadyStr=GameDate.GetPcSptInShopAndReady(tapPcType);
		iapPcIcoObj.GetComponent<tk2dSprite>().spriteId=iapPcIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempPcIco_PcSptInShopAndReadyStr);
		
		//pc name binding
		if(GameDate.IsPcMoGu(tapPcType)){
			pcNameSptObj.GetComponent<TextMesh>().text=mulLanguageTextData.unlockPcMoGuLabelText_unlockPcMenu;
		}
		else if(GameDate.IsPcQieZi(tapPcType)){
			pcNameSptObj.GetComponent<TextMesh>().text=mulLanguageTextData.unlockPcQieZiLabelText_unlockPcMenu;
		}
		else if(GameDate.IsPcLaJiao(tapPcType)){
			pcNameSptObj.GetComponent<TextMesh>().text=mulLanguageTextData.unlockPcLaJiaoLabelText_unlockPcMenu;
		}
		
		//get withway by iap
		LevelMapType tempPcType=GameDate.GetOnePcEnumType(tapPcType);
		GameDate.PcLockStateAndGetWay tempPcLockStateAndGetWay=GameDate.GetPcLockStateAndGetWay(tempPcType);
		
		///iap condition
		if(tempPcLockStateAndGetWay.theGetWayForPc == PcGetWayType.LockByIap){
			///iap part show
			//telephone spt
			if(GameDate.IsAllowShowClientTelphoneSpt()){
				clientTelephoneLabelObjInLockPcForIapMenu.SetActive(true);
			}
			else{
				clientTelephoneLabelObjInLockPcForIapMenu.SetActive(false);
			}
			
			// Only one price display is shown: the IAP price sprite in this branch, the gem digits
			// in the branch below; other get-ways leave both as they were.
			iapPcPriceObj.SetActive(true);
			pcGemPriceParentObj.SetActive(false);
			
			//iap price
			string tempPcIapPriceSptName=GameDate.GetOnePcIapPriceSptName(tapPcType);
			
			iapPcPriceObj.GetComponent<tk2dSprite>().spriteId=iapPcPriceObj.GetComponent<tk2dSprite>().GetSpriteIdByName(tempPcIapPriceSptName);
		}
		else if(tempPcLockStateAndGetWay.theGetWayForPc == PcGetWayType.LockByGem){
			///gem part show
			clientTelephoneLabelObjInLockPcForIapMenu.SetActive(false);
			
			iapPcPriceObj.SetActive(false);
			
			pcGemPriceParentObj.SetActive(true);
			
			// The gem digits come from GetOnePcGemPrice, while OkBtnPressInLpfiM deducts
			// thePriceForPc from the lock state.
			int tempGemPrice=GameDate.GetOnePcGemPrice(theTapPcType);
            pcGemPriceObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(tempGemPrice);
		}
	}
	
	
	
	//btn annother
	//--play Button sounds 
	private void PlaySoundOfBuyS(){
		// Plays buyS through the AudioSource reached by the legacy audio property of this
		// GameObject.
		GameDate.PlaySound(this.audio,buyS);
	}
	
	
	//--click ok btn
	private void OkBtnPressInLpfiM(){
		// For LockByIap the menu waits for iapControl's events rather than unlocking here.
		// iapControlObj is set only by InitIapControlPart, so that call must have found the
		// object.
		lockPcForUnIapBuyMenuObj.SetActive(false);
		
		PlaySoundOfBuyS();
		
		
		//get withway by iap
		LevelMapType tempPcType=GameDate.GetOnePcEnumType(tapPcType);
		GameDate.PcLockStateAndGetWay tempPcLockStateAndGetWay=GameDate.GetPcLockStateAndGetWay(tempPcType);
		
		///iap condition
		if(tempPcLockStateAndGetWay.theGetWayForPc == PcGetWayType.LockByIap){
			///iap part action
			iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
		}
		else if(tempPcLockStateAndGetWay.theGetWayForPc == PcGetWayType.LockByGem){
			///gem part action
			
			int tempSrcNum =(int)GameDate.GetTotalGemNum();
			
			// Same gem check as the achievement path: with 50 gems and a price of 30, 20 are
			// saved; with 20 gems the less-money events fire instead.
			if(tempSrcNum<tempPcLockStateAndGetWay.thePriceForPc){
				//---remind player
				ShowLessMoneyMenu();
			}
			else{
				///show buy success menu
				tempSrcNum-=tempPcLockStateAndGetWay.thePriceForPc;
				GameDate.SetTotalGemNum((TInt)tempSrcNum);
				mainMenu.Instance.UpdateAllShowGemObjs();
				
				ShowBuyGemPcSuccessMenu();
			}
		}
	}
	
	//--click close btn
	private void CloseBtnPressInlpfiM(){
		closePopupMenuEvent.Invoke();
		
		lockPcForUnIapBuyMenuObj.SetActive(false);
	}
	
	
	
	//--iap event
	private void BuyIapSuccess(){
		//filt iap no
		if(iapControl.theIapProductNoInIapControl != theIapProductNo){
			// iapControl raises its events for every product, so a result for another product is
			// ignored. A match also needs isWaittingAddIapReward set before the success menu and
			// reward run.
			return;
		}
		else{
			//filt condition
			if(!iapControl.isWaittingAddIapReward){
				return;
			}
		}
		
		ShowBuyIapSuccessMenu();	
	}
	
	/// <summary>
	/// A failure for this menu's product only raises closePopupMenuEvent; no gems or unlock state
	/// change.
	/// </summary>
	private void BuyIapFail(){
		//filt iap no
		if(iapControl.theIapProductNoInIapControl != theIapProductNo){
			return;
		}
		
		closePopupMenuEvent.Invoke();
	}
	
	
	/// <summary>
	/// Listeners hear the window sound and close the lock menu before the success menu appears. The
	/// reward is added and the unlock event raised after the menu is initialised.
	/// </summary>
	private void ShowBuyIapSuccessMenu(){
		playWindowSoundEvent.Invoke();

		ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent.Invoke();

		// The prefab is loaded from Resources on first use and then reused. The cancel handler is
		// subscribed only at creation, so reuse adds no duplicate handlers.
		if(iapBuySuccessMenuObj == null){
			//load and init success menu
			iapBuySuccessMenuObj=Instantiate(Resources.Load("iapBuySuccessMenuPfb")) as GameObject;
			iapBuySuccessMenuObj.transform.parent=this.transform;
			// The menu is centred on this object and placed at local z -1.
			iapBuySuccessMenuObj.transform.localPosition=new Vector3(0.0f,0.0f,-1.0f);
			
			iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().theBtnViewCamera=anchorCamera;
			
			iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().playCancelSoundEvent+= ClosePcBuySuccessMenuDown;
		}

		iapBuySuccessMenuObj.SetActive(true);
		
		iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().InitIapSuccessMenu(theIapProductNo,null,null);
		 
		//add reward for the iap
		iapControl.AddRewardForOneIap(theIapProductNo);
		
		/////new pc type unlock
		UpdatePcStateAfterUnlockOnePcEvent.Invoke();


	}
	
	
	/// <summary>
	/// The pc is marked unlocked in GameDate before UpdatePcStateAfterUnlockOnePcEvent fires, so
	/// listeners read the new state.
	/// </summary>
	private void ShowBuyAchievementPcSuccessMenu(){
		playWindowSoundEvent.Invoke();

		ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent.Invoke();

		///pc type
		LevelMapType tempPcType = GameDate.GetOnePcEnumType(tapPcType);
		
		///pc spt
		string tempPcSpt=GameDate.GetPcSptInShopAndReady(tapPcType);
		
		
		if(gemBuySuccessMenuObj == null){
			//load and init success menu
			gemBuySuccessMenuObj=Instantiate(Resources.Load("propBuySuccessMenuPfb")) as GameObject;
			gemBuySuccessMenuObj.transform.parent=this.transform;
			gemBuySuccessMenuObj.transform.localPosition=new Vector3(0.0f,0.0f,-1.0f);
			gemBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().theBtnViewCamera=anchorCamera;
			
			gemBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().playCancelSoundEvent+= ClosePcBuySuccessMenuDown;
		}
		
		gemBuySuccessMenuObj.SetActive(true);
		
		// The success menu shows the pc sprite with a count of 1.
		gemBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().InitPropSuccessMenu(tempPcSpt,1);
		
		GameDate.SetIsOnePcUnlock(tempPcType);
		
		/////new pc type unlock
		UpdatePcStateAfterUnlockOnePcEvent.Invoke();
	}


	/// <summary>
	/// Runs when the success menu raises playCancelSoundEvent. It reports the close first, then
	/// raises closePopupMenuEvent.
	/// </summary>
	private void ClosePcBuySuccessMenuDown(){
		CloseLessMoneyMenuOrBuyPcSuccessMenuDoneEvent.Invoke();

		
		PlaySoundOfClosePopupMenu();
	}
	
	
	
	/// <summary>
	/// Same steps as ShowBuyAchievementPcSuccessMenu, reached from the gem branch of
	/// OkBtnPressInLpfiM after gems were deducted.
	/// </summary>
	private void ShowBuyGemPcSuccessMenu(){
		playWindowSoundEvent.Invoke();

		ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent.Invoke();

		///pc type
		LevelMapType tempPcType = GameDate.GetOnePcEnumType(tapPcType);
		
		///pc spt
		string tempPcSpt=GameDate.GetPcSptInShopAndReady(tapPcType);
		
		
		if(gemBuySuccessMenuObj == null){
			//load and init success menu
			gemBuySuccessMenuObj=Instantiate(Resources.Load("propBuySuccessMenuPfb")) as GameObject;
			gemBuySuccessMenuObj.transform.parent=this.transform;
			gemBuySuccessMenuObj.transform.localPosition=new Vector3(0.0f,0.0f,-1.0f);
			gemBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().theBtnViewCamera=anchorCamera;
			
			gemBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().playCancelSoundEvent+=ClosePcBuySuccessMenuDown;
		}
		
		gemBuySuccessMenuObj.SetActive(true);
		
		gemBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().InitPropSuccessMenu(tempPcSpt,1);
		
		GameDate.SetIsOnePcUnlock(tempPcType);
		
		/////new pc type unlock
		UpdatePcStateAfterUnlockOnePcEvent.Invoke();
	}
	
	
	//less money to buy
	private void ShowLessMoneyMenu(){
		// The lock menu is closed through the same event as the success paths;
		// ShowLessMoneyMenuEvent then lets a listener open the shortage popup.
		playWindowSoundEvent.Invoke();

		ClosePcLockTipMenuToOpenBuySuccessMenuDoneEvent.Invoke();

		ShowLessMoneyMenuEvent.Invoke();
	}
	
	
	
	//public event handle fun
	//close iap,stone and achievement popup window
	private void PlaySoundOfClosePopupMenu(){
		// Despite the name, plays no sound here; it only raises closePopupMenuEvent and leaves the
		// reaction to subscribers.
		closePopupMenuEvent.Invoke();
	}
}
