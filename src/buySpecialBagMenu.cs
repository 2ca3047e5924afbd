/*
 * Shows a purchase popup for one of two special bags and sells it through iapControl.
 * InitSpecialBag sets the shared showing flag, picks the product number and bag sprite, and
 * subscribes to iapControl's events on the first call. It also hides the caller's menu in the
 * GameReady scene and gives every button the caller's camera. SureToBuyBtnPress starts the
 * purchase. iapControl's success event then reaches BuyIapSuccess, which grants the reward through
 * a reusable success child menu and refreshes the gem total. Closing notifies listeners at once
 * and deactivates the object 0.1 seconds later.
 */
using UnityEngine;

public class buySpecialBagMenu : MonoBehaviour {
	
	public GameObject specialBag1Spt_android;
	public GameObject specialBag1Spt_ios;
	
	public GameObject specialBag2Spt_android;
	public GameObject specialBag2Spt_ios;
	
	public GameObject greyBgObj;
	public GameObject clientTelLabelObj;
	public GameObject sureBuyBtnObj;
	public GameObject closeSpBag1BtnObj_android;
	public GameObject closeSpBag1BtnObj_ios;
	public GameObject closeSpBag2BtnObj_android;
	public GameObject closeSpBag2BtnObj_ios;
	
	
	
	public delegate void closeBuySpecialBagMenuBtnPressHandleEvent ();
	public event closeBuySpecialBagMenuBtnPressHandleEvent closeBuySpecialBagMenuBtnPressEvent;
	public delegate void closeMenuPlaySoundHandleEvent ();
	public event closeMenuPlaySoundHandleEvent closeMenuPlaySoundEvent;
	public delegate void playWindowSoundHandleEvent ();
	public event playWindowSoundHandleEvent playWindowSoundEvent;
	public delegate void updateTotalGemHandleEvent ();
	public event updateTotalGemHandleEvent updateTotalGemEvent;
	
	
	
	int specialBagIndex;
	/// <summary>
	/// Identifies the product both when buying and when matching iapControl's callbacks to this
	/// menu.
	/// </summary>
	iapControl.IapProductNo theIapProductNo;


	
	GameObject iapControlObj;
	GameObject iapBuySuccessMenuObj;
	
	GameObject showRandomYfMenuObj;
	
	
	Transform myTrans;	// 由于本menu的Obj是多实例化使用，GetComponent<iapControl>()的方式常调不到对象身上，用此变量进行判定
	
	bool hasInitSign;
	
	
	/// <summary>
	/// Shared by all instances. It is true from InitSpecialBag until CloseSelf clears it.
	/// </summary>
	public static bool isShowingBuySpecialBagMenu;		// 由于是静态参数，因此不需要每次实例化都赋值false
	
	
	
	public void InitSpecialBag (int theSpecialBagIndex, Camera btnViewCamera, GameObject currMenuObj = null) {
		isShowingBuySpecialBagMenu = true;	// 以iap menu Obj的方式设计后，此项需要在生成时，设置为true。
		this.transform.name = "buySpecialBagMenuPfb";
		showRandomYfMenuObj = currMenuObj;	// 这里传入的值一定是randomYfMenu的对象的引用。new code 2014 12 0 8, 如果在OK后，SetActive(false),
											// 则通过FindWithTag无法找到该对象，因为disableObj下的对象是不能访问的。
											// 而iapControl中addRwards会先把对象的sActive设为true，因此需要传过来的引用。
		this.gameObject.SetActive(true);
		specialBagIndex = theSpecialBagIndex;
		// Index 1 selects SpecialBag_chaoZhi, and any other index selects SpecialBag_haoHua. The same
		// product number is later used to match IAP callbacks and to grant the reward.
		theIapProductNo = specialBagIndex == 1 ? iapControl.IapProductNo.SpecialBag_chaoZhi : iapControl.IapProductNo.SpecialBag_haoHua;		// 以iapControl.iapProductsArr做index的对应
		InitSpecialBagPart();
		
		
		// The first call on an object caches the transform, clears the success menu reference,
		// sets the phone label and subscribes to iapControl. The guard keeps a reused menu from
		// subscribing BuyIapSuccess and BuyIapFail a second time.
		if (!hasInitSign) {
			myTrans = this.transform;
			iapBuySuccessMenuObj = null;
			
			CheckIsShowClientTelLabel();
			InitIapControlPart();
			hasInitSign = true;
		}
		
		
		
		// In the GameReady scene the caller's menu is hidden while this menu is shown.
		if (GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady && showRandomYfMenuObj != null) {
			showRandomYfMenuObj.SetActive(false);
		}
		
		myTrans = this.transform;
		
		// Every button receives the caller's camera on each call, not only on the first.
		greyBgObj.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		sureBuyBtnObj.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		closeSpBag1BtnObj_android.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		closeSpBag1BtnObj_ios.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		closeSpBag2BtnObj_android.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		closeSpBag2BtnObj_ios.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
	}
	
	
	
