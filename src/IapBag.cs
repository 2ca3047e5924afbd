/*
 * Opens a buy-special-bag menu for the bag index given by InitBuySpecialBagBtn, and passes the
 * menu's events on to its own subscribers. A press is ignored while the gameReadyScene object
 * reports _isStart, or while a new-level tutorial that cannot be closed is showing. A tutorial
 * that can be closed is closed first. The menu prefab is loaded from Resources on the first press
 * and reused after that, and it is initialized on each press with the index, the view camera and a
 * scene object chosen by the current scene. Handlers are attached to the menu's events only on the
 * first press.
 */
using UnityEngine;

public class IapBag : MonoBehaviour {

	private int specialBagIndex;
	//set from parent
	public delegate void closeBuySpecialBagMenuDoneHandleEvent();
	public event closeBuySpecialBagMenuDoneHandleEvent closeBuySpecialBagMenuDoneEvent;
	
	public delegate void closeMenuPlaySoundHandleEvent();
	public event closeMenuPlaySoundHandleEvent closeMenuPlaySoundEvent;
	
	public delegate void playWindowSoundHandleEvent();
	public event playWindowSoundHandleEvent playWindowSoundEvent;
	
	private GameObject buySpecialBagMenuObj;
	
	public delegate void updateTotalGemHandleEvent();
	public event updateTotalGemHandleEvent updateTotalGemEvent;

	//other component
	public Camera viewCamera;

	/// <summary>
	/// Guards the handler registration below. The menu object is cached, so adding handlers on
	/// every press would stack duplicates and raise each relayed event several times.
	/// </summary>
	private bool hasInitSign = false;

	public void InitBuySpecialBagBtn(int theSpecialBagIndex){
		specialBagIndex = theSpecialBagIndex;
	}

	public void OpenIapBagBtnPress(){
		//A01:check statue

		//user is storing gems in the now gameReadyScene
		GameObject gameReadySceneObj = GameObject.Find("gameReadyScene");
		if(gameReadySceneObj != null && gameReadySceneObj.GetComponent<gameReadyScene>()._isStart){
			return;
		}

		//user is viewing new lv tutorial
		if(GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady && tutorialPfb.isShowingTutorial && GameObject.Find("tutorialPfb") != null && !tutorialPfb.IsShowingCanCloseTutorial){
			return;
		}
		CloseTutorial();
		//A02:create bag obj
		if(buySpecialBagMenuObj == null){
			buySpecialBagMenuObj = Instantiate(Resources.Load("buySpecialBagMenuPfb")) as GameObject;
		}
		
		//A03:init bag obj
		if(GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady && GameObject.Find("gameReadyScene") != null){

			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(specialBagIndex, viewCamera, GameObject.Find("gameReadyScene"));
			// Moves the menu to z -250 while keeping its x and y, the same as the daily-mission
			// branch does.
			buySpecialBagMenuObj.transform.position = new Vector3(buySpecialBagMenuObj.transform.position.x, buySpecialBagMenuObj.transform.position.y, -250);
		}else if(GameDate.GetCurrentSceneIndex() == GameDate.SceneName.BigLv
		         && activitysListMenuManager.Instance.currListShowingPageState == AListShowState.ShowActivityPage_dailyMisson
		         && activitysListMenuManager.Instance.currDailyMissionPageShowState == DailyMissionPageShowState.ShowGameReadyMenu
		         && GameObject.Find("gameReadySceneForDailyMissionActivity") != null){

			GameObject dailyMissionGameReadyObj = GameObject.Find("gameReadySceneForDailyMissionActivity");
			// The daily-mission ready object is hidden before it is handed to the menu as its
			// context object.
			dailyMissionGameReadyObj.SetActive(false);
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(specialBagIndex, viewCamera, dailyMissionGameReadyObj);
			buySpecialBagMenuObj.transform.position = new Vector3(buySpecialBagMenuObj.transform.position.x, buySpecialBagMenuObj.transform.position.y, -250);
		}else{
			// In any other scene or state, the menu gets no context object.
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(specialBagIndex, viewCamera, null);
		}
	 
		//A04:register listen
		if(!hasInitSign){
			hasInitSign = true;
			
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeBuySpecialBagMenuBtnPressEvent += CloseBuySpecialBagMenuDone;
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeMenuPlaySoundEvent += PlaySoundOfCloseMenu;
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().playWindowSoundEvent += PlaySoundOfPopupWindowMenu;
			buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().updateTotalGemEvent += UpdateTotalGemLabel;
		}
	}
	private void CloseTutorial(){
		//user is viewing new prop tutorial
		if(GameDate.GetCurrentSceneIndex() == GameDate.SceneName.GameReady && tutorialPfb.isShowingTutorial && GameObject.Find("tutorialPfb") != null){
			
			if(tutorialPfb.IsShowingCanCloseTutorial){
				GameObject tutorialPfbObj = GameObject.Find("tutorialPfb");
				tutorialPfbObj.GetComponent<tutorialPfb>().CloseTutorial();
			}
		}
	}
	private void CloseBuySpecialBagMenuDone(){
		// Invoke finds the method by its name string, so renaming CloseBuySpBgMenuDone breaks this
		// 0.2 second delayed close without any compile error.
		Invoke("CloseBuySpBgMenuDone", 0.2f);
	}
	private void CloseBuySpBgMenuDone(){
		// The close sound event is raised before the close-done event.
		closeMenuPlaySoundEvent();
		closeBuySpecialBagMenuDoneEvent();
	}
	private void PlaySoundOfCloseMenu(){
		closeMenuPlaySoundEvent();
	}
	private void PlaySoundOfPopupWindowMenu(){
		playWindowSoundEvent();
	}
	private void UpdateTotalGemLabel(){
		updateTotalGemEvent();
	}
}
