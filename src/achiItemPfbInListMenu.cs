/*
 * Fills one row of the achievement list for a single achievement id, reading every value from
 * GameDate: the icon, an order sprite, the reward icon and count, and an optional progress bar
 * with a percentage. InitSelf stores the id, sets the icon scales and draws the row, while
 * UpdateOneAchiItem redraws from fresh GameDate values without the first-draw guard. A completed
 * achievement shows its own icon on one of three icon objects, chosen by id range. An incomplete
 * one shows a fixed placeholder sprite on the first object at full scale.
 */
using UnityEngine;

public class achiItemPfbInListMenu : MonoBehaviour {
	
	
	public GameObject achiIcoObj1;
	public GameObject achiIcoObj2;
	public GameObject achiIcoObj3;
	public GameObject achiOrderObj;
	public GameObject rewardIcoObj;
	public GameObject rewardNumsObj;
	public GameObject percentPartObj;
	public GameObject percentLineObj;
	public GameObject completeCircleObj;
	public GameObject percentNumsObj;
	
	
	/// <summary>
	/// Re-read from GameDate on every InitSelf and UpdateOneAchiItem call, before anything is
	/// drawn.
	/// </summary>
	public bool hasFinishSelfAchi;
	
	
	bool hasInitSelfSign;
	int theAchiId;
	
	Vector3 achiIcoScale;
	Vector3 propScale_rewardIcoObj;
	Vector3 gemScale_rewardIcoObj;
	
	
	
	public void InitSelf (int achiId) {
		theAchiId = achiId;
		hasFinishSelfAchi = GameDate.GetOneAchiCompleteSign(theAchiId);
		// A row that has been drawn once and whose achievement is complete is left untouched by
		// later InitSelf calls, and any other case redraws it. Completion is still re-read above,
		// so hasFinishSelfAchi stays current even when the redraw is skipped.
		if (!hasInitSelfSign || !hasFinishSelfAchi) {
			hasInitSelfSign = true;
			InitValues();
			InitOneAchiItem();
		}
	}
	
	
	
	/// <summary>
	/// Redraws unconditionally. The scale fields are set only by InitValues through InitSelf, so
	/// calling this first leaves them at Vector3.zero and a completed icon would be drawn at zero
	/// scale.
	/// </summary>
	public void UpdateOneAchiItem() {
		hasFinishSelfAchi = GameDate.GetOneAchiCompleteSign(theAchiId);
		InitOneAchiItem();
	}
	
	
	
	void InitValues() {
		achiIcoScale = new Vector3(0.35f, 0.35f, 1);
		
		propScale_rewardIcoObj = new Vector3(0.6f, 0.6f, 1);
		gemScale_rewardIcoObj = new Vector3(0.6f, 0.6f, 1);
	}
	
	
	
