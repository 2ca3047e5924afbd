/*
 * Fills the target panel of the game-ready screen from GameTargetDate. oneSelectLevelTargetNums
 * picks which of the four layouts, for one to four targets, is active, and each slot index i gets
 * the icon and number of target i. InitSelf records GameDate.bigLevelIndex, sets the layout, fills
 * it and then sets hasInit. UpdateTargets refills the icons and numbers only, and leaves the
 * active layout as it is. A target count outside 1 to 4 changes no layout and fills nothing.
 */
using UnityEngine;

public class targetPartInGameReady : MonoBehaviour {

	public GameObject t4MenuObj;
	public GameObject t3MenuObj;
	public GameObject t2MenuObj;
	public GameObject t1MenuObj;

	public GameObject[] icoObjArr_t4Menu;
	public GameObject[] numsObjArr_t4Menu;
	
	public GameObject[] icoObjArr_t3Menu;
	public GameObject[] numsObjArr_t3Menu;
	
	public GameObject[] icoObjArr_t2Menu;
	public GameObject[] numsObjArr_t2Menu;
	
	public GameObject[] icoObjArr_t1Menu;
	public GameObject[] numsObjArr_t1Menu;
	
	/// <summary>
	/// False while InitSelf is filling the panel, and true after it finishes.
	/// </summary>
	public bool hasInit = false;

	public int currBigLvNo;

	public void InitSelf(){
		hasInit = false;
		currBigLvNo = GameDate.bigLevelIndex;

		ShowUsefulTargetObjs();

		InitIcos(GameTargetDate.oneSelectLevelTargetNums);
		InitNums(GameTargetDate.oneSelectLevelTargetNums);
		hasInit = true;
	}
	public void UpdateTargets(){
		// Layouts are switched only in InitSelf, so this refill relies on the target count being
		// the one InitSelf saw.
		InitIcos(GameTargetDate.oneSelectLevelTargetNums);
		InitNums(GameTargetDate.oneSelectLevelTargetNums);
	}
	private void ShowUsefulTargetObjs(){
		int targetNums = GameTargetDate.oneSelectLevelTargetNums;
		// Exactly one of the four layouts is made active for counts 1 to 4. Any other count leaves
		// all four as they were.
		if(targetNums == 1){
			t1MenuObj.SetActive(true);
			t2MenuObj.SetActive(false);
			t3MenuObj.SetActive(false);
			t4MenuObj.SetActive(false);
		}else if(targetNums == 2){
			t1MenuObj.SetActive(false);
			t2MenuObj.SetActive(true);
			t3MenuObj.SetActive(false);
			t4MenuObj.SetActive(false);
		}else if(targetNums == 3){
			t1MenuObj.SetActive(false);
			t2MenuObj.SetActive(false);
			t3MenuObj.SetActive(true);
			t4MenuObj.SetActive(false);
		}else if(targetNums == 4){
			t1MenuObj.SetActive(false);
			t2MenuObj.SetActive(false);
			t3MenuObj.SetActive(false);
			t4MenuObj.SetActive(true);
		}
	}

	private void InitIcos(int targetNums){

		// Both scales are 1,1,1, so role targets and other targets end up the same size.
		Vector3 theScaleBig = new Vector3(1.0f, 1.0f, 1.0f);
		Vector3 theScaleSmal = new Vector3(1.0f, 1.0f, 1.0f);

		if(targetNums == 4){
			// Each loop runs over its array's length, not over the target count, so each layout's
			// arrays must hold one entry per target. GetTargetIcoName is asked for indices 0 up to
			// Length minus 1.
			for(int i = 0; i < icoObjArr_t4Menu.Length; i++){
				string oneIcoName = GameTargetDate.GetTargetIcoName(i);
				icoObjArr_t4Menu[i].GetComponent<tk2dSprite>().spriteId = icoObjArr_t4Menu[i].GetComponent<tk2dSprite>().GetSpriteIdByName(oneIcoName);
				if(GameTargetDate.IsRoleTarget(i)){
					icoObjArr_t4Menu[i].GetComponent<tk2dSprite>().scale = theScaleBig;
				}else{
					icoObjArr_t4Menu[i].GetComponent<tk2dSprite>().scale = theScaleSmal;
				}
			}
		}else if(targetNums == 3){
			for(int i = 0; i < icoObjArr_t3Menu.Length; i++){
				string oneIcoName = GameTargetDate.GetTargetIcoName(i);
				icoObjArr_t3Menu[i].GetComponent<tk2dSprite>().spriteId = icoObjArr_t3Menu[i].GetComponent<tk2dSprite>().GetSpriteIdByName(oneIcoName);
				if(GameTargetDate.IsRoleTarget(i)){
					icoObjArr_t3Menu[i].GetComponent<tk2dSprite>().scale = theScaleBig;
				}else{
					icoObjArr_t3Menu[i].GetComponent<tk2dSprite>().scale = theScaleSmal;
				}
			}
		}else if(targetNums == 2){
			for(int i = 0; i < icoObjArr_t2Menu.Length; i++){
				string oneIcoName = GameTargetDate.GetTargetIcoName(i);
				icoObjArr_t2Menu[i].GetComponent<tk2dSprite>().spriteId = icoObjArr_t2Menu[i].GetComponent<tk2dSprite>().GetSpriteIdByName(oneIcoName);
				if(GameTargetDate.IsRoleTarget(i)){
					icoObjArr_t2Menu[i].GetComponent<tk2dSprite>().scale = theScaleBig;
				}else{
					icoObjArr_t2Menu[i].GetComponent<tk2dSprite>().scale = theScaleSmal;
				}
			}
		}else if(targetNums == 1){
			for(int i = 0; i < icoObjArr_t1Menu.Length; i++){
				string oneIcoName = GameTargetDate.GetTargetIcoName(i);
				icoObjArr_t1Menu[i].GetComponent<tk2dSprite>().spriteId = icoObjArr_t1Menu[i].GetComponent<tk2dSprite>().GetSpriteIdByName(oneIcoName);
				if(GameTargetDate.IsRoleTarget(i)){
					icoObjArr_t1Menu[i].GetComponent<tk2dSprite>().scale = theScaleBig;
				}else{
					icoObjArr_t1Menu[i].GetComponent<tk2dSprite>().scale = theScaleSmal;
				}
			}
		}
	}

	private void InitNums(int targetNums){
		if(targetNums == 4){
			for(int i = 0; i < numsObjArr_t4Menu.Length; i++){
				// Each slot's number comes from the same index as its icon, so icon i and number i
				// describe one target.
				int oneNums = GameTargetDate.GetOneTargetNumsName(i);
				numsObjArr_t4Menu[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(oneNums);
			}
		}else if(targetNums == 3){
			for(int i = 0; i < numsObjArr_t3Menu.Length; i++){
				int oneNums = GameTargetDate.GetOneTargetNumsName(i);
				numsObjArr_t3Menu[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(oneNums);
			}
		}else if(targetNums == 2){
			for(int i = 0; i < numsObjArr_t2Menu.Length; i++){
				int oneNums = GameTargetDate.GetOneTargetNumsName(i);
				numsObjArr_t2Menu[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(oneNums);
			}
		}else if(targetNums == 1){
			for(int i = 0; i < numsObjArr_t1Menu.Length; i++){
				int oneNums = GameTargetDate.GetOneTargetNumsName(i);
				numsObjArr_t1Menu[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(oneNums);
			}
		}
	}
}
