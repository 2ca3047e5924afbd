/*
 * Shows the text for a numeric error state, taken from GameDate and written into a TextMesh. The
 * button camera is assigned on the first InitSelf call only. The close button only raises
 * playCancelSoundEvent, so hiding the menu is left to the listener.
 */
using UnityEngine;

public class errorTipMenu : MonoBehaviour {
	
	public GameObject greyBgObj;
	
	
	public GameObject okBtnObj;
	
	public GameObject tipTextObj;
	
	
	public Camera theBtnViewCamera;

	public delegate void playCancelSoundHandleEvent();
	public event playCancelSoundHandleEvent playCancelSoundEvent;
	
	

	
	bool hasInitSelf;
	
	
	
	public void InitSelf (int errorState) {
		// Cameras are copied once, so a camera assigned after the first call is not applied.
		if (!hasInitSelf) {
			if (theBtnViewCamera != null) {
				greyBgObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
				okBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
			}
			hasInitSelf = true;
		}
		
		ShowTipText(errorState);
	}
	
	
	
	void ShowTipText (int errorState) {
		string theText = GameDate.GetErrorStringByErrorState(errorState);
		
		GameDate.SetOneTextMesh (tipTextObj.GetComponent<TextMesh>(), theText, 11);	// 字符和图片难以统一，用几乎可以等效的文本取代失败（提示时是文本，成功时是图片）
	}
	
	
	
	void CloseBtnPress () {
		playCancelSoundEvent();
	}
	
	
}
