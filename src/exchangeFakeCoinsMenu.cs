/*
 * Runs an exchange panel where fake-coin balances are traded for rewards. InifSelf reads two
 * balances from GameDate once, builds a hidden reward popup, then calls SetVabs. SetVabs pulls up
 * to eight exchange entries from the daily mission activity, sorting Type 1 entries into the
 * prop/gem rows and Type 2 entries into the once-game rows, then fills the labels and sets the
 * button states. Each press handler grants its reward, refreshes the buttons, records a buried
 * point and shows the popup. All row arrays are parallel by index, so SetVabs must run before any
 * press.
 */
using UnityEngine;

public class exchangeFakeCoinsMenu : MonoBehaviour {
	
	/// propOrGemIcoSptArr
	public GameObject[] propOrGemIcoSptArr;
	
	/// propOrGemNameTextArr
	public GameObject[] propOrGemNameTextArr;
	
	/// propOrGemNeedFakeCoinNumTextArr
	public GameObject[] propOrGemNeedFakeCoinNumTextArr;
	
	/// propExchangeBtnArr
	public GameObject[] propExchangeBtnArr;
	
	/// <summary>
	/// Reward ids for the Type 1 rows, indexed like the icon, name, cost-text and button arrays;
	/// SetVabs sizes it from propOrGemIcoSptArr.
	/// </summary>
	int[] propOrGemIdArr;
	
	/// <summary>
	/// Amount granted per exchange for each Type 1 row; the next array holds that row's fake-coin
	/// cost.
	/// </summary>
	int[] propOrGemNumForExchangeArr;
	int[] propOrGemNeedFakeCoinNumArr;
	
	
	/// onceGameFakeCoinCanExchangeNumObjsArr
	public GameObject[] onceGameFakeCoinCanExchangeNumObjsArr;
	
	/// onceGameFakeCoinExchangeBtnArr
	public GameObject[] onceGameFakeCoinExchangeBtnArr;
	
	/// <summary>
	/// Reward ids for the Type 2 rows, sized in SetVabs from onceGameFakeCoinCanExchangeNumObjsArr.
	/// </summary>
	int[] onceGameRewardIdArr;
	
	int[] onceGameRewardNumForExchangeArr;
	int[] onceGameRewardNeedFakeCoinNumArr;
	
	
	GameObject getRewardMenuObj;
	
	bool hasInit = false;
	/// <summary>
	/// totalFakeCoins is spent by Type 1 exchanges; onceGameFakeCoins is only compared against Type
	/// 2 costs and is never reduced here.
	/// </summary>
	int totalFakeCoins = 0;
	int onceGameFakeCoins = 0;
	Transform myTrans;
	
	public delegate void CloseBtnPressHandleEvent();
	public event CloseBtnPressHandleEvent CloseBtnPressEvent;
	
