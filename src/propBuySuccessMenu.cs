/*
 * Shows a purchase confirmation with the bought item's icon and amount, and hides itself when OK
 * is pressed.
 */
using UnityEngine;

public class propBuySuccessMenu : MonoBehaviour
{
	public GameObject greyBgObj;
	public GameObject okBtnObj;
	
	public GameObject iapIcoObj;
	public GameObject numsObj;
	
	public Camera theBtnViewCamera;
	
	public delegate void playCancelSoundHandleEvent();//播放关闭音效的 事件委托
	public event playCancelSoundHandleEvent playCancelSoundEvent;//播放关闭音效的 事件
	
	private bool hasInitSelf;
	
	public void InitPropSuccessMenu(string propIcoSptName, int propNum)
	{
		// Cameras are bound on the first call only, and only if theBtnViewCamera is set; the icon
		// and amount refresh on every call.
		if(hasInitSelf == false)
		{
			if(theBtnViewCamera != null)
			{
				greyBgObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
				okBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
			}
			
			hasInitSelf = true;
		}
		
		ShowIcoAndNums(propIcoSptName, propNum);
	}
	
	void ShowIcoAndNums(string propIcoSptName, int propNum)
	{
		tk2dSprite curSpt = iapIcoObj.GetComponent<tk2dSprite>();
		curSpt.spriteId = curSpt.GetSpriteIdByName(propIcoSptName);
		
		numsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(propNum);
	}
	
	
	//BtnCross对象按下方法 ok button on click handler
	void OkBtnPress()
	{
		// Listeners play the sound before the menu deactivates itself.
		playCancelSoundEvent();
		
		this.gameObject.SetActive(false);
	}
}