	void InitOneAchiItem () {
		
		string spriteName = "icon_hg06";
		if (hasFinishSelfAchi) {
			spriteName = GameDate.GetAchievementIcoName(theAchiId);
			
			// Exactly one of the three icon objects is active after this branch.
			int icoSptColl = GetAchiIcoSptColl();
			if (icoSptColl == 1) {
				achiIcoObj1.SetActive(true);
				achiIcoObj2.SetActive(false);
				achiIcoObj3.SetActive(false);
				
				achiIcoObj1.GetComponent<tk2dSprite>().scale = achiIcoScale;
				achiIcoObj1.GetComponent<tk2dSprite>().spriteId = achiIcoObj1.GetComponent<tk2dSprite>().GetSpriteIdByName(spriteName);
				
				
			} else if (icoSptColl == 2) {
				achiIcoObj1.SetActive(false);
				achiIcoObj2.SetActive(true);
				achiIcoObj3.SetActive(false);
				
				achiIcoObj2.GetComponent<tk2dSprite>().scale = achiIcoScale;
				achiIcoObj2.GetComponent<tk2dSprite>().spriteId = achiIcoObj2.GetComponent<tk2dSprite>().GetSpriteIdByName(spriteName);
				
			} else {	// = 3
				achiIcoObj1.SetActive(false);
				achiIcoObj2.SetActive(false);
				achiIcoObj3.SetActive(true);
				
				achiIcoObj3.GetComponent<tk2dSprite>().scale = achiIcoScale;
				achiIcoObj3.GetComponent<tk2dSprite>().spriteId = achiIcoObj3.GetComponent<tk2dSprite>().GetSpriteIdByName(spriteName);
			}
		} else {
			// Incomplete achievements always use the first icon object and the placeholder sprite
			// at scale 1, not the 0.35 scale used for earned icons.
			achiIcoObj1.SetActive(true);
			achiIcoObj2.SetActive(false);
			achiIcoObj3.SetActive(false);
			
			achiIcoObj1.GetComponent<tk2dSprite>().scale = new Vector3(1, 1, 1);
			achiIcoObj1.GetComponent<tk2dSprite>().spriteId = achiIcoObj1.GetComponent<tk2dSprite>().GetSpriteIdByName(spriteName);
		}
		
		
		string theSptName = GameDate.GetAchievementOrderSptNameInAchiListMenu(theAchiId);
		achiOrderObj.GetComponent<tk2dSprite>().spriteId = achiOrderObj.GetComponent<tk2dSprite>().GetSpriteIdByName(theSptName);
		// The order sprite's position also depends on the id, so it is reset on every draw.
		achiOrderObj.transform.localPosition = GameDate.GetOneAchiItemOrderSptLocalPos(theAchiId);
		
		string rwardIcoName = GameDate.GetAchiRewardIcoNameByAchiId(theAchiId);
		rewardIcoObj.GetComponent<tk2dSprite>().spriteId = rewardIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(rwardIcoName);
		// The reward scale is chosen from whether the reward is gems or a prop.
		if (GameDate.IsOneAchiRewardGem(theAchiId)) {
			rewardIcoObj.GetComponent<tk2dSprite>().scale = gemScale_rewardIcoObj;
		} else {
			rewardIcoObj.GetComponent<tk2dSprite>().scale = propScale_rewardIcoObj;
		}
		
		int rwardNums = GameDate.GetAchiRewardNumsByAchiId(theAchiId);
		rewardNumsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(rwardNums);
		
		
		if (GameDate.IsShowPercentPartInAchiListMenu(theAchiId)) {
			percentPartObj.SetActive(true);
			
			int currNum = GameDate.GetOneAchiCurrNum (theAchiId);
			int theTotal = GameDate.GetOneAchiCompleteNeedNum(theAchiId);
			// currNum*100/theTotal is integer division, so the percentage is truncated before
			// scaling. For example, 3 of 7 gives 300/7 = 42, which becomes 0.42.
			float ratio = currNum*100/theTotal*0.01f;
			// Progress past the target is capped. For example, 9 of 7 gives 900/7 = 128, which
			// becomes 1.28 and is then capped to 1.
			ratio = ratio > 1 ? 1 : ratio;
			
			
			if (ratio < 1) {
				// The clip rect width is the filled fraction of the bar, so a ratio of 0.42 shows
				// the left 42 percent.
				percentLineObj.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, ratio, 1);
			} else {
				// 显示完全圆，或不显示此obj
				percentLineObj.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, 1);
			}
			
			// The ratio is already truncated to whole percents, so rounding gives back that
			// integer (0.42 becomes 42). A capped ratio shows 100.
			int percentNums = (int)Mathf.Round(ratio*100);
			percentNumsObj.GetComponent<numsDsp>().SetNumsArr(percentNums);
		} else {
			percentPartObj.SetActive(false);
		}
	}
	
	
	
	/// <summary>
	/// Maps the id to an icon object: ids 1 to 5 map to 1, ids 6 to 14 map to 2, and 0, negative
	/// ids and 15 upward map to 3.
	/// </summary>
	int GetAchiIcoSptColl () {
		if (theAchiId >= 1 && theAchiId <= 5) {
			return 1;
		} else if (theAchiId >= 6 && theAchiId <= 14) {
			return 2;
		} else {
			return 3;
		}
	}
	
	
}
