/*
 * Runs the popup shown after an ore or treasure button is tapped. ShowMenuByProductId fixes the
 * product id and its quantity, then opens either the reward view or the treasure open prompt. The
 * reward view grants the product through OreDate and marks the tapped button's slot as taken. It
 * then destroys the button and raises events so listeners can change the level's display state and
 * refresh gem counts. The treasure prompt charges OreDate.treasureOpenPrice gems before showing
 * the same reward view, or opens a not-enough-gems panel. The close handlers first dismiss a
 * closable tutorial and hide all three panels; the open-prompt and one-value close handlers also
 * raise the normal-state event.
 */
using UnityEngine;

public class OreAndTreasueMenu: MonoBehaviour {
	public GameObject isOpenTMenuObj, oneValueMenuObj, closeOneValueMenuBtnObj, lessMoneyForTMenuObj, xSignObj, numsObj, oreIcoObj;
	public AudioClip giftS;
	public delegate void closeChildMenuPlaySoundHandleEvent();
	public event closeChildMenuPlaySoundHandleEvent closeChildMenuPlaySoundEvent;
	public delegate void showChildMenuPlaySoundHandleEvent();
	public event showChildMenuPlaySoundHandleEvent showChildMenuPlaySoundEvent;

	public delegate void setBigLvStateNormalHandleEvent();
	public event setBigLvStateNormalHandleEvent setBigLvStateNormalEvent;
	public delegate void setBigLvStateShopHandleEvent();
	public event setBigLvStateShopHandleEvent setBigLvStateShopEvent;
	public delegate void updateBigLvStateGetOreHandleEvent();
	public event updateBigLvStateGetOreHandleEvent setBigLvStateGetOreEvent;
	public delegate void updateBigLvStateGetTreasureHandleEvent();
	public event updateBigLvStateGetTreasureHandleEvent setBigLvStateGetTreasureEvent;
	public delegate void updateTotalGemHandleEvent();
	public event updateTotalGemHandleEvent updateTotalGemEvent;

	GameObject theOreOrTreasureBtnObj;
	/// <summary>
	/// Set by ShowMenuByProductId and kept until its next call, so the open, close and shop
	/// handlers all act on that same product.
	/// </summary>
	int productId, productNums;
	public Camera theMainCamera;
	/// <summary>
	/// Set on every ShowMenuByProductId call; while true, ShowOreMenu adds the tutorial amount
	/// directly and DestroyTheOreOrTreasureBtn treats the button as slot 1.
	/// </summary>
	bool isShowingTutorialForGetYfEnoughToUpgradePcTip;

