/*
 * Sells the trial bag through an in-app purchase when the cor type is LIHUAN, and for gems
 * deducted in GameDate otherwise. InitTiYanBag records the type, chooses the payment path, sets
 * the background sprite, connects to iapControl only for the purchase path and assigns the button
 * cameras. Both paths end in ShowGetTiYanBagRewardsMenu, which grants the rewards through
 * iapControl and lists them in a reusable rewards child menu. Closing that child menu also closes
 * this one. Having too few gems opens a tip whose OK button hands over to the shop and whose
 * cancel button only hides the tip.
 */
using UnityEngine;

public class buyTiYanBagMenu : MonoBehaviour {
	
	public GameObject tiYanBagSpt_android;
	public GameObject tiYanBagSpt_ios;
	public GameObject greyBgObj;
	public GameObject clientTelLabelObj;
	public GameObject sureBuyBtnObj;
	public GameObject closeSpBagBtnObj;
	public GameObject lessMoneyTipMenuObj;
	
	
	public delegate void closeBuySpecialBagMenuBtnPressHandleEvent ();
	public event closeBuySpecialBagMenuBtnPressHandleEvent closeBuySpecialBagMenuBtnPressEvent;
	public delegate void closeMenuPlaySoundHandleEvent ();
	public event closeMenuPlaySoundHandleEvent closeMenuPlaySoundEvent;
	public delegate void closeTiYanMenuBtnToShopHandleEvent ();
	public event closeTiYanMenuBtnToShopHandleEvent closeTiYanMenuBtnToShopEvent;
	public delegate void playWindowSoundHandleEvent ();
	public event playWindowSoundHandleEvent playWindowSoundEvent;
	public delegate void updateTotalGemHandleEvent ();
	public event updateTotalGemHandleEvent updateTotalGemEvent;
	
	
	
	CorSpecification.CorType tiYanBagCorType;
	iapControl.IapProductNo theIapProductNo;
	/// <summary>
	/// True only for the LIHUAN type. It selects the in-app purchase over gem payment in
	/// InitIapControlPart and SureToBuyBtnPress.
	/// </summary>
	bool isRmbPrice;
	
	
	
	GameObject iapControlObj;
	GameObject getRewardMenuObj;
	
	
	Transform myTrans;	// 由于本menu的Obj是多实例化使用，GetComponent<iapControl>()的方式常调不到对象身上，用此变量进行判定
	
	bool hasInitSign;
	
	
	
	/// <summary>
	/// On the gem path iapControlObj stays null, so there are no handlers to remove.
	/// </summary>
	void OnDestroy () {
		if (iapControlObj != null) {
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent -= new iapControl.iapSuccessHandleEvent(BuyIapSuccess);
			iapControlObj.GetComponent<iapControl>().iapFailEvent -= new iapControl.iapFailHandleEvent(BuyIapFail);
			
		}
	}
	
	
	
	public void InitTiYanBag (CorSpecification.CorType theTiYanBagCorType, Camera btnViewCamera) {
		
		this.transform.name = "buySpecialBagMenuPfb";
		this.gameObject.SetActive(true);
		tiYanBagCorType = theTiYanBagCorType;
		isRmbPrice = tiYanBagCorType == CorSpecification.CorType.LIHUAN ? true : false;
		// Both payment paths use this product number, which also selects the rewards in
		// AddRewardForOneIap.
		theIapProductNo = iapControl.IapProductNo.TiYanBag_1Jiao;
		InitTiYanBagPart();
		
		
		// hasInitSign is not set anywhere in this class, so the label check and the iapControl
		// lookup run on every call.
		if (!hasInitSign) {
			myTrans = this.transform;
			
			CheckIsShowClientTelLabel();
			// Must follow the isRmbPrice assignment above, because InitIapControlPart reads it.
			InitIapControlPart();
		}
		
		// Clears a low-gem tip left over from an earlier opening.
		lessMoneyTipMenuObj.SetActive(false);

		
		myTrans = this.transform;
		greyBgObj.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		sureBuyBtnObj.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
		closeSpBagBtnObj.GetComponent<tk2dButton>().viewCamera = btnViewCamera;
	}
	
	
	
	// 由于礼包面板的材质、数据相同，因此将其整合为一个prefab
	void InitTiYanBagPart () {
		// The background sprite comes from the cor type. Only the android sprite is shown.
		string corBagBgSptName = GameDate.GetTiYanBagMenuBgSptNameBy(tiYanBagCorType);
		tiYanBagSpt_android.SetActive(true);
		tiYanBagSpt_ios.SetActive(false);
		tiYanBagSpt_android.GetComponent<tk2dSprite>().spriteId = tiYanBagSpt_android.GetComponent<tk2dSprite>().GetSpriteIdByName(corBagBgSptName);
	}
	
	
	void CheckIsShowClientTelLabel () {
		if (GameDate.IsAllowShowClientTelphoneSpt()) {
			clientTelLabelObj.SetActive(true);
		} else {
			clientTelLabelObj.SetActive(false);
		}
	}
	
	
	
	void InitIapControlPart () {
		if (!isRmbPrice) {
			iapControlObj = null;
		} else if (GameObject.Find("iapControl") != null) {	// 如果场景中存在iapControl，就表明该功能被生成
			iapControlObj = GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent += new iapControl.iapSuccessHandleEvent(BuyIapSuccess);
			iapControlObj.GetComponent<iapControl>().iapFailEvent += new iapControl.iapFailHandleEvent(BuyIapFail);
			
		} else {
			iapControlObj = null;
		}
	}
	
	
	
