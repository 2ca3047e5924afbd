/*
 * Confirmation panel with OK and close buttons that reports each press through its own event;
 * InitSelf must pass in the camera the buttons use.
 */
using UnityEngine;

public class isPayGemToPlayActive01Menu : MonoBehaviour {

	/// okBtnObj
	public GameObject okBtnObj;
	
	/// closeBtnObj
	public GameObject closeBtnObj;
	
	public delegate void closeIsPayGemMenuHandleEvent();
	public event closeIsPayGemMenuHandleEvent closeIsPayGemMenuEvent;
	
	public delegate void okForPayGemBtnPressHandleEvent();
	public event okForPayGemBtnPressHandleEvent okForPayGemBtnPressEvent;
	
	public void InitSelf(Camera theBtnAnchorCamera){
		okBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnAnchorCamera;
		closeBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnAnchorCamera;
	}
	
	/// <summary>
	/// Both handlers only raise their events, leaving the response to the subscribing menu.
	/// </summary>
	void CloseButtonPress(){
		closeIsPayGemMenuEvent();
	}
	
	void GetButtonPress(){
		okForPayGemBtnPressEvent();
	}
}