	/// <summary>
	/// Only the first call does anything, so later calls keep the cached balances rather than
	/// re-reading them.
	/// </summary>
	public void InifSelf(){
		if(hasInit == false){
			myTrans = transform;
			hasInit = true;
			
			totalFakeCoins = GameDate.GetFakeCoin01ForAddUp();
			onceGameFakeCoins = GameDate.GetFakeCoin01ForOnce();
			
			// Must follow the myTrans assignment, because the popup is parented to myTrans.
			InitGetRewardMenu();
			
			SetVabs();
		}
	}
	
	
	void InitGetRewardMenu(){
		if(getRewardMenuObj == null){
			getRewardMenuObj = Instantiate(Resources.Load("propBuySuccessMenuPfb")) as GameObject;
			getRewardMenuObj.transform.parent = myTrans;
			getRewardMenuObj.transform.localPosition = new Vector3(0, 0, -10);
			
			// Borrows the view camera of the first prop button, so propExchangeBtnArr needs at
			// least one element.
			getRewardMenuObj.GetComponent<propBuySuccessMenu>().theBtnViewCamera = propExchangeBtnArr[0].GetComponent<tk2dButton>().viewCamera;
		
			getRewardMenuObj.GetComponent<propBuySuccessMenu>().playCancelSoundEvent += activitysListMenuManager.Instance.PlayCancelSound;
		}
		// The popup stays hidden until ShowRewardMenu activates it.
		getRewardMenuObj.SetActive(false);
	}
	void ShowRewardMenu(string propOrGemIcoSptName, int propOrGemNum){
		if(getRewardMenuObj == null){
			InitGetRewardMenu();
		}
		getRewardMenuObj.SetActive(true);
		getRewardMenuObj.GetComponent<propBuySuccessMenu>().InitPropSuccessMenu(propOrGemIcoSptName, propOrGemNum);
	}
	
	
	void SetVabs(){
		int tempNum = propOrGemIcoSptArr.Length;
		propOrGemIdArr = new int[tempNum];
		
		propOrGemNumForExchangeArr = new int[tempNum];
		propOrGemNeedFakeCoinNumArr = new int[tempNum];
		
		int tempIndex = 0;
		
		int tempNum01 = onceGameFakeCoinCanExchangeNumObjsArr.Length;
		onceGameRewardIdArr = new int[tempNum01];
		
		onceGameRewardNumForExchangeArr = new int[tempNum01];
		onceGameRewardNeedFakeCoinNumArr = new int[tempNum01];
		
		int tempIndex01 = 0;
		
		// Activity ids 1 to 8 are queried. Null entries and entries with no items are skipped, and
		// only the first item of each list is used. If ids 1, 2 and 5 are Type 1 and ids 3 and 4
		// are Type 2, prop rows 0 to 2 take ids 1, 2 and 5, and once-game rows 0 and 1 take ids 3
		// and 4. Rows left unfilled keep zero ids and costs.
		for(int i=0;i<8;i ++){
			int theActiveId01 = i + 1;
			DailyMissonExchange tempExchangeTemp = activitysListMenuManager.Instance.theDailMissionActivity.GetExchange(theActiveId01);
			
			if(tempExchangeTemp != null){
			    if(tempExchangeTemp.ExchangeItemList != null && tempExchangeTemp.ExchangeItemList.Length > 0){
					if(tempExchangeTemp.Type == 1){
						propOrGemIdArr[tempIndex] = tempExchangeTemp.ExchangeItemList[0].Id;
						
						propOrGemNumForExchangeArr[tempIndex] = tempExchangeTemp.ExchangeItemList[0].Num;
						propOrGemNeedFakeCoinNumArr[tempIndex] = tempExchangeTemp.Num;
						
						tempIndex ++;
					}
					else if(tempExchangeTemp.Type == 2){
						onceGameRewardIdArr[tempIndex01] = tempExchangeTemp.ExchangeItemList[0].Id;
						
						onceGameRewardNumForExchangeArr[tempIndex01] = tempExchangeTemp.ExchangeItemList[0].Num;
						onceGameRewardNeedFakeCoinNumArr[tempIndex01] = tempExchangeTemp.Num;
						
						tempIndex01 ++;
					}
				}
			}
			
		}
		
		//propOrGem
		
		for(int i=0;i<tempNum;i ++){
			string propOrGemIcoSptName = GameDate.GetOneWebRewardIcoSptName(propOrGemIdArr[i]);
			string propOrGemNameStr = GameDate.GetOneWebRewardNameStr(propOrGemIdArr[i], propOrGemNumForExchangeArr[i]);
			string propOrGemNeedFakeCoinNumStr = GameDate.GetOneRewardNeedFakeCoinTextStr(propOrGemNeedFakeCoinNumArr[i]);
			
			propOrGemIcoSptArr[i].GetComponent<tk2dSprite>().spriteId = propOrGemIcoSptArr[i].GetComponent<tk2dSprite>().GetSpriteIdByName(propOrGemIcoSptName);
			
			propOrGemNameTextArr[i].GetComponent<TextMesh>().text = propOrGemNameStr;
			
			propOrGemNeedFakeCoinNumTextArr[i].GetComponent<TextMesh>().text = propOrGemNeedFakeCoinNumStr;
		}
		
		//onceGame
		for(int i=0;i<tempNum01;i ++){
			// Once-game rows show their fake-coin cost as digits through numsDsp.
			int tempNum02 = onceGameRewardNeedFakeCoinNumArr[i];
			onceGameFakeCoinCanExchangeNumObjsArr[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(tempNum02);
		}
		
		
		UpdatePropExchangeBtnBgArrAndBtnState();
		
		UpdateOnceGameFakeCoinExchangeBtnBgArrAndBtnState();
	}
	
	/// <summary>
	/// A prop button is enabled with "bt_ty02" when the balance covers its cost, and disabled with
	/// "bt_ty03" otherwise. With a balance of 30 and costs of 20 and 50, the first button is
	/// enabled and the second is disabled. The loop runs over the button array but reads the cost
	/// array, so the two need matching lengths.
	/// </summary>
	void UpdatePropExchangeBtnBgArrAndBtnState(){
		
		if(propExchangeBtnArr == null){
			return;
		}
		
		
		for(int i=0;i<propExchangeBtnArr.Length;i ++){
			int needFakeCoinNum = propOrGemNeedFakeCoinNumArr[i];
			
			bool isCouldPress = false;
			string btnSptName = "bt_ty02";
			
			if(totalFakeCoins >= needFakeCoinNum){
				isCouldPress = true;
				btnSptName = "bt_ty02";
			}
			else{
				isCouldPress = false;
				btnSptName = "bt_ty03";
			}
			
			propExchangeBtnArr[i].GetComponent<tk2dSlicedSprite>().spriteId = propExchangeBtnArr[i].GetComponent<tk2dSlicedSprite>().GetSpriteIdByName(btnSptName);
			
			propExchangeBtnArr[i].GetComponent<tk2dButton>().enabled = isCouldPress;
		}
	}
	
	
	/// <summary>
	/// The enable sign is stored in GameDate. It is set once the once-game balance reaches the cost
	/// while the reward is untaken, and a set sign keeps the button enabled even if the balance
	/// later falls.
	/// </summary>
	void UpdateOnceGameFakeCoinExchangeBtnBgArrAndBtnState(){
		
		if(onceGameFakeCoinExchangeBtnArr == null){
			return;
		}
		
		
		for(int i=0;i<onceGameFakeCoinExchangeBtnArr.Length;i ++){
			int needFakeCoinNum = onceGameRewardNeedFakeCoinNumArr[i];
			
			bool isCouldPress = false;
			string btnSptName = "bt_ty02";
			
			bool isOperateEnableSignChange = false;
			
			if(onceGameFakeCoins >= needFakeCoinNum && GameDate.GetOneRewardExchangeHasTakenForActive01(i) == false){
				isOperateEnableSignChange = true;
				GameDate.SetOneRewardExchangeEnableSign(i, true);
			}
			
			if(isOperateEnableSignChange == true || GameDate.GetOneRewardExchangeEnableSign(i) == true){
				isCouldPress = true;
				btnSptName = "bt_ty02";
			}
			else{
				isCouldPress = false;
				btnSptName = "bt_ty03";
			}
			
			onceGameFakeCoinExchangeBtnArr[i].GetComponent<tk2dSprite>().spriteId = onceGameFakeCoinExchangeBtnArr[i].GetComponent<tk2dSprite>().GetSpriteIdByName(btnSptName);
			
			onceGameFakeCoinExchangeBtnArr[i].GetComponent<tk2dButton>().enabled = isCouldPress;
		}
	}
	
	
	
	/// <summary>
	/// Closing is left entirely to whoever subscribes to CloseBtnPressEvent.
	/// </summary>
	void CloseBtnPress(){
		CloseBtnPressEvent();
	}
	
	/// <summary>
	/// Each handler passes a 1-based row number, which ExchangeOneProp turns into a 0-based index.
	/// </summary>
	void ExchangeBtn1Press(){
		ExchangeOneProp(1);
	}
	
	void ExchangeBtn2Press(){
		ExchangeOneProp(2);
	}
	
	void ExchangeBtn3Press(){
		ExchangeOneProp(3);
	}
	
	void ExchangeBtn4Press(){
		ExchangeOneProp(4);
	}
	
	void ExchangeOneProp(int tappedPropItemBtnId){
		tappedPropItemBtnId -= 1;
		
		int needFakeCoinNum = propOrGemNeedFakeCoinNumArr[tappedPropItemBtnId];
		// The cost is taken from the cached balance and saved, so the button refresh below uses
		// the new amount. A balance of 100 and a cost of 40 leaves 60, which disables any row
		// costing 70.
		totalFakeCoins -= needFakeCoinNum;
		GameDate.SetTotalFakeCoins01(totalFakeCoins);
		GameDate.CheckIsStoreBuriedPointForOneActive(1);
		
		// The gem total display is refreshed only when GameDate reports true for the granted
		// reward.
		if(AddPropOrGemForExchange(tappedPropItemBtnId)){
			//UpdateTotalGem
			activitysListMenuManager.Instance.UpdateTotalGem();
		}
		
		
		
		UpdatePropExchangeBtnBgArrAndBtnState();
		
		
		// Prop rows are recorded as indices 0 to 3.
		BuriedPoint.CollectActivityShuCaiQiYuanDuiHuanPoint(tappedPropItemBtnId);
		
		
		int onceGameRewardId = propOrGemIdArr[tappedPropItemBtnId];
		string propIcoSptName = GameDate.GetOneWebRewardIcoSptName(onceGameRewardId);
		int getRewardNum = propOrGemNumForExchangeArr[tappedPropItemBtnId];
		
		ShowRewardMenu(propIcoSptName, getRewardNum);
	}
	
	
	
	/// <summary>
	/// Looks up the row's id and amount and returns GameDate's result, which the caller uses to
	/// decide on the gem refresh.
	/// </summary>
	bool AddPropOrGemForExchange(int arrIndex){
		int tempNumAdd = propOrGemNumForExchangeArr[arrIndex];
		int rewardId01 = propOrGemIdArr[arrIndex];
		
		bool isPropOrGem = GameDate.AddPropOrGemForExchangeByTotalFakeCoins(rewardId01, tempNumAdd);
		
		return isPropOrGem;
	}
	
	
	
	void OnceGameFakeCoinBtn1Press(){
		ExchangeOneLevelFakeCoinReward(1);
	}
	
	void OnceGameFakeCoinBtn2Press(){
		ExchangeOneLevelFakeCoinReward(2);
	}
	
	void OnceGameFakeCoinBtn3Press(){
		ExchangeOneLevelFakeCoinReward(3);
	}
	
	void OnceGameFakeCoinBtn4Press(){
		ExchangeOneLevelFakeCoinReward(4);
	}
	
	/// <summary>
	/// No coins are deducted for once-game rewards. Instead, the sign is cleared and the reward is
	/// marked taken before the refresh, so the refresh leaves the button disabled.
	/// </summary>
	void ExchangeOneLevelFakeCoinReward(int tappedGetRewardItemBtnId){
		tappedGetRewardItemBtnId -= 1;
		
		GameDate.CheckIsStoreBuriedPointForOneActive(2);
		
		if(AddOnceGameRewardForExchagne(tappedGetRewardItemBtnId)){
			//UpdateTotalGem
			activitysListMenuManager.Instance.UpdateTotalGem();
		}
		
		GameDate.SetOneRewardExchangeEnableSign(tappedGetRewardItemBtnId, false);
		GameDate.SetOneRewardExchangeHasTakenForActive01(tappedGetRewardItemBtnId);
		
		
		UpdateOnceGameFakeCoinExchangeBtnBgArrAndBtnState();
		
		
		// The index is offset by 4, so once-game rows are recorded as 4 to 7 after the prop rows.
		BuriedPoint.CollectActivityShuCaiQiYuanDuiHuanPoint(tappedGetRewardItemBtnId + 4);
		
		int onceGameRewardId = onceGameRewardIdArr[tappedGetRewardItemBtnId];
		string propIcoSptName = GameDate.GetOneWebRewardIcoSptName(onceGameRewardId);
		int getRewardNum = onceGameRewardNumForExchangeArr[tappedGetRewardItemBtnId];
		
		ShowRewardMenu(propIcoSptName, getRewardNum);
	}
	
	/// <summary>
	/// Does the same as AddPropOrGemForExchange, but reads the once-game arrays.
	/// </summary>
	bool AddOnceGameRewardForExchagne(int arrIndex){
		int tempNumAdd = onceGameRewardNumForExchangeArr[arrIndex];
		int rewardId01 = onceGameRewardIdArr[arrIndex];
		
		bool isPropOrGem = GameDate.AddPropOrGemForExchangeByTotalFakeCoins(rewardId01, tempNumAdd);
		
		return isPropOrGem;
	}
	
}