	public void ShowMenuByProductId(int theProductId, GameObject oreOrTreasureBtnObj){
		productId = theProductId;
		productNums = GetProductNumsById(productId);

		// The tutorial branch runs only after the random-ore tutorial is finished and before the
		// upgrade-tip tutorial is. It replaces the tapped product with id 1 and with the amount
		// GameDate gives for raising a Fanqie piece to its next level.
		if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3) && !tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip)){
			isShowingTutorialForGetYfEnoughToUpgradePcTip = true;

			productId = OreDate.productIdArr_FanqieYf;
			productNums = GameDate.GetOnePcUpToNextLvNeedYangFen(LevelMapType.Fanqie);

			// The tutorial prefab is parented beside the one-value menu and placed 300 units below
			// it; its text label uses the same offset in world space, and the hand points at the
			// close button.
			GameObject newPfb = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
			newPfb.transform.parent = oneValueMenuObj.transform.parent;
			newPfb.transform.localPosition = new Vector3(oneValueMenuObj.transform.localPosition.x, oneValueMenuObj.transform.localPosition.y - 300, oneValueMenuObj.transform.localPosition.z - 5);
			Vector3 textLabelPos = new Vector3(oneValueMenuObj.transform.position.x, oneValueMenuObj.transform.position.y - 300, 0);
			Vector3 promptHandPos = closeOneValueMenuBtnObj.transform.position + new Vector3(0, 0, -2);
			Camera theMainCamera = this.theMainCamera;

			newPfb.GetComponent<tutorialPfb>().updateTotalGemEvent += UpdateAllShowGemObjs;
			newPfb.GetComponent<tutorialPfb>().InitOneTutorial(tutorialData.TutorialType.GetYfEnoughToUpgradePcTip, theMainCamera, textLabelPos, promptHandPos);

			// A null button leaves the previously stored button in place.
			if(oreOrTreasureBtnObj != null){
				theOreOrTreasureBtnObj = oreOrTreasureBtnObj;
			}

			ShowOreMenu();
		}
		else{
			isShowingTutorialForGetYfEnoughToUpgradePcTip = false;
			if(oreOrTreasureBtnObj != null){
				theOreOrTreasureBtnObj = oreOrTreasureBtnObj;
			}
			// Outside the tutorial, only gem ids 6–10 go straight to the reward view; every other
			// id first shows the treasure open prompt.
			if(OreDate.IsGemOre(productId)){
				ShowOreMenu();
			}
			else{
				ShowTreasureMenu();
			}
		}
	}

	void UpdateAllShowGemObjs(){
	}

	/// <summary>
	/// Ids start at 1, so id 9 reads index 8 and yields 8; an id outside 1–35 throws
	/// IndexOutOfRangeException.
	/// </summary>
	int GetProductNumsById(int productId){
		int index = productId - 1;
		return OreDate.productNumsArr_whole[index];
	}

	void ShowOreMenu(){
		isOpenTMenuObj.SetActive(false);
		oneValueMenuObj.SetActive(true);
		lessMoneyForTMenuObj.SetActive(false);

		showChildMenuPlaySoundEvent();

		SetSpt();

		numsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(productNums);

		// The tutorial amount does not come from the quantity table, so it is added to the Fanqie
		// total directly instead of through OreDate.AddOneOreOrTreasureReward.
		if(isShowingTutorialForGetYfEnoughToUpgradePcTip){
			GameDate.UpdateOneYangFenTotalNums(VTYangFenType.FanqieYF, productNums);
		}
		else{
			UpdateRewardNums(productId);
		}

		DestroyTheOreOrTreasureBtn();

		setBigLvStateGetOreEvent();
	}

	/// <summary>
	/// Shifts the x sign right by 12 units for each digit fewer than six: a quantity of 3 has 1
	/// digit, giving x = -76 + 12 * 5 = -16.
	/// </summary>
	void SetNumsAndXSignPos(){
		int bitNum = productNums.ToString().Length;
		xSignObj.transform.localPosition = new Vector3(-76 + 12 * (6 - bitNum), xSignObj.transform.localPosition.y, xSignObj.transform.localPosition.z);
	}

	void ShowTreasureMenu(){
		isOpenTMenuObj.SetActive(true);
		oneValueMenuObj.SetActive(false);
		lessMoneyForTMenuObj.SetActive(false);

		setBigLvStateGetTreasureEvent();
	}

	/// <summary>
	/// Slots 1–4 each set their own taken flag in OreDate; any other slot number sets none, but the
	/// button is still destroyed.
	/// </summary>
	void DestroyTheOreOrTreasureBtn(){
		if(theOreOrTreasureBtnObj == null){
			return;
		}
		int oreNo;
		if(isShowingTutorialForGetYfEnoughToUpgradePcTip){
			oreNo = 1;
		}
		else{
			oreNo = theOreOrTreasureBtnObj.GetComponent<oreOrTreasurePfb>().oreNo;
		}
		
		if(oreNo == 1){
			OreDate.SetHasTakenUpdateOre1Sign(true);
		}
		else if(oreNo == 2){
			OreDate.SetHasTakenUpdateOre2Sign(true);
		}
		else if(oreNo == 3){
			OreDate.SetHasTakenUpdateOre3Sign(true);
		}
		else if(oreNo == 4){
			OreDate.SetHasTakenUpdateOre4Sign(true);
		}

		Destroy(theOreOrTreasureBtnObj);
	}

	void SetSpt(){
		string oreIcoName = OreDate.GetOreOrTIcoName(productId, true);
		oreIcoObj.GetComponent<tk2dSprite>().spriteId = oreIcoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(oreIcoName);
	}

	void UpdateRewardNums(int theOreProductId){
		OreDate.AddOneOreOrTreasureReward(theOreProductId);

		if(OreDate.IsGemOre(theOreProductId)){
			updateTotalGemEvent();
		}
	}

	void PlaySoundOfOpenOreBox(){
		GameDate.PlaySound(audio, giftS);
	}

	/// <summary>
	/// With 12 gems and a price of 5, the stored total becomes 7 before ShowOreMenu grants the
	/// product. With 4 gems nothing is charged, and the not-enough panel opens over the prompt.
	/// </summary>
	void SureToOpenTreasureBtnPress(){
		CloseTutorialForCanClose();

		int totalGemNums = (int)GameDate.GetTotalGemNum();
		if(totalGemNums >= OreDate.treasureOpenPrice){
			PlaySoundOfOpenOreBox();

			totalGemNums -= 1 * OreDate.treasureOpenPrice;
			GameDate.SetTotalGemNum(totalGemNums);
			updateTotalGemEvent();

			ShowOreMenu();

			BuriedPoint.CollectGemItemPoint(BuriedPoint.GemConsumeByItemID.OpenTreasureTypeBox);
		}
		else{
			showChildMenuPlaySoundEvent();

			lessMoneyForTMenuObj.SetActive(true);
		}
	}

	public void CloseToOpenTreasureBtnPress(){
		CloseTutorialForCanClose();

		setBigLvStateNormalEvent();

		isOpenTMenuObj.SetActive(false);
		oneValueMenuObj.SetActive(false);
		lessMoneyForTMenuObj.SetActive(false);
	}

	public void CloseOneValueBtnPress(){
		CloseTutorialForCanClose();

		isOpenTMenuObj.SetActive(false);
		oneValueMenuObj.SetActive(false);
		lessMoneyForTMenuObj.SetActive(false);

		setBigLvStateNormalEvent();

		CheckIsShowRewardForRandomYfBag();
	}

	void SureToShopBtnPress(){
		CloseTutorialForCanClose();

		// The show state is set to Normal before the shop event fires, so handlers of that event
		// run with the state already Normal.
		GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);

		setBigLvStateShopEvent();

		isOpenTMenuObj.SetActive(false);
		oneValueMenuObj.SetActive(false);
		lessMoneyForTMenuObj.SetActive(false);
	}

	public void closeLessMenuBtnPress(){
		CloseTutorialForCanClose();

		closeChildMenuPlaySoundEvent();
		lessMoneyForTMenuObj.SetActive(false);
	}

	/// <summary>
	/// Only the small and big bag ids (14 and 15) continue; the machinePfb object is looked up by
	/// name and skipped when no such object exists.
	/// </summary>
	void CheckIsShowRewardForRandomYfBag(){
		if(OreDate.IsSmallYfBagOre(productId) || OreDate.IsBigYfBagOre(productId)){
			if(GameObject.Find("machinePfb") != null){
				GameObject.Find("machinePfb").GetComponent<machinePfb>().InitSelf(theMainCamera, null, null);
			}
		}
	}

	void CloseTutorial(){
		if(tutorialPfb.isShowingTutorial){
			if(GameObject.Find("tutorialPfb") != null){
				GameObject tutorialPfbObj = GameObject.Find("tutorialPfb");
				tutorialPfbObj.GetComponent<tutorialPfb>().CloseTutorial();
			}
		}
	}

	/// <summary>
	/// Only tutorials flagged as closable are dismissed, so a button press leaves any other
	/// tutorial showing.
	/// </summary>
	void CloseTutorialForCanClose(){
		if(tutorialPfb.IsShowingCanCloseTutorial){
			CloseTutorial();
		}
	}
}