	// 由于1、2礼包面板不同，因此将其拆分为两个prefab，用对象数组和index进行数据统一。
	void InitSpecialBagPart () {
		// Only the android sprite of the chosen bag is activated. The iOS sprites stay hidden in
		// both branches.
		if (specialBagIndex == 1) {	// 蓝色礼包，Bag 1, (Bag 2 is orange bag).
			specialBag2Spt_android.SetActive(false);
			specialBag2Spt_ios.SetActive(false);
			
			specialBag1Spt_android.SetActive(true);
			specialBag1Spt_ios.SetActive(false);
		} else {
			specialBag1Spt_android.SetActive(false);
			specialBag1Spt_ios.SetActive(false);
			
			specialBag2Spt_android.SetActive(true);
			specialBag2Spt_ios.SetActive(false);
		}
	}
	
	
	void CheckIsShowClientTelLabel () {
		if (GameDate.IsAllowShowClientTelphoneSpt()) {
			clientTelLabelObj.SetActive(true);
		} else {
			clientTelLabelObj.SetActive(false);
		}
	}
	
	
	
	void InitIapControlPart () {
		// When no object named iapControl exists, iapControlObj stays null and no purchase events
		// are received.
		if (GameObject.Find("iapControl") != null) {	// 如果场景中存在iapControl，就表明该功能被生成
			iapControlObj = GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent += new iapControl.iapSuccessHandleEvent(BuyIapSuccess);
			iapControlObj.GetComponent<iapControl>().iapFailEvent += new iapControl.iapFailHandleEvent(BuyIapFail);
			
		} else {
			iapControlObj = null;
		}
	}
	
	
	
	void Destroy () {
		isShowingBuySpecialBagMenu = false;		// 由于是静态参数，因此不需要每次实例化都赋值false
	}
	
	
	
	void SureToBuyBtnPress () {
		// Only starts the purchase; the reward is granted later in ShowBuyIapSuccessMenu when
		// iapControl reports success. Requires InitIapControlPart to have found iapControlObj.
		iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
	}
	
	
	
	public void CloseBtnPress () {
		// Listeners are told about the close at once, and CloseSelf deactivates the object 0.1
		// seconds later.
		closeBuySpecialBagMenuBtnPressEvent();
		this.Invoke("CloseSelf", 0.1f);
	}
	
	
	void PlaySoundOfCloseChildMenu () {
		closeMenuPlaySoundEvent();
	}
	
	
	
	public void CloseSelf () {
		isShowingBuySpecialBagMenu = false;		// 由于是静态参数，因此不需要每次实例化都赋值false
		this.gameObject.SetActive(false);
	}
	
	
	
	void BuyIapSuccess() {
		if (myTrans == null) {
			return;
		}
		
		// iapControl notifies every subscriber. Only an active instance reacts, and only when its
		// product matches the one iapControl is processing and a reward is still pending.
		if (myTrans.gameObject.activeSelf && iapControl.theIapProductNoInIapControl == theIapProductNo && iapControl.isWaittingAddIapReward) {
			ShowBuyIapSuccessMenu();
		}
	}
	
	void BuyIapFail () {
		if (myTrans == null) {
			return;
		}
		
		if (myTrans.gameObject.activeSelf && iapControl.theIapProductNoInIapControl == theIapProductNo) {
		}
	}
	
	
	
	void ShowBuyIapSuccessMenu () {
		playWindowSoundEvent();
		
		// The reward is added before the success menu is shown and before updateTotalGemEvent is
		// raised, so gem listeners see the new total.
		iapControl.AddRewardForOneIap(theIapProductNo);
		
		
		// The success menu is loaded from Resources once per instance and placed one unit in front
		// of this menu. It is reused afterwards, and its cancel sound is routed through
		// closeMenuPlaySoundEvent.
		if (iapBuySuccessMenuObj == null) {
			iapBuySuccessMenuObj = Instantiate(Resources.Load("iapBuySuccessMenuPfb")) as GameObject;
			iapBuySuccessMenuObj.transform.parent = myTrans;
			iapBuySuccessMenuObj.transform.localPosition = new Vector3(0, 0, -1);
			iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().theBtnViewCamera = greyBgObj.GetComponent<tk2dButton>().viewCamera;		//【需要】
			iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().playCancelSoundEvent += new iapBuySuccessMenu.playCancelSoundHandleEvent(PlaySoundOfCloseChildMenu);
		}
		
		iapBuySuccessMenuObj.SetActive(true);
		
		// The success menu receives the caller's menu and this menu's object, which iapControl
		// needs when adding rewards.
		iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().InitIapSuccessMenu(theIapProductNo, showRandomYfMenuObj, myTrans.gameObject);
		
		
		updateTotalGemEvent();
		
		
		// The achievement check runs only when an achiCheckObj instance exists.
		if (achiCheckObj.Instance != null) {
			achiCheckObj.Instance.CheckAndShowCompleteAchiMenu (GameDate.AchievementIdName.BuyLeiDa100);
		}
	}
	
	
	
	/// <summary>
	/// Removes both handlers so iapControl no longer calls into a destroyed menu.
	/// </summary>
	void OnDestroy () {
		if (iapControlObj != null) {
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent -= new iapControl.iapSuccessHandleEvent(BuyIapSuccess);
			iapControlObj.GetComponent<iapControl>().iapFailEvent -= new iapControl.iapFailHandleEvent(BuyIapFail);

		}
	}
	
	
}
