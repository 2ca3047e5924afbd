using UnityEngine;

/// <summary>
/// One of the seven day cards in the sign-in panel (rewardRegistDock). State 0 is a day not reached
/// yet, 1 is today's reward waiting to be claimed, 2 is a day already passed or claimed.
/// </summary>
public class oneDayForReg : MonoBehaviour {
	public GameObject notReachedMaskObj;	// grey cover on days still ahead
	public GameObject todayLightObj;		// glow on the day to claim
	public GameObject hasGetSignObj;		// tick on days passed or claimed
	
	public int dayNo;
	public int showState;
	
	public void ShowOneDayPart (int theDayNo, int theShowState) {
		dayNo = theDayNo;
		showState = theShowState;
		
		notReachedMaskObj.SetActive(showState == 0);
		todayLightObj.SetActive(showState == 1);
		hasGetSignObj.SetActive(showState == 2);
	}
}
