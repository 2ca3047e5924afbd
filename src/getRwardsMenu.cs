/*
 * Displays reward icons with counts, where each slot pairs the icon object and the number display
 * at the same index. InitGetRewardMenu hides every icon and, on its first call, gives the buttons
 * the view camera. Callers then fill slots with ShowIcoAndNums, using GetIcoArrLen to stay in
 * range.
 */
using UnityEngine;

public class getRwardsMenu : MonoBehaviour {
	
	public GameObject greyBgObj;

	public GameObject okBtnObj;
	
	public GameObject[] iapIcoObjArr;	// 由于道具和宝石的图片大小不一，切换sptId时可能出现位置错误
	public GameObject[] numsObjArr;

	public Camera theBtnViewCamera;

	public delegate void playCancelSoundHandleEvent();
	public event playCancelSoundHandleEvent playCancelSoundEvent;
	
	
	
	bool hasInitSelf;
	
	


	public void InitGetRewardMenu () {
		
		if (!hasInitSelf) {
			if (theBtnViewCamera != null) {
				greyBgObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
				okBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
			}
			hasInitSelf = true;
		}
		
		
		HideAllRewards();
	}
	
	
	
	/// <summary>
	/// icoArrIndex must be valid for both arrays. HideAllRewards hides only the icons, never the
	/// number objects.
	/// </summary>
	public void ShowIcoAndNums (int icoArrIndex, string icoSptName, int rNum) {
		iapIcoObjArr[icoArrIndex].SetActive(true);
		iapIcoObjArr[icoArrIndex].GetComponent<tk2dSprite>().spriteId = iapIcoObjArr[icoArrIndex].GetComponent<tk2dSprite>().GetSpriteIdByName(icoSptName);
		numsObjArr[icoArrIndex].GetComponent<numsDsp>().SetNumsArrFromHighToLow(rNum);
	}
	
	
	public int GetIcoArrLen () {
		// A missing array counts as zero slots, so callers show nothing.
		if (iapIcoObjArr == null) {
			return 0;
		} else {
			return iapIcoObjArr.Length;
		}
	}
	
	
	
	void HideAllRewards () {
		if (iapIcoObjArr != null) {
			for (int i = 0; i < iapIcoObjArr.Length; i ++) {
				iapIcoObjArr[i].SetActive(false);
			}
		}
	}
	
	
	
	void OkBtnPress () {
		// Presses are ignored while achiCheckObj.Instance.showingState is nonzero. Otherwise only
		// the cancel-sound event is raised, and its listener decides what happens next.
		if (achiCheckObj.Instance.showingState != 0) {
			return;
		}
		playCancelSoundEvent();
	}
	
	
}
