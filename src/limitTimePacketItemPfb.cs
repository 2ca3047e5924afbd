/*
 * Fills in one limited-time packet row and reports its buy press. InitOneItemForLimitPacket stores
 * the id and price and points the buy button at the given camera. It then picks the price and tip
 * sprites by price and fills the award slots. BuyBtnPress raises tapBuyOneLmtPacketItemBtnEvent
 * with the stored id.
 */
using UnityEngine;
using T.Cheat.Type;
using T.Cheat.Manager;

public class limitTimePacketItemPfb : MonoBehaviour {

	public GameObject priceObj;
	public GameObject tipObj;			
	public GameObject buyBtnBgObj;
	
	//--Get awards part
	public GameObject[] awardsIcoArr;
	/// <summary>
	/// Parallel to awardsIcoArr: slot i shows its icon in awardsIcoArr[i] and its count in
	/// awardsNumArr[i].
	/// </summary>
	public GameObject[] awardsNumArr;

	private int lmtTimePacketItemId;
	private int packetItemPrice;

	public delegate void tapBuyOneLmtPacketItemBtnHandleEvent(int theLmtPacketItemId);
	public event tapBuyOneLmtPacketItemBtnHandleEvent tapBuyOneLmtPacketItemBtnEvent;

	public void InitOneItemForLimitPacket(int theLmtTimePacketItemId, int packetPrice, LimitPacket.LPacketItem[] awardsArr, Camera theBtnCamera){

		lmtTimePacketItemId = theLmtTimePacketItemId;
		packetItemPrice = packetPrice;
		Debug.Log("Init one itemForLmtPacket, itemId="+lmtTimePacketItemId+", price="+packetItemPrice);
		buyBtnBgObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
		InitPacketPriceObj();
		InitPacketTipObj();
		InitGetAwardPart(awardsArr);		
	}

	/// <summary>
	/// The price sprite is skipped when priceObj is unset; the tip sprite is chosen from the same
	/// price.
	/// </summary>
	void InitPacketPriceObj(){

		if (priceObj != null) {
			string priceSptName = GameDate.GetLmtTimePacketPriceSptName(packetItemPrice);
			priceObj.GetComponent<tk2dSprite>().spriteId =  priceObj.GetComponent<tk2dSprite>().GetSpriteIdByName(priceSptName);
		}
	}

	void InitPacketTipObj(){
		string packetTipSptName = GameDate.GetLmtTimePacketTipSptNameByPrice(packetItemPrice);
		tipObj.GetComponent<tk2dSprite>().spriteId =  tipObj.GetComponent<tk2dSprite>().GetSpriteIdByName(packetTipSptName);
	}

	void InitGetAwardPart(LimitPacket.LPacketItem[] awardsArr){
		// A null or empty award list returns before the loop, leaving the slots as the prefab had
		// them.
		if (awardsArr == null || awardsArr.Length == 0) {
			return;
		}

		// Slots past the award count are hidden and awards past the slot count are not shown; for
		// example, 4 slots and 2 awards show slots 0 and 1 and hide 2 and 3.
		for (int i=0; i<awardsIcoArr.Length; i++) {
			if (i < awardsArr.Length) {
				int awardType = awardsArr[i].Type;
				int awardId = awardsArr[i].Id;
				int awardNum = awardsArr[i].Num;
				
				string awardIcoSptName = GameDate.GetMailRewardIcoSptName(awardId, awardType);
				
				awardsIcoArr[i].SetActive(true);
				awardsIcoArr[i].GetComponent<tk2dSprite>().spriteId = awardsIcoArr[i].GetComponent<tk2dSprite>().GetSpriteIdByName(awardIcoSptName);
				awardsNumArr[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(awardNum);
			}else{
				awardsIcoArr[i].SetActive(false);
			}//End if
		}//End for
	}

	void BuyBtnPress(){
		tapBuyOneLmtPacketItemBtnEvent(lmtTimePacketItemId);	//在activitypackageListMenu中处理，购买限时礼包
	}

}
