using UnityEngine;

/// <summary>
/// One ore or treasure pickup on the level map, made by OreAndTreasueControl. A gem ore shows its
/// gem; every other product shows a closed box. A tap opens OreAndTreasueMenu for it, which credits
/// the product, marks slot oreNo as taken and destroys this pickup.
/// </summary>
public class oreOrTreasurePfb : MonoBehaviour {
	public GameObject icoObj;
	
	/// <summary>
	/// 1 to 4, the slot whose taken flag (OreDate.SetHasTakenUpdateOreNSign) this pickup sets.
	/// </summary>
	public int oreNo;
	public int productId;
	
	/// <summary>
	/// Where the pickup sits beside its level button. Position id n belongs with level n + 1: the
	/// tables give ids 0 to 9 to levels 1 to 10, 10 to 19 to levels 11 to 20, and so on.
	/// </summary>
	static Vector3 offsetFromLvBtn = new Vector3(90f, 0f, -1f);
	
	Transform oreControlTrans;
	
	/// <summary>
	/// Call after parenting to the map's moving parent, the parent of the level buttons, since the
	/// position is local to it.
	/// </summary>
	public void InitOreOrTreasure(Transform theOreControlTrans, Camera theViewCamera, int oreArrIndex, int orePosId, int theProductId){
		oreControlTrans = theOreControlTrans;
		oreNo = oreArrIndex + 1;
		productId = theProductId;
		
		Vector2 lvBtnPos = posInMainMenu.bigLvBtnPosArr[orePosId];
		transform.localPosition = new Vector3(lvBtnPos.x, lvBtnPos.y, 0f) + offsetFromLvBtn;
		
		GetComponent<tk2dButton>().viewCamera = theViewCamera;
		
		string icoName = OreDate.GetOreOrTIcoName(productId, OreDate.IsGemOre(productId));
		icoObj.GetComponent<tk2dSprite>().spriteId = icoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(icoName);
	}
	
	/// <summary>
	/// Taken only on the resting map, like the map's other buttons. The first tap on any pickup
	/// finishes the first-ore tutorial (closing its hint), which OreAndTreasueMenu then reads to hand
	/// out the tutorial reward and OreAndTreasueControl to start the four-hour refresh.
	/// </summary>
	void OreBtnPress(){
		if(!DraggingControl.isAllowTapBtnInBigLvScene || DraggingControl.theDragStateType != DraggingControl.DragStateType.NormalState
		   || mainMenu.isPlayerFlagMoving || machinePfb.isShowingRandomYfMachine){
			return;
		}
		if(GameDate.GetCurrentSceneIndex() != GameDate.SceneName.BigLv || GameDate.GetCurrBigLvShowState() != GameDate.BigLvShowState.Normal){
			return;
		}
		
		bool isOreTutorialDone = tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3);
		if(tutorialPfb.isShowingTutorial && GameObject.Find("tutorialPfb") != null){
			// Another guided step that may not be closed keeps the tap.
			if(isOreTutorialDone && !tutorialPfb.IsShowingCanCloseTutorial){
				return;
			}
			GameObject.Find("tutorialPfb").GetComponent<tutorialPfb>().CloseTutorial();
		}
		if(!isOreTutorialDone){
			tutorialData.SetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapRandomOreBtnWhenPassBigLv3);
		}
		
		oreControlTrans.GetComponent<OreAndTreasueMenu>().ShowMenuByProductId(productId, gameObject);
	}
}
