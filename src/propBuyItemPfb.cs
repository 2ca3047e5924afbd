/*
 * Shows one purchasable item in a shop list and reports its number through buyBtnPressEvent when
 * its buy button is pressed. InitSelf must run first: it binds the button to the camera and stores
 * the number and price the getters return.
 */
using UnityEngine;

public class propBuyItemPfb : MonoBehaviour
{
	public GameObject icoObj;
	public GameObject infoSptObj;
	public GameObject numsObj;
	public GameObject priceNumsObj;
	public GameObject buyBtnObj;
	
	
	public delegate void buyBtnPressHandleEvent(int onePropNo); //购买按钮事件委托
	public event buyBtnPressHandleEvent buyBtnPressEvent; //购买按钮事件
	
	
	private int thePropNo;
	private int thePropPrice;
	
	
	public void InitSelf(int onePropNums, int onePropPrice, string onePropIcoSptName, string onePropInfoSptName, int onePropNo, Camera theCamera)
	{
		buyBtnObj.GetComponent<tk2dButton>().viewCamera = theCamera;
		
		thePropNo = onePropNo;
		thePropPrice = onePropPrice;
		
		
		// These two icon names are drawn at 0.7 scale; other icons keep whatever scale the sprite
		// already has.
		if(onePropIcoSptName.Equals("shop_icon09") || onePropIcoSptName.Equals("shop_icon10"))
		{
			icoObj.GetComponent<tk2dSprite>().scale = new Vector3( 0.7f, 0.7f, 1f );
		}
		
		icoObj.GetComponent<tk2dSprite>().spriteId = icoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(onePropIcoSptName);
		infoSptObj.GetComponent<tk2dSprite>().spriteId = infoSptObj.GetComponent<tk2dSprite>().GetSpriteIdByName(onePropInfoSptName);
		// The quantity starts at slot 0 with its highest digit, and the price starts with its
		// units digit.
		numsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(onePropNums);
		priceNumsObj.GetComponent<numsDsp>().SetNumsArr(onePropPrice);
	}
	
	
	//购买按钮按下方法
	void BuyBtnPress()
	{
		// Presses are ignored while limitShopActivityMenu.blnDragging is set.
		if(limitShopActivityMenu.blnDragging)
		{
			return;
		}
		
		buyBtnPressEvent(thePropNo);
	}
	
	
	
	public int GetThePropNo()
	{
		return thePropNo;
	}
	
	public int GetThePropPrice()
	{
		return thePropPrice;
	}
	
}
