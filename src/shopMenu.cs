/*
 * Runs a two-page in-game shop: one page sells real-money packs through the scene's iapControl
 * object, and the other sells gem-priced props from a scrolling list. InitShopMenu builds both
 * pages once, subscribes to iapControl's success and fail events, and on every call resets the
 * popups and shows the page that was asked for. Button handlers either start a purchase on
 * iapControl or check gems and stock before granting a prop. Popups are made from Resources
 * prefabs on first use and then reused. The prop list scrolls vertically by drag callbacks, and
 * its position is saved to PlayerPrefs between sessions.
 */
using UnityEngine;

public class shopMenu : MonoBehaviour
{
    public GameObject iapPageObj;
    public GameObject iapPageBtnObj;
    public GameObject iapPageNameObj;
    
    public GameObject clientTelLabelObj_iapPage;

    public GameObject propPageObj;
    public GameObject propPageBtnObj;
    public GameObject propPageNameObj;

    public GameObject greyBgObj_whenAskIap;
    public GameObject closeMenuBtnObj;

    public GameObject lessMoneyMenuObj;

    public GameObject willMoreThanMaxNumMenuObj;
    public GameObject willMoreThanTextObj;

    public GameObject[] specialBagsPriceLabelArr;
    public GameObject[] rewardsNumArr_specialBag1;
    public GameObject[] rewardsNumArr_specialBag2;

    public GameObject[] gemNumsObj_iapGemArr;
    public GameObject[] gemPriceObj_iapGemArr;
    
    public GameObject doubleRewardSignObj_gemBag1;
    public GameObject doubleRewardSignObj_spBag2;
    
    /// <summary>
    /// One instantiated list item per entry of GameDate.propNumsArr_new, in the same order, so
    /// index i holds prop number i+1.
    /// </summary>
    private GameObject[] propItemsArr;
    
    public Camera topCamera;
    public Camera propListAnchorCamera;
    public Camera childMenuInPropPageAnchorCamera;
    
    /// <summary>
    /// The four events below are raised with no null check, so a listener must be attached before
    /// the matching action runs.
    /// </summary>
    public delegate void closeMenuPlaySoundHandleEvent();
    public event closeMenuPlaySoundHandleEvent closeMenuPlaySoundEvent;
    
    public delegate void updateTotalGemHandleEvent();
    public event updateTotalGemHandleEvent updateTotalGemEvent;
    
    public delegate void playWindowSoundHandleEvent();
    public event playWindowSoundHandleEvent playWindowSoundEvent;
    
    public delegate void playCancelSoundHandleEvent();
    public event playCancelSoundHandleEvent playCancelSoundEvent;
    
    private GameObject iapControlObj;
    private GameObject iapBuySuccessMenuObj;
    private GameObject propBuySuccessMenuObj;
    /// <summary>
    /// The product this menu last asked iapControl to buy; the success and fail callbacks ignore
    /// results for any other product.
    /// </summary>
    private iapControl.IapProductNo theIapProductNo;
    /// <summary>
    /// One-based prop number of the current purchase; the GameDate arrays are read at thePropNo-1.
    /// </summary>
    private int thePropNo;
    private Transform myTrans;
    private int shopPage; //1:iap page ; 2:prop page; 
    private bool hasInitShopMenu = false;
    
    public GameObject propItemsParentObj;
    public GameObject topLimitPosObj_list, downLimitPosObj_list;
    public GameObject topLimitPosObj_showRect, downLimitPosObj_showRect;
    
    public GameObject upArrowSignObj_propPage, downArrowSigObj_propPage;
    private Vector3 hitPoint, touchDownPos;
    /// <summary>
    /// The drag handlers only act while startTouch_num is greater than endTouch_num.
    /// </summary>
    private int startTouch_num, endTouch_num;
    private float touchDownTime;
    
    /// <summary>
    /// Local position of the first list item; each later item sits disHeight_items lower.
    /// </summary>
    private Vector3 firstPropItemLocalPos; 
    private Vector3 lastStoreListLocalPos;
    private float disHeight_items;
    
    /// <summary>
    /// Removes the handlers added in InitIapControlPart, so iapControl does not keep calling a
    /// destroyed menu.
    /// </summary>
    void OnDestroy(){
        EndTouch();
        if (GameObject.Find("iapControl")!=null) {
            iapControlObj=GameObject.Find("iapControl");
            iapControlObj.GetComponent<iapControl>().iapSuccessEvent-=this.BuyIapSuccess;     
            iapControlObj.GetComponent<iapControl>().iapFailEvent-=this.BuyIapFail;     
        }      
    }
    
	void Start () {	
	}
	
