/*
 * Lets the player redeem a VIP reward code from the main menu and shows what it granted. The
 * button handler asks the platform for the code and turns on listening. Update then polls the
 * status set by unityPlatformMessageHandle and consumes it by resetting it to None. On success it
 * builds or reuses a reward popup, fills its icon slots from the reward string and passes each
 * shown reward to GameDate.AddAndStoreReward.
 */
using UnityEngine;

public class vipInputRewardControl : MonoBehaviour {

	public Camera thePopMenuAnchorCamera;
	
	private string rewardIdStr1;
	private string rewardTypeStr1;
	private string rewardNumStr1;
	
	private string rewardIdStr2;
	private string rewardTypeStr2;
	private string rewardNumStr2;
	
	private string rewardIdStr3;
	private string rewardTypeStr3;
	private string rewardNumStr3;
	
	private string rewardIdStr4;
	private string rewardTypeStr4;
	private string rewardNumStr4;
	
	private string rewardIdStr5;
	private string rewardTypeStr5;
	private string rewardNumStr5;
	
	private string rewardIdStr6;
	private string rewardTypeStr6;
	private string rewardNumStr6;
	
	private Transform myTrans;
	
	/// <summary>
	/// True from a successful redemption until the popup closes; also cleared on failure.
	/// </summary>
	public static bool isShowingVipInputRewardMenuSign=false;
	
	private bool isNeedListen;
	void OnGUI ()
	{
	}
	
	void Update ()
	{
		if(isNeedListen){
			if(unityPlatformMessageHandle.inputRewardResultType==unityPlatformMessageHandle.UnityPlatformInputRewardType.Success){
				// Listening stops and the status is reset before handling, so each result is
				// handled once.
				isNeedListen=false;
				isShowingVipInputRewardMenuSign=true;
				unityPlatformMessageHandle.inputRewardResultType=unityPlatformMessageHandle.UnityPlatformInputRewardType.None;
				GetVipRewardSuccess();
			}else if(unityPlatformMessageHandle.inputRewardResultType==unityPlatformMessageHandle.UnityPlatformInputRewardType.Fail){
				isNeedListen=false;
				isShowingVipInputRewardMenuSign=false;
				unityPlatformMessageHandle.inputRewardResultType=unityPlatformMessageHandle.UnityPlatformInputRewardType.None;
				GetVipRewardFail();
			}
		}
	}
	
	void VipBtnPressInMainMenu ()
	{
		
		// Ignores the press outside the main scene, or while the quit dialog, settings menu or
		// registration machine is showing.
		if(GameDate.GetCurrentSceneIndex()!=GameDate.SceneName.Main || 
			mainMenu.Instance.QuitApp.activeSelf || 
			(mainMenu.Instance.settingMenuObj!=null && mainMenu.Instance.settingMenuObj.activeSelf) 
			|| (registDock.instance!=null && registDock.instance.GetIsShowingRegistMachineForRegist())){
			return;
		}
		
		
		// myTrans is cached here, before listening starts, so it is set by the time the success
		// path parents the popup under its parent.
		if(myTrans==null){
			myTrans=transform;
		}
		
		if(!myTrans.gameObject.activeSelf){
			return;
		}
		
		isNeedListen=true;
		PlatformInterface.getInstance().inputRewardKey();
	}


	private void GetVipRewardFail ()
	{
	}
	
	private GameObject getRewardMenuObj;
	private void GetVipRewardSuccess ()
	{
		if(getRewardMenuObj==null){
			// Built on the first success only; later successes reactivate the same popup, whose
			// cancel event is wired once.
			getRewardMenuObj=Instantiate(Resources.Load("getVipRewardsMenuPfb")) as GameObject;
			getRewardMenuObj.transform.parent=myTrans.parent;
			getRewardMenuObj.transform.localPosition=new Vector3(0.0f,0.0f,-5.0f);
			
			getRewardMenuObj.GetComponent<getVipRewardsMenuPfb>().theBtnViewCamera=thePopMenuAnchorCamera;
			getRewardMenuObj.GetComponent<getVipRewardsMenuPfb>().playCancelSoundEvent+=new getVipRewardsMenuPfb.playCancelSoundHandleEvent(CloseGetRewardMenu);
		}
		
		getRewardMenuObj.SetActive(true);
		getRewardMenuObj.GetComponent<getVipRewardsMenuPfb>().InitGetRewardMenu();
		InitRewardsInGetRwardMenu(unityPlatformMessageHandle.vipRewardsStr);
	}
	
	private void InitRewardsInGetRwardMenu (string vipRewardsListStr)
	{
		// The expected form is id*type*count entries joined by '|', such as 101*2*5|7*1*30. A
		// string with no '|' hides the popup, even if it holds one entry.
		if(vipRewardsListStr==null || vipRewardsListStr.Length==0 || !vipRewardsListStr.Contains("|")){
			getRewardMenuObj.SetActive(false);
			return;
		}
		
		int xSpIcoArrLen=getRewardMenuObj.GetComponent<getVipRewardsMenuPfb>().GetIcoArrLen();
		int xSpIcoIndex=0;
		
		string [] mailRewardsArr=vipRewardsListStr.Split(new char[]{'|'},System.StringSplitOptions.RemoveEmptyEntries);
		foreach(string rewardStr in mailRewardsArr){
			string [] rewardSigArr=rewardStr.Split(new char[]{'*'});
			// Entries beyond the popup's icon slots are neither shown nor stored. A segment
			// without three numeric '*' parts makes the index or int.Parse throw.
			if(xSpIcoIndex<xSpIcoArrLen){
				int rewardId = int.Parse(rewardSigArr[0]);
				int rewardType = int.Parse(rewardSigArr[1]);
				int rewardNum = int.Parse(rewardSigArr[2]);
				string spRewardNameStr=GameDate.GetMailRewardIcoSptName(rewardId,rewardType);
				getRewardMenuObj.GetComponent<getVipRewardsMenuPfb>().ShowIcoAndNums(xSpIcoIndex,spRewardNameStr,rewardNum);
				
				xSpIcoIndex++;
				
				GameDate.AddAndStoreReward(rewardId,rewardNum);
			}else{
				break;
			}
		}
	}
	
	private void CloseGetRewardMenu ()
	{
		isShowingVipInputRewardMenuSign=false;
		// The flag clears on every close, but the cancel sound plays only if the popup was still
		// showing.
		if(!getRewardMenuObj.activeSelf){
			return;
		}else{
			getRewardMenuObj.SetActive(false);
			mainMenu.Instance.PlaySoundOfCancelS();
		}
	}
}