	void SureToBuyBtnPress () {
		if (isRmbPrice) {
			iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
		} else {
			// Gem path: if the price were 30, a total of 50 gems would leave 20, which is saved to
			// GameDate and announced before the rewards appear. With 20 gems the purchase is
			// refused, the tip is shown and nothing is deducted.
			int currGemNum = (int)GameDate.GetTotalGemNum();
			if (currGemNum >= iapControl.tiYanBagGemPrice) {
				currGemNum -= iapControl.tiYanBagGemPrice;
				GameDate.SetTotalGemNum (currGemNum);
				updateTotalGemEvent();
				
				ShowGetTiYanBagRewardsMenu();	// 播放获得道具的声音
			} else {
				lessMoneyTipMenuObj.SetActive(true);
			}
		}
	}
	
	
	
	public void CloseBtnPress () {
		closeBuySpecialBagMenuBtnPressEvent();
		this.Invoke("CloseSelf", 0.1f);
	}
	
	
	
	/// <summary>
	/// Wired to the rewards menu's cancel event. Dismissing the rewards plays the close sound and
	/// then closes this menu with the same 0.1 second delay as the close button.
	/// </summary>
	void CloseBuySuccessMenuDone () {
		closeMenuPlaySoundEvent();	// 播放关闭menu的声音
		CloseBtnPress();
	}
	
	
	
	public void CloseSelf () {
		// Hiding the tip here keeps it from showing the next time the object is activated.
		lessMoneyTipMenuObj.SetActive(false);
		this.gameObject.SetActive(false);
	}
	
	
	
	void BuyIapSuccess() {
		if (myTrans == null) {
			return;
		}
		
		// Uses the same filter as the special bag menu: this instance must be active, its product
		// must match the one iapControl is processing, and a reward must be pending.
		if (myTrans.gameObject.activeSelf && iapControl.theIapProductNoInIapControl == theIapProductNo && iapControl.isWaittingAddIapReward) {
			ShowGetTiYanBagRewardsMenu();
		}
	}
	
	void BuyIapFail () {
		if (myTrans == null) {
			return;
		}
		
		if (myTrans.gameObject.activeSelf && iapControl.theIapProductNoInIapControl == theIapProductNo) {
		}
	}
	
	
	
	void ShowGetTiYanBagRewardsMenu () {
		playWindowSoundEvent();	// 播放获取奖励的声音
		
		// The rewards menu is created once from Resources, placed one unit in front of this menu
		// and reused on later purchases.
		if (getRewardMenuObj == null) {
			getRewardMenuObj = Instantiate(Resources.Load("getRewardsMenuPfb")) as GameObject;
			getRewardMenuObj.transform.parent = myTrans;
			getRewardMenuObj.transform.localPosition = new Vector3(0, 0, -1);
			getRewardMenuObj.GetComponent<getRwardsMenu>().theBtnViewCamera = greyBgObj.GetComponent<tk2dButton>().viewCamera;		//【需要】
			
			getRewardMenuObj.GetComponent<getRwardsMenu>().playCancelSoundEvent += new getRwardsMenu.playCancelSoundHandleEvent(CloseBuySuccessMenuDone);
		}
		
		getRewardMenuObj.SetActive(true);
		// InitGetRewardMenu hides all icons first, so any slot that InitRewardsInGetRwardMenu does
		// not fill stays hidden.
		getRewardMenuObj.GetComponent<getRwardsMenu>().InitGetRewardMenu();
		InitRewardsInGetRwardMenu();
		// The reward is granted for gem purchases too, through the same product number.
		iapControl.AddRewardForOneIap(theIapProductNo);
		updateTotalGemEvent();
		
		
		if (achiCheckObj.Instance != null) {
			achiCheckObj.Instance.CheckAndShowCompleteAchiMenu (GameDate.AchievementIdName.BuyLeiDa100);
		}
	}
	
	
	
	void InitRewardsInGetRwardMenu () {
		// 1：道具，2：gem，依次出现在面板中
		int showingIcoObjArrLen = getRewardMenuObj.GetComponent<getRwardsMenu>().GetIcoArrLen();
		// Reward i goes into slot i, stopping at whichever count is smaller. With three rewards
		// and two slots, only the first two appear. The id, count and icon-name arrays are read at
		// the same index as the types array.
		for (int i = 0; i < iapControl.iapTiYanBagRewardsTypesArr.Length; i ++) {
			if (i < showingIcoObjArrLen) {
				int theType = iapControl.iapTiYanBagRewardsTypesArr[i];
				int theId = iapControl.iapTiYanBagRewardsIdsArr[i];
				int theNum = iapControl.iapTiYanBagRewardsNumsArr[i];
				string theIcoName = iapControl.iapTiYanBagRewardIcosNameArr[i];
				getRewardMenuObj.GetComponent<getRwardsMenu>().ShowIcoAndNums(i, theIcoName, theNum);
			} else {
				break;
			}
		}
	}
	
	
	
	/// <summary>
	/// Hides only the tip, leaving the bag menu open for another attempt.
	/// </summary>
	void CancelBtnPressInLessMenu () {
		lessMoneyTipMenuObj.SetActive(false);
		closeMenuPlaySoundEvent();
	}
	
	
	
	void OkBtnPressInLessMenu () {
		// The big-level display state is put back to Normal before the shop listener is notified.
		CloseSelf();
		
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		closeTiYanMenuBtnToShopEvent();
	}
	
	
}