	/// <summary>
	/// Can be called many times. Each call resets the grey background, the child-menu camera, the
	/// button locks and both popups. Setup that must happen only once (event subscription and list
	/// item creation) sits behind hasInitShopMenu, so reopening the menu neither subscribes twice
	/// nor builds a second set of items.
	/// </summary>
	public void InitShopMenu(int theShopPage){		
		gameObject.SetActive(true);
		
		shopPage=theShopPage;
		
		GreyBgForIapShowOrNot(false);
		pageBtnsAndCloseBtnStateBy(false);
        lessMoneyMenuObj.SetActive(false);
        willMoreThanMaxNumMenuObj.SetActive(false);
		
		// Caching myTrans here matters because BuyIapSuccess and BuyIapFail read it, and they can
		// only fire after this subscription.
		if (!hasInitShopMenu) {
			myTrans=transform;						
			iapControlObj=null;
            iapBuySuccessMenuObj=null;
            propBuySuccessMenuObj=null;
		    
		    InitIapControlPart();
			InitIapPage();
			InitGemPage();
			
			hasInitShopMenu=true;
		}	
		
		showOnePage();				
	}

    /// <summary>
    /// If no object named iapControl exists, iapControlObj stays null, and the iap buy buttons
    /// would then throw when pressed.
    /// </summary>
    private void InitIapControlPart(){
        if (GameObject.Find("iapControl")!=null) {
            iapControlObj=GameObject.Find("iapControl");
			iapControlObj.GetComponent<iapControl>().iapSuccessEvent+=this.BuyIapSuccess;
			iapControlObj.GetComponent<iapControl>().iapFailEvent+=this.BuyIapFail;
        }else{
            iapControlObj=null;
        }
    }

    
    /// <summary>
    /// Fills the iap page from the static tables in iapControl. Each loop's bound is the length of
    /// the scene array, so every iapControl table must have at least that many entries.
    /// </summary>
    private void InitIapPage(){
        //1
        for (int i = 0; i <specialBagsPriceLabelArr.Length ; i++) {
            string currPriceLabelSptName=iapControl.iapSpBagPriceSptNameArr[i];
            specialBagsPriceLabelArr[i].GetComponent<tk2dSprite>().spriteId=specialBagsPriceLabelArr[i].GetComponent<tk2dSprite>().GetSpriteIdByName(currPriceLabelSptName);
        }
        
        //2
        for (int i = 0; i <rewardsNumArr_specialBag1.Length ; i++) {
            int num=iapControl.iapSpBag1RewardsNumsArr[i];
            rewardsNumArr_specialBag1[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(num);
        }
        
        //3
        for (int i = 0; i <rewardsNumArr_specialBag2.Length ; i++) {
            int num=iapControl.iapSpBag2RewardsNumsArr[i];
            rewardsNumArr_specialBag2[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(num);
        }
        
        //4
        for (int i = 0; i <gemNumsObj_iapGemArr.Length ; i++) {
            // Each gem pack shows its count as digits and its price as a sprite chosen by name
            // from the same index.
            int num=0;
            num=iapControl.iapGemNumsArr[i];
            string gemPricePerRmb_sptName=iapControl.iapGemPriceSptNameArr[i];
            gemNumsObj_iapGemArr[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(num);
            gemPriceObj_iapGemArr[i].GetComponent<tk2dSprite>().spriteId=gemPriceObj_iapGemArr[i].GetComponent<tk2dSprite>().GetSpriteIdByName(gemPricePerRmb_sptName);
        }
        
        //5
        CheckIsShowDoubleRewardSigns();
        
        //6
        if (GameDate.IsAllowShowClientTelphoneSpt()) {
            clientTelLabelObj_iapPage.SetActive(true);
        }else{
            clientTelLabelObj_iapPage.SetActive(true);
        }
    }
    
    /// <summary>
    /// The double-reward badge shows only until that pack has been bought once. It is checked again
    /// after each iap success, so the badge disappears right away.
    /// </summary>
    private void CheckIsShowDoubleRewardSigns(){
        bool hasBuyOnce_cheapestGemBag=GameDate.GetHasBuyOnceSignForCheapestIapGemBag();
        doubleRewardSignObj_gemBag1.SetActive(!hasBuyOnce_cheapestGemBag);

        bool hasBuyOnce_spBag2=GameDate.GetHasBuyOnceSignForIapHaoHuaBag();
        doubleRewardSignObj_spBag2.SetActive(!hasBuyOnce_spBag2);
    }

    /// <summary>
    /// Lays the prop list out from the top down. For example, on a layout that is not ThreeAndFour
    /// the first item is at local y 210 and the fourth (i=3) at 210-3*105=-105. The saved scroll
    /// position is read before any items are made.
    /// </summary>
    private void InitGemPage(){
        if (ScreenScale.Instance.scaleType==ScreenScale.ScaleType.ThreeAndFour) {
            firstPropItemLocalPos=new Vector3(0,105,0);
        }else{
            firstPropItemLocalPos=new Vector3(0,210,0);
        }
        disHeight_items=105;
        lastStoreListLocalPos=GetLastStoreListObjLocalPos();
        
        int propNum=GameDate.propNumsArr_new.Length;
        propItemsArr=new GameObject[propNum];
        
        // Eight items fit without raising the top drag limit. Each item beyond that raises it by
        // one row; 10 props raise it by 2*105=210 units.
        if (propNum>8) {
            topLimitPosObj_list.transform.position+=new Vector3(0,(propNum-8)*disHeight_items,0);
        }

        for (int i = 0; i < propNum; i++) {
            GameObject itemObj=Instantiate(Resources.Load("propBuyItemPfb")) as GameObject;
            itemObj.transform.name="propBuyItemPfb";
            itemObj.transform.parent=propItemsParentObj.transform;
            itemObj.transform.localPosition=new Vector3(firstPropItemLocalPos.x,firstPropItemLocalPos.y+i*disHeight_items*-1,firstPropItemLocalPos.z);
            itemObj.transform.localScale=new Vector3(0.88f,0.88f,1);
            
            int propNum_per=GameDate.propNumsArr_new[i];
            // The shown price is the gem cost of the whole bundle, for example a unit price of 10
            // with 5 per bundle gives 50. BuyOnePropBtnPress charges the same product.
            int propPrice=GameDate.propPricesArr_new[i]*propNum_per;
            string icoSprteName=GameDate.propIcoSptNamesArr_new[i];
            string infoSprteName=GameDate.propInfoSptNamesArr_new[i];
            int thePropNo=i+1;
            
            itemObj.GetComponent<propBuyItemPfb>().InitSelf(propNum_per,propPrice,icoSprteName,infoSprteName,thePropNo,propListAnchorCamera);
            // The item reports its one-based prop number back through this event when its buy
            // button is pressed.
            itemObj.GetComponent<propBuyItemPfb>().buyBtnPressEvent+=this.BuyOnePropBtnPress;
            
            propItemsArr[i]=itemObj;
        }
        
        // The saved or clamped scroll position is applied only after all items are parented, and
        // then the arrow signs are worked out from it.
        propItemsParentObj.transform.localPosition=lastStoreListLocalPos;
        CheckShowUpOrDownArrowSign();
    }
    
    /// <summary>
    /// The two button sprite names swap between the buttons. On page 1 the iap button shows the
    /// first name and the prop button the second, and page 2 reverses this. The name labels are
    /// picked the same way. Any shopPage other than 1 is treated as the prop page.
    /// </summary>
    private void showOnePage(){
        string mainMenu_iapBtn_sptName="ui_ty_ls10"; string mainMenu_propBtn_sptName="ui_ty_ls09"; //main menu btn two state sptNames
        string nameLabel_iapPage=shopPage==1?"word_bt14":"word_bt15"; //name label sptNames
        string nameLabel_propPage=shopPage==2?"word_bt16":"word_bt17";
        
        if (shopPage==1) {
            iapPageObj.SetActive(true);    
            iapPageBtnObj.GetComponent<tk2dSlicedSprite>().spriteId=iapPageBtnObj.GetComponent<tk2dSlicedSprite>().GetSpriteIdByName(mainMenu_iapBtn_sptName);
            propPageObj.SetActive(false);            
            propPageBtnObj.GetComponent<tk2dSlicedSprite>().spriteId=propPageBtnObj.GetComponent<tk2dSlicedSprite>().GetSpriteIdByName(mainMenu_propBtn_sptName);
            EndTouch();
        }else{
            iapPageObj.SetActive(false);            
            iapPageBtnObj.GetComponent<tk2dSlicedSprite>().spriteId=iapPageBtnObj.GetComponent<tk2dSlicedSprite>().GetSpriteIdByName(mainMenu_propBtn_sptName);
            propPageObj.SetActive(true);
            propPageBtnObj.GetComponent<tk2dSlicedSprite>().spriteId=propPageBtnObj.GetComponent<tk2dSlicedSprite>().GetSpriteIdByName(mainMenu_iapBtn_sptName);
            StartTouch();
        }

        //btns name labels
        iapPageNameObj.GetComponent<tk2dSprite>().spriteId=iapPageNameObj.GetComponent<tk2dSprite>().GetSpriteIdByName(nameLabel_iapPage);
        propPageNameObj.GetComponent<tk2dSprite>().spriteId=propPageNameObj.GetComponent<tk2dSprite>().GetSpriteIdByName(nameLabel_propPage);
    }
    
    /// <summary>
    /// Does nothing if the page is already showing, so repeat presses don't restart the page.
    /// OkBtnPressInLessMenu also calls it to send the player to the iap page.
    /// </summary>
    private void ShowIapPageBtnPress(){//suit for  BtnPressEvent()
        if (shopPage==1) {
            return;
        }
        shopPage=1;
        showOnePage();
    }
    
    private void ShowGemPageBtnPress(){//suit for  BtnPressEvent()
        if (shopPage==2) {
            return;
        }
        shopPage=2;
        showOnePage();
    }
    
    /// <summary>
    /// Deactivation is put off by 0.1 seconds with Invoke, so the close sound can start before the
    /// object is turned off.
    /// </summary>
    public void CloseBtnPress(){
        EndTouch();
        closeMenuPlaySoundEvent();
        Invoke("CloseSelf",0.1f);
    }
    
    private void CloseSelf(){
        gameObject.SetActive(false);
    }
    
    private void GreyBgForIapShowOrNot(bool isShow){
        greyBgObj_whenAskIap.SetActive(isShow);
    }
    
    /// <summary>
    /// Passing true opens the child-menu layer by turning on its camera and locks the page and
    /// close buttons. Passing false undoes both. BuyOnePropBtnPress and the drag handlers treat an
    /// active camera as "a popup is open".
    /// </summary>
    private void pageBtnsAndCloseBtnStateBy(bool isShowPropChileMenu){
        childMenuInPropPageAnchorCamera.gameObject.SetActive(isShowPropChileMenu);
        iapPageBtnObj.GetComponent<tk2dButton>().enabled=!isShowPropChileMenu;
        propPageBtnObj.GetComponent<tk2dButton>().enabled=!isShowPropChileMenu;
        closeMenuBtnObj.GetComponent<tk2dButton>().enabled=!isShowPropChileMenu;
    }
    
    /// <summary>
    /// Each iap button records the product before calling BuyIap, because the result callbacks
    /// compare against theIapProductNo. The grey background stays until BuyIapSuccess or BuyIapFail
    /// clears it.
    /// </summary>
    private void BuySpecialBagBtn1Press(){
        GreyBgForIapShowOrNot(true);
        theIapProductNo=iapControl.IapProductNo.SpecialBag_chaoZhi;
        iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
    }
    
    private void BuySpecialBagBtn2Press(){
        GreyBgForIapShowOrNot(true);
        theIapProductNo=iapControl.IapProductNo.SpecialBag_haoHua;
        iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
    }
    
    private void BuyIapGem1BtnPress(){
        GreyBgForIapShowOrNot(true);
        theIapProductNo=iapControl.IapProductNo.GemBag1;
        iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
    }
    
    private void BuyIapGem2BtnPress(){
        GreyBgForIapShowOrNot(true);
        theIapProductNo=iapControl.IapProductNo.GemBag2;
        iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
    }
    
    private void BuyIapGem3BtnPress(){
        GreyBgForIapShowOrNot(true);
        theIapProductNo=iapControl.IapProductNo.GemBag3;
        iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
    }
    
    private void BuyIapGem4BtnPress(){
        GreyBgForIapShowOrNot(true);
        theIapProductNo=iapControl.IapProductNo.GemBag4;
        iapControlObj.GetComponent<iapControl>().BuyIap(theIapProductNo);
    }
    
    /// <summary>
    /// These two buttons only show the grey background and start no purchase, so nothing here
    /// clears it again.
    /// </summary>
    private void BuyIapGem5BtnPress(){
        GreyBgForIapShowOrNot(true);
    }
    
    private void BuyIapGem6BtnPress(){
        GreyBgForIapShowOrNot(true);
    }
    
    /// <summary>
    /// Ignored while a popup is open, or when the tapped item's button lies fully outside the
    /// visible rect. Gems are taken off before the success menu opens. A buy that would pass the
    /// prop's cap opens a notice instead and takes no gems. If gems are short, the short-money
    /// popup opens.
    /// </summary>
    private void BuyOnePropBtnPress(int propNo){
        if (childMenuInPropPageAnchorCamera.gameObject.activeSelf) {//the camera is open means ,now showing child menu
            return;
        }
        if (CheckTapItemIsOutOfItemsShowRect(propNo)) {
            return;
        }
        thePropNo=propNo;
        int currPropIndex=thePropNo-1;
        int needGems=GameDate.propPricesArr_new[currPropIndex]*GameDate.propNumsArr_new[currPropIndex];
        
        // The gem total is cast to int before the compare and the subtraction, so any fraction is
        // dropped when it is stored back.
        int myTotalGem=(int) GameDate.GetTotalGemNum();
        if (myTotalGem>=needGems) {
            if (!GameDate.CheckOnePropWillMoreThanMaxNumOrNot(thePropNo)) {//can buy
                myTotalGem-=needGems;
                GameDate.SetTotalGemNum(myTotalGem);//refresh total gem bar num
                ShowBuyPropSuccessMenu();
            }else{//will more than limited one prop's num
                ShowWillMoreThanMaxPropNumMenu();
            }
        }else{
            //show less prompt panel
            pageBtnsAndCloseBtnStateBy(true);
            lessMoneyMenuObj.SetActive(true);
        }
    }
    
    /// <summary>
    /// All three filters must pass: the menu is active, the result is for the product this menu
    /// asked for, and iapControl still has a reward waiting. Only then is the reward added, in
    /// ShowBuyIapSuccessMenu.
    /// </summary>
    private void BuyIapSuccess(){
        if (!myTrans.gameObject.activeSelf) {
            return;
        }
        
        if (iapControl.theIapProductNoInIapControl!=theIapProductNo) {
            return;
        }
        
        if (!iapControl.isWaittingAddIapReward) {
            return;
        }
        
        GreyBgForIapShowOrNot(false);
        ShowBuyIapSuccessMenu();
    }
    
    /// <summary>
    /// A failure for this menu's product only lifts the grey background, and no popup is shown.
    /// </summary>
    private void BuyIapFail(){
        if (!myTrans.gameObject.activeSelf) {
            return;
        }
        
        if (iapControl.theIapProductNoInIapControl!=theIapProductNo) {
            return;
        }
     
        GreyBgForIapShowOrNot(false);
    }
    
    /// <summary>
    /// The reward is granted before the popup opens. The popup is made once, parented under this
    /// menu at local z -2, and reused after that.
    /// </summary>
    private void ShowBuyIapSuccessMenu(){
//      prompt buy success menu
        bool canObtainReward_iap=true; //if player is battlle_play ,can not obtain any reward
        
        playWindowSoundEvent();
        iapControl.AddRewardForOneIap(theIapProductNo);
        
        //show buy iap success menu
        if (iapBuySuccessMenuObj==null) {
            iapBuySuccessMenuObj=Instantiate(Resources.Load("iapBuySuccessMenuPfb")) as GameObject;
            iapBuySuccessMenuObj.transform.parent=myTrans;
            iapBuySuccessMenuObj.transform.localPosition=new Vector3(0,0,-2);
            iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().theBtnViewCamera=topCamera;
            iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().playCancelSoundEvent+=this.PlayClosePopMenuSound;
        }
        iapBuySuccessMenuObj.SetActive(true);
        iapBuySuccessMenuObj.GetComponent<iapBuySuccessMenu>().InitIapSuccessMenu(theIapProductNo,myTrans.gameObject,null);
        
        //UPDATE MONEY LABEL
        if (canObtainReward_iap) {
            updateTotalGemEvent();
        }
        
        // Only the two special bags trigger the achievement check.
        if (theIapProductNo==iapControl.IapProductNo.SpecialBag_chaoZhi || theIapProductNo==iapControl.IapProductNo.SpecialBag_haoHua) {
            CheckIsShowAchiCompleteMenu();
        }
        
        CheckIsShowDoubleRewardSigns();
    }
    
    /// <summary>
    /// Props 5 and 6 go to the machinePfb reward flow, and all other props open the prop success
    /// popup. In both cases AddRewardForOneProp grants the prop afterwards. The gems were already
    /// taken in BuyOnePropBtnPress.
    /// </summary>
    private void ShowBuyPropSuccessMenu(){//suit for myself
        bool canObtainReward_all=true; //if player is battlle_play ,can not obtain any reward
        int currPropIndex=thePropNo-1;
        //obtain reward
        string propIcoSptName=GameDate.propIcoSptNamesArr_new[currPropIndex];
        int propNum_per=GameDate.propNumsArr_new[currPropIndex];
        
        if (thePropNo==5 || thePropNo==6) {
            ShowRewardForRandomYfBag();
        }else{
            //add prop num        
            pageBtnsAndCloseBtnStateBy(true);
            
            playWindowSoundEvent();
            //show buy prop success menu
            if (propBuySuccessMenuObj==null) {
                propBuySuccessMenuObj=Instantiate(Resources.Load("propBuySuccessMenuPfb")) as GameObject;
                // The popup takes the short-money popup's parent and position, so it appears in
                // the same child-menu layer and place.
                propBuySuccessMenuObj.transform.parent=lessMoneyMenuObj.transform.parent;
                propBuySuccessMenuObj.transform.position=lessMoneyMenuObj.transform.position;
                propBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().theBtnViewCamera=childMenuInPropPageAnchorCamera;
                // The popup's cancel event both unlocks the buttons and plays the cancel sound,
                // through ClosePropBuySuccessMenu.
                propBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().playCancelSoundEvent+=this.ClosePropBuySuccessMenu;
            }
            propBuySuccessMenuObj.SetActive(true);
            propBuySuccessMenuObj.GetComponent<propBuySuccessMenu>().InitPropSuccessMenu(propIcoSptName,propNum_per);
        }
        AddRewardForOneProp(propNum_per);
        
        //UPDATE MONEY LABEL
        if (canObtainReward_all) {
            updateTotalGemEvent();
        }
        
        if (thePropNo==1 || thePropNo==2) {     
            CheckIsShowAchiCompleteMenu();
        }
    }

    /// <summary>
    /// Locks the page buttons and shows GameDate's text for this prop. The value passed to
    /// SetOneTextMesh is the text length minus 6; a 20-character text gives 14.
    /// </summary>
    private void ShowWillMoreThanMaxPropNumMenu(){
        pageBtnsAndCloseBtnStateBy(true);
        willMoreThanMaxNumMenuObj.SetActive(true);
        int currPropIndex=thePropNo-1;

        string willMoreThanText_temp=GameDate.GetOnePropWillMoreThanMaxNumText(thePropNo);
        int line2Length=willMoreThanText_temp.Length-6;
        GameDate.SetOneTextMesh(willMoreThanTextObj.GetComponent<TextMesh>(),willMoreThanText_temp,line2Length);
    }
    
    private void CloseWillMoreThanMenuBtnPress(){
        pageBtnsAndCloseBtnStateBy(false);
        willMoreThanMaxNumMenuObj.SetActive(false);
    }
    
    private void CheckIsShowAchiCompleteMenu(){
        if (achiCheckObj.Instance!=null) {
            achiCheckObj.Instance.CheckAndShowCompleteAchiMenu(GameDate.AchievementIdName.BuyLeiDa100);
        }
    }
    
    /// <summary>
    /// Grants the bundle by prop number. Props 1 and 2 add to stored totals and to the matching
    /// achievement counter. Props 5 and 6 call GameDate once per purchase, whatever propNum is. The
    /// BuriedPoint call for props 1, 2, 5 and 6 fires only when propNum equals the configured
    /// bundle size, which is always true when ShowBuyPropSuccessMenu is the caller.
    /// </summary>
    private void AddRewardForOneProp(int propNum){
        if (thePropNo==1) {
            int preBombNum=GameDate.GetTotalBombNums();                            preBombNum+=propNum;                            GameDate.SetTotalBombNums(preBombNum);
            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyBomb100,propNum);
            
            if (propNum==GameDate.propNumsArr_new[0]) {
                BuriedPoint.CollectGemItemPoint(0);
            }
        }else if (thePropNo==2){
            int preLeiDaNum=GameDate.GetTotalLeiDaNums();                          preLeiDaNum+=propNum;                          GameDate.SetTotalLeiDaNums(preLeiDaNum);
            GameDate.UpdateOneAchiCurrNum(GameDate.AchievementIdName.BuyLeiDa100,propNum);
            
            if (propNum==GameDate.propNumsArr_new[1]) {
                BuriedPoint.CollectGemItemPoint(3);
            }
        }else if (thePropNo==5){
            GameDate.GetOneSmallBagYf();
            
            if (propNum==GameDate.propNumsArr_new[4]) {
                BuriedPoint.CollectGemItemPoint(6);
            }
        }else if (thePropNo==6){
            GameDate.GetOneBigBagYf();
            
            if (propNum==GameDate.propNumsArr_new[5]) {
                BuriedPoint.CollectGemItemPoint(7);
            }
        }else if (thePropNo==3){
            GameDate.UpdateTotalPropNumsForAddStepsForOne(propNum);         
            BuriedPoint.CollectGemItemPoint(16);
        }else if (thePropNo==4){
            GameDate.UpdateTotalPropNumsForHeroPosTrans(propNum);     
            BuriedPoint.CollectGemItemPoint(17);
        }
    }
    
    /// <summary>
    /// Hooked to the prop success popup's cancel event, so closing it unlocks the page and close
    /// buttons.
    /// </summary>
    private void ClosePropBuySuccessMenu(){
        pageBtnsAndCloseBtnStateBy(false);
        
        playCancelSoundEvent();
    }
    
    private void PlayClosePopMenuSound(){
        playCancelSoundEvent();
    }
    //less money menu
    private void CancelBtnPressInLessMenu(){
        PlayClosePopMenuSound();
        
        pageBtnsAndCloseBtnStateBy(false);
        lessMoneyMenuObj.SetActive(false);
    }
    
    /// <summary>
    /// Closes the short-money popup and switches to the iap page.
    /// </summary>
    private void OkBtnPressInLessMenu(){
        pageBtnsAndCloseBtnStateBy(false);
        lessMoneyMenuObj.SetActive(false);
        
        ShowIapPageBtnPress();
    }
    
    //lastStorePropListObjLocalPos----------------
    private Vector3 GetLastStoreListObjLocalPos(){
        // The default -1 marks "never saved".
        float posX_lastStoreList=PlayerPrefs.GetFloat("lastStorePropListObjLocalPosX_dx",-1);
        float posY_lastStoreList=PlayerPrefs.GetFloat("lastStorePropListObjLocalPosY_dx",-1);
        float posZ_lastStoreList=PlayerPrefs.GetFloat("lastStorePropListObjLocalPosZ_dx",-1);
        
        Vector3 theLastStoreListLocalPos=new Vector3(posX_lastStoreList,posY_lastStoreList,posZ_lastStoreList);
        // Only the case where all three components equal -1 counts as never saved, and then the
        // list starts at the lower drag limit. Otherwise only y is checked, but when it is out of
        // range the whole vector is replaced with that limit's local position, so x and z reset
        // too. For example, a saved y of 500 with a top limit of 300 returns the top limit
        // object's position.
        if (theLastStoreListLocalPos.x==-1 && theLastStoreListLocalPos.y==-1 && theLastStoreListLocalPos.z==-1) {
            theLastStoreListLocalPos=downLimitPosObj_list.transform.localPosition;
        }else{
            if (theLastStoreListLocalPos.y<downLimitPosObj_list.transform.localPosition.y) {
                theLastStoreListLocalPos=downLimitPosObj_list.transform.localPosition;
            }else if(theLastStoreListLocalPos.y>topLimitPosObj_list.transform.localPosition.y){
                theLastStoreListLocalPos=topLimitPosObj_list.transform.localPosition;
            }
        }
        return theLastStoreListLocalPos;
    }
    
    /// <summary>
    /// Called at the end of each completed drag, so the next InitGemPage restores the same scroll.
    /// </summary>
    private void SetLastStoreListObjLocalPos(Vector3 localPos){
        PlayerPrefs.SetFloat("lastStorePropListObjLocalPosX_dx",localPos.x);
        PlayerPrefs.SetFloat("lastStorePropListObjLocalPosY_dx",localPos.y);
        PlayerPrefs.SetFloat("lastStorePropListObjLocalPosZ_dx",localPos.z);
    }
    
    //------touch layer control--------------
    public void StartTouch(){
    }
    
    public void EndTouch(){
    }
    
    //illstore moving
    private void OnDraggingStart(DragInfo dragInfo){
        // Records where the drag started and when. IsTouchBtnsRect later uses these to tell a tap
        // on the close button from a drag.
        if (endTouch_num>=startTouch_num || childMenuInPropPageAnchorCamera.gameObject.activeSelf) {
            return ;
        }
        
        if (topCamera==null) {
            
        }
        hitPoint=topCamera.ScreenToWorldPoint(dragInfo.pos);
        touchDownPos=hitPoint;
        touchDownTime=Time.time;
    }
    
    private void OnDragging(DragInfo dragInfo){
        if (endTouch_num>=startTouch_num  || childMenuInPropPageAnchorCamera.gameObject.activeSelf) {
            return ;
        }
        
        // Moves the list by the change in y since the last callback, then makes the current point
        // the new reference. Each call therefore adds only its own step, and a frame with no
        // change in y moves nothing.
        Vector3 currPnt=topCamera.ScreenToWorldPoint( dragInfo.pos);
        if (currPnt.y>hitPoint.y) {
            illsMoveDirY(currPnt.y-hitPoint.y);
        }else if(currPnt.y<hitPoint.y){
            illsMoveDirY(currPnt.y-hitPoint.y);
        }else{            
        }
        hitPoint=currPnt;
    }
    
    /// <summary>
    /// Unlike the other two drag handlers, this one does not check the touch counters. A release
    /// that counts as a tap on the close button returns before moving the list, and also before the
    /// position is saved.
    /// </summary>
    private void OnDraggingEnd(DragInfo dragInfo){
        if (childMenuInPropPageAnchorCamera.gameObject.activeSelf) {
            return ;
        }
        
        Vector3 currPnt=topCamera.ScreenToWorldPoint( dragInfo.pos);
        if (currPnt.y>hitPoint.y) {
            if (IsTouchBtnsRect(currPnt)) {
                return ;
            }
            illsMoveDirY(currPnt.y-hitPoint.y);
        }else if(currPnt.y<hitPoint.y){
            if (IsTouchBtnsRect(currPnt)) {
                return ;
            }
            illsMoveDirY(currPnt.y-hitPoint.y);
        }else{
        }
        SetLastStoreListObjLocalPos(propItemsParentObj.transform.localPosition);
    }
    
    /// <summary>
    /// The step is refused as a whole when it would go past a limit, not shortened to fit. Near an
    /// edge, a large fast step can stop a little short of the limit.
    /// </summary>
    private void illsMoveDirY(float dragDisY){
        if (IsOutOfDragRange(dragDisY)) {
            return ;
        }
        propItemsParentObj.transform.position=new Vector3(propItemsParentObj.transform.position.x,propItemsParentObj.transform.position.y+dragDisY,propItemsParentObj.transform.position.z);
        CheckShowUpOrDownArrowSign();
    }

    private bool IsOutOfDragRange(float moveDisY){
        // Allows 20 world units of overshoot past each limit. For example, with the top limit at y
        // 300 and the list at 310, a step of +15 reaches 325, which is above 320, so it is
        // refused.
        if ((propItemsParentObj.transform.position.y+moveDisY)>topLimitPosObj_list.transform.position.y+20 || ((propItemsParentObj.transform.position.y+moveDisY)<downLimitPosObj_list.transform.position.y-20)) {           
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts as a tap on the close button only if the release point lies in a 58 by 58 box centred
    /// on that button, comes within 0.6 seconds of touch-down, and has moved at most 20 units on
    /// each axis since then.
    /// </summary>
    private bool IsTouchBtnsRect(Vector3 currPnt){
        bool isTouchBtnRectSpt=false;
        float closeBtnWidth=58;
        float closeBtnHeight=58;
        
        float closeBtn_x_min=closeMenuBtnObj.transform.position.x-closeBtnWidth*0.5f;
        float closeBtn_y_max=closeMenuBtnObj.transform.position.y+closeBtnHeight*0.5f;
        if (currPnt.x>=closeBtn_x_min && currPnt.x<=(closeBtn_x_min+closeBtnWidth) && currPnt.y>=(closeBtn_y_max-closeBtnHeight) && currPnt.y<=closeBtn_y_max
            && Time.time-touchDownTime<=0.6f
            && Mathf.Abs(currPnt.x-touchDownPos.x)<=20 && Mathf.Abs(currPnt.y-touchDownPos.y)<=20) {//close btn is touchable when touch done
            isTouchBtnRectSpt=true;
        }else{
        }
        return isTouchBtnRectSpt;
    }
    
    //        ------------------lucky bag prop---------------------------        
    private void ShowRewardForRandomYfBag(){
        // Runs the lucky-bag machine only when a machinePfb object exists and the current scene is
        // the shop. Otherwise the prop is still granted, but nothing is shown.
        if(GameObject.Find("machinePfb")!=null && GameDate.GetCurrentSceneIndex()==GameDate.SceneName.Shop){        
            GameObject.Find("machinePfb").GetComponent<machinePfb>().InitSelf(topCamera,myTrans.gameObject,null);
        }
    }
    
    /// <summary>
    /// Treats the item's buy button as a band 96.8 units tall, centred on the button. The tap is
    /// rejected only if the band lies wholly below the y of downLimitPosObj_showRect or wholly
    /// above the y of topLimitPosObj_showRect, so a partly visible item can still be bought. For
    /// example, a button at -200 has a top edge of -151.6, which stays accepted against a lower
    /// bound of -240.
    /// </summary>
    private bool CheckTapItemIsOutOfItemsShowRect(int propNo){
        bool isTapBoyAtOutOfListRect=false;
        int currPropIndex=propNo-1;
        Vector3 tempPos=propItemsArr[currPropIndex].GetComponent<propBuyItemPfb>().buyBtnObj.transform.position;
        float tempPhotoHeight=96.8f;
        float tempItemTopLimitY=tempPos.y+tempPhotoHeight*0.5f;
        float tempItemDownLimitY=tempPos.y-tempPhotoHeight*0.5f;
        
        float topLimit=downLimitPosObj_showRect.transform.position.y;
        float downLimit=topLimitPosObj_showRect.transform.position.y;
        
        if (tempItemTopLimitY<=topLimit || tempItemDownLimitY>=downLimit) {
            isTapBoyAtOutOfListRect=true;
        }        
        return isTapBoyAtOutOfListRect;
    }
    
    /// <summary>
    /// Uses the same 96.8-unit band as the tap check. Any item wholly below the visible rect turns
    /// on the down arrow, and any item wholly above it turns on the up arrow. The loop stops early
    /// once both are on.
    /// </summary>
    private void CheckShowUpOrDownArrowSign(){
        upArrowSignObj_propPage.SetActive(false);
        downArrowSigObj_propPage.SetActive(false);
        
        for (int i = 0; i < propItemsArr.Length; i++) {
            Vector3 tempPos=propItemsArr[i].GetComponent<propBuyItemPfb>().buyBtnObj.transform.position;
            float tempPhotoHeight=96.8f;
            float tempItemTopLimitY=tempPos.y+tempPhotoHeight*0.5f;
            float tempItemDownLimitY=tempPos.y-tempPhotoHeight*0.5f;
            
            float topLimit=downLimitPosObj_showRect.transform.position.y;
            float downLimit=topLimitPosObj_showRect.transform.position.y;
            
            if (tempItemTopLimitY<=topLimit) {
                downArrowSigObj_propPage.SetActive(true);
            }else if(tempItemDownLimitY>=downLimit){
                upArrowSignObj_propPage.SetActive(true);
            }
            
            if (upArrowSignObj_propPage.activeSelf && downArrowSigObj_propPage.activeSelf) {
                break;
            }
        }
    }
}
