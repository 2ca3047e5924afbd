/*
 * Settings popup: InitSetting binds the UI camera to the popup and its three buttons and sets up
 * the music and sound toggles. Closing raises the close event, then destroys the popup.
 */
using UnityEngine;

public class settingPfb : MonoBehaviour {
	
	public delegate void closeSettingMenuBtnHandleEvent();
	public event closeSettingMenuBtnHandleEvent closSettingMenuBtnEvent;
	
	bool hasInit;
	public GameObject musicBtn;
	public GameObject soundBtn;
	public GameObject closeSelfBtn;
	
	void Start() {
    }
	
	public void InitSetting() {
		// Repeat calls do nothing once hasInit is set.
		if(hasInit) return;
		
		hasInit = true;
		// Needs a scene object named tk2dCamera carrying a tk2dCamera component.
		Camera uiCamera = (GameObject.Find("tk2dCamera").transform.GetComponent<tk2dCamera>()).camera;
		transform.GetComponent<tk2dCameraAnchor>().AnchorCamera = uiCamera;
		musicBtn.GetComponent<tk2dButton>().viewCamera = uiCamera;
		soundBtn.GetComponent<tk2dButton>().viewCamera = uiCamera;
		closeSelfBtn.GetComponent<tk2dButton>().viewCamera = uiCamera;
		musicBtn.GetComponent<musicAndSoundControl>().InitSelf(true);
		soundBtn.GetComponent<musicAndSoundControl>().InitSelf(false);
	}
	
	//点击关闭按钮
	public void CloseBtnPress () {
		// Listeners run before the object is destroyed.
		closSettingMenuBtnEvent();

        Destroy(gameObject);
	}
}
