/*
 * Runs the piece exchange menu: a scrolling list of piece rows, a pay-with-gems panel, a success
 * panel, a low-gem tip and a prop-limit warning, with showStateInPeMenu tracking the main panel. A
 * tapped row arrives in ChooseOnePieceToExchange, which checks the prop limit and then either
 * spends pieces through GameDate and shows the success panel, or opens the gem panel, whose
 * purchase spends gems instead. InitPieceExchangeMenu must run first; it builds the list and
 * enables the Update loop that steps a guided tutorial through tutorialShowStateForExchangeLeiDa.
 * Closing, sounds, gem label refreshes and shop requests go to the owner through events.
 */
using UnityEngine;

public class pieceExchangeMenu : MonoBehaviour
{
	public GameObject pieceListMenuObj;
    public GameObject exchangePieceWithGemMenuObj;
    public GameObject exchangeSuccessMenuObj;
    public GameObject lessMoneyTipMenuObj;

	
	public GameObject closeBtnObjForPieceExMenu;
	public GameObject willMoreThanMaxNumMenuObj;
    public GameObject willMoreThanTextObj;

    public GameObject needGemNumsObj_exchangePieceWithGemMenu;
    public GameObject icoObj_successMenu;
    public GameObject propNumsObj_successMenu;
    public GameObject okBtnObj_successMenu;
    
	public GameObject dragMoveObj;
	public Camera dragPieceListCamera;
	
	public int showStateInPeMenu;
	/// <summary>
	/// Piece type of the last tapped row; types are 1-based in list order.
	/// </summary>
	int tapedPieceType;
	/// <summary>
	/// Props the owned pieces buy (owned / needed). IsOnePieceEnoughToExchange writes it only when
	/// it returns true, and it is forced to 1 for gem purchases.
	/// </summary>
	int tapedPieceCanExchangePropNums;
	
	public delegate void closePieceExMenuHandleEvent();
    public event closePieceExMenuHandleEvent closePieceExMenuEvent;
	
	GameObject[] pieceArr;
	Vector3 firstPieceItemLocalPos;
	float disHeight_items;
	bool hasInitPieceListSign;
	
	GameObject tutorialObj;
	/// <summary>
	/// Tutorial stage: -1 not started, 0 after the needed-count tip spawns, 1 after the
	/// exchange-button tip spawns, 2 after the guided tap, 3 once the success-panel OK tip is
	/// finished, 4 once the finish tip is recorded, 5 done or skipped.
	/// </summary>
	int tutorialShowStateForExchangeLeiDa;
	public delegate void closePieceExChildMenuSoundHandleEvent();
    public event closePieceExChildMenuSoundHandleEvent closePieceExChildMenuSoundEvent;
	public AudioClip buyS;
	
	public delegate void openPieceExMenuSoundHandleEvent();
    public event openPieceExMenuSoundHandleEvent openPieceExMenuSoundEvent;
	
	public delegate void closPieceExchangeMenuBtnToShopHandleEvent();
	public event closPieceExchangeMenuBtnToShopHandleEvent closPieceExchangeMenuBtnToShopEvent;
	
	public delegate void updateTotalGemHandleEvent();
	public event updateTotalGemHandleEvent updateTotalGemEvent;
	
	/// <summary>
	/// Polls the tutorial only while the list is built and showing. Stage 1 waits for the tap
	/// handled in ChooseOnePieceToExchange and stage 5 is final, so both are left out.
	/// </summary>
	void Update(){	
		if(hasInitPieceListSign && showStateInPeMenu == 0 ){
			if( tutorialShowStateForExchangeLeiDa == -1 
				|| tutorialShowStateForExchangeLeiDa == 0
				|| tutorialShowStateForExchangeLeiDa == 2
				|| tutorialShowStateForExchangeLeiDa == 3
				|| tutorialShowStateForExchangeLeiDa == 4){
				
				CheckIsShowTutorial();	
			}
		}
	}
	
	/// <summary>
	/// Advances the tutorial by at most one stage per call, and only while no tutorial is showing.
	/// A stage that matches no branch falls to the last else and ends at 5: opening at stage -1
	/// when the next level index is not 9 skips the whole sequence that way.
	/// </summary>
	void CheckIsShowTutorial(){
		if(tutorialPfb.isShowingTutorial == false){
			int nextPassLvIndex = GameDate.GetNextWaitToPassLevelIndex();
			
			if(nextPassLvIndex == 9 && tutorialShowStateForExchangeLeiDa == (int) -1
				&& tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.pieceEnoughTipInPieceExchangeMenu) == false
				){
				
				tutorialShowStateForExchangeLeiDa = 0;
				
				// The close button stays disabled until the how-to tip at stage 3 or the end at
				// stage 4 turns it back on.
				closeBtnObjForPieceExMenu.GetComponent< tk2dButton >().enabled = false;
				
				// Placed 6 units nearer in z than the list so it draws in front. The finger slides
				// from 130 below the list to just below the first row's needed count.
				tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
				tutorialObj.transform.parent = this.dragMoveObj.transform.parent;
				tutorialObj.transform.localPosition = 
					new Vector3(this.dragMoveObj.transform.localPosition.x,
					            this.dragMoveObj.transform.localPosition.y,
					            this.dragMoveObj.transform.localPosition.z - 6);
				
				Vector3 fingerPos = new Vector3(this.dragMoveObj.transform.position.x, this.dragMoveObj.transform.position.y - 130, 0);
				Vector3 fingerMoveToPos = this.pieceArr[0].GetComponent< pieceBtnInPieceExchangeMenu >().fullPieceNumsObj.transform.position + 
					new Vector3(0,-20,-2);
				Camera theCam = dragPieceListCamera;
				
				tutorialObj.GetComponent< tutorialPfb >().updateTotalGemEvent += 
					new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);	
				
				tutorialObj.GetComponent< tutorialPfb >().
					InitOneTutorial(tutorialData.TutorialType.pieceEnoughTipInPieceExchangeMenu
					                ,theCam
					                ,fingerPos
					                ,fingerMoveToPos);
			}
			else if(tutorialShowStateForExchangeLeiDa == (int) 0
				&& tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu) == false){
				if(tutorialPfb.isShowingTutorial == false || tutorialObj == null){
					tutorialShowStateForExchangeLeiDa = 1;

					closeBtnObjForPieceExMenu.GetComponent< tk2dButton >().enabled = false;
					
					tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
					// Parented beside the first row's exchange button. The button is pulled 5
					// forward in z and the tip placed just behind it, so the button sits in front
					// of the overlay; ChooseOnePieceToExchange restores the z afterwards.
					tutorialObj.transform.parent = this.pieceArr[0].GetComponent< pieceBtnInPieceExchangeMenu >().exchangeBtnObj.transform.parent;
					this.pieceArr[0].GetComponent< pieceBtnInPieceExchangeMenu >().exchangeBtnObj.transform.localPosition += new Vector3(0,0,-5);
					tutorialObj.transform.localPosition = 
						new Vector3(this.pieceArr[0].transform.localPosition.x,
						            this.pieceArr[0].transform.localPosition.y,
						            this.pieceArr[0].GetComponent< pieceBtnInPieceExchangeMenu >().exchangeBtnObj.transform.localPosition.z + 1);
					
					// The finger starts 300 below the first row and moves onto its exchange
					// button.
					Vector3 fingerPos = new Vector3(this.pieceArr[0].transform.position.x, this.pieceArr[0].transform.position.y - 300, 0);
					Vector3 fingerMoveToPos = this.pieceArr[0].GetComponent< pieceBtnInPieceExchangeMenu >().exchangeBtnObj.transform.position + 
						new Vector3(0,0,-2);
					Camera theCam = dragPieceListCamera;
					
					tutorialObj.GetComponent< tutorialPfb >().updateTotalGemEvent += 
						new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);	
					
					tutorialObj.GetComponent< tutorialPfb >().
						InitOneTutorial(tutorialData.TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu
						                ,theCam
						                ,fingerPos
						                ,fingerMoveToPos);
				}
			}
			else if((showStateInPeMenu == 2 
			            || showStateInPeMenu == 0) 
			                            && tutorialShowStateForExchangeLeiDa == 2){
			
				// Reached from ShowSuccessMenu right after the guided exchange, and aimed at the
				// success panel's OK button using that button's camera. The stage stays 2 until
				// this tip is recorded as finished.
				if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu) == false){
					if(tutorialPfb.isShowingTutorial == false || tutorialObj == null){
						tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
						tutorialObj.transform.parent = this.exchangeSuccessMenuObj.transform.parent;
						tutorialObj.transform.localPosition = 
							new Vector3(this.exchangeSuccessMenuObj.transform.localPosition.x,
							            this.exchangeSuccessMenuObj.transform.localPosition.y,
							            this.exchangeSuccessMenuObj.transform.localPosition.z - 5);
						
						Vector3 fingerPos = new Vector3(this.exchangeSuccessMenuObj.transform.position.x,
						                                this.exchangeSuccessMenuObj.transform.position.y - 320, 
						                                this.exchangeSuccessMenuObj.transform.position.z - 5);
						Vector3 fingerMoveToPos = new Vector3(0,0,0);
						Camera theCam = okBtnObj_successMenu.GetComponent< tk2dButton >().viewCamera;
						
						tutorialObj.GetComponent< tutorialPfb >().updateTotalGemEvent += 
							new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);	
						
						tutorialObj.GetComponent< tutorialPfb >().
							InitOneTutorial(tutorialData.TutorialType.ToTapOkBtnInLeiDaExchangeSuccessMenu
							                ,theCam
							                ,fingerPos
							                ,fingerMoveToPos);
					}
				}
				else if(tutorialPfb.isShowingTutorial == false || tutorialObj == null){
					tutorialShowStateForExchangeLeiDa = 3;
				}
			}
			else if(showStateInPeMenu == 0 && tutorialShowStateForExchangeLeiDa == 3){
				if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ShowTipForHowToExchangePiece) == false){
					if(tutorialPfb.isShowingTutorial == false || tutorialObj == null){
					
						closeBtnObjForPieceExMenu.GetComponent< tk2dButton >().enabled = true;
						
						tutorialObj = Instantiate(Resources.Load("tutorialPfb")) as GameObject;
						// Parented to the scrolling list so the tip moves with it.
						tutorialObj.transform.parent = this.dragMoveObj.transform;
						tutorialObj.transform.position = 
							new Vector3(this.dragMoveObj.transform.position.x,
						            this.dragMoveObj.transform.position.y,
						            this.dragMoveObj.transform.position.z - 5);
						
						Vector3 fingerPos = tutorialObj.transform.position;
						Vector3 fingerMoveToPos = new Vector3(0,0,0);
						Camera theCam = dragPieceListCamera;
						
						tutorialObj.GetComponent< tutorialPfb >().updateTotalGemEvent += 
							new tutorialPfb.updateTotalGemHandleEvent(UpdateTotalGemLabelInBigSelectScene);	
						
						tutorialObj.GetComponent< tutorialPfb >().
							InitOneTutorial(tutorialData.TutorialType.ShowTipForHowToExchangePiece
							                ,theCam
							                ,fingerPos
							                ,fingerMoveToPos);
					}
				}
				else if(tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapOkBtnForFinishTutorial)){
					tutorialShowStateForExchangeLeiDa = 4;
				}
			}
			else if(tutorialShowStateForExchangeLeiDa == 4){
				if(tutorialPfb.isShowingTutorial == false || tutorialObj == null){
					tutorialShowStateForExchangeLeiDa = 5;
					closeBtnObjForPieceExMenu.GetComponent< tk2dButton >().enabled = true;
				}
			}
			else{
				tutorialShowStateForExchangeLeiDa = 5;
			}
		}
	}
	
	/// <summary>
	/// Acts only if a tutorial is showing and this menu still holds it. Dropping the reference lets
	/// the tutorialObj == null checks allow the next stage to spawn.
	/// </summary>
	void CloseTutorial(){
		if(tutorialPfb.isShowingTutorial == true && tutorialObj != null){
			tutorialObj.GetComponent< tutorialPfb >().CloseTutorial();
			tutorialObj = null;
		}	
	}
		
	/// <summary>
	/// Entry point for each opening: resets both state machines, shows only the list panel, and
	/// builds or refreshes the rows.
	/// </summary>
	public void InitPieceExchangeMenu(){
		this.showStateInPeMenu = 0;//0 show pieceListMenuObj, 1 show exchangePieceWithGemMenuObj, 2 show exchangeSuccessMenuObj
		tutorialShowStateForExchangeLeiDa = -1;
		
		pieceListMenuObj.SetActive(true);
        exchangePieceWithGemMenuObj.SetActive(false);
        exchangeSuccessMenuObj.SetActive(false);
        lessMoneyTipMenuObj.SetActive(false);
		willMoreThanMaxNumMenuObj.SetActive(false);
		
		InitPieceArrs();
	}
	
	/// <summary>
	/// Rows go down from local (-4, 220) in steps of 160, so row i sits at y = 220 - 160 i; row 2,
	/// for example, lands at -100. Rows are created only on the first call, and later calls just
	/// refresh counts through InitPieceBtn. Row i shows piece type i + 1.
	/// </summary>
	void InitPieceArrs(){
		int pieceKindNums = GameDate.PieceKinds;
		firstPieceItemLocalPos = new Vector3(-4,220,0);
		disHeight_items = - 160;
		
		if(pieceArr == null){
			pieceArr = new GameObject[pieceKindNums];
		}
		
		for(int i = 0; i < pieceKindNums; i++){
			int pieceType = i + 1;
			if(hasInitPieceListSign == false){
				pieceArr[i] = Instantiate(Resources.Load("pieceBtnPfb")) as GameObject;
				pieceArr[i].transform.parent = dragMoveObj.transform;
				pieceArr[i].transform.localPosition = 
					new Vector3(firstPieceItemLocalPos.x,firstPieceItemLocalPos.y + i * this.disHeight_items,firstPieceItemLocalPos.z);	
				
				// A row not yet initialised gets the list camera and reports taps back here. This
				// runs before InitPieceBtn, so the camera is in place when the row copies it.
				if(pieceArr[i].GetComponent< pieceBtnInPieceExchangeMenu >().hasInitSign == false){
					pieceArr[i].GetComponent< pieceBtnInPieceExchangeMenu >().btnAnchorCamera = dragPieceListCamera;
					pieceArr[i].GetComponent< pieceBtnInPieceExchangeMenu >().chooseOnePieceEvent +=
						new pieceBtnInPieceExchangeMenu.chooseOnePieceHandleEvent(ChooseOnePieceToExchange);	
				}

                // On the first build, before level index 9's exchange tutorial is done, tops piece
                // type 1 up to exactly one exchange's worth so the guided tap succeeds. It runs
                // before row 0 is filled, so the row shows the new count.
                if (i == 0 && GameDate.GetNextWaitToPassLevelIndex() == 9 
                    && tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu) == false
                    && GameDate.GetOneExchangePieceNum(1) < GameDate.GetOnePieceNeedNumsToExchangeOneProp(1))
                {
                    GameDate.SetOneExchangePieceNum(1, GameDate.GetOnePieceNeedNumsToExchangeOneProp(1));
                }
			}
			
			pieceArr[i].GetComponent< pieceBtnInPieceExchangeMenu >().InitPieceBtn(pieceType);
		}
		
		hasInitPieceListSign = true;
	}
	
	/// <summary>
	/// Handles a row tap. The prop-limit check returns before anything is spent. Only after it does
	/// the owned count decide between exchanging pieces directly and offering the gem panel for the
	/// shortfall.
	/// </summary>
	void ChooseOnePieceToExchange(int selectPieceKind){
		tapedPieceType = selectPieceKind;
		openPieceExMenuSoundEvent();
		
		// The guided tap on piece type 1 closes its tip, moves to stage 2 and puts the
		// pulled-forward button back at the z of the second row's button, which needs at least two
		// rows.
		if(tapedPieceType == (int) 1
			&& tutorialObj != null
			&& tutorialData.GetHasFinishOneTutorialSign(tutorialData.TutorialType.ToTapLeiDaExchangeBtnInPieceExchangeMenu) == false){
			
			CloseTutorial();
			
			tutorialShowStateForExchangeLeiDa = 2;

			this.pieceArr[0].GetComponent<pieceBtnInPieceExchangeMenu>().exchangeBtnObj.transform.localPosition = 
				new Vector3(this.pieceArr[0].GetComponent<pieceBtnInPieceExchangeMenu>().exchangeBtnObj.transform.localPosition.x,
				            this.pieceArr[0].GetComponent<pieceBtnInPieceExchangeMenu>().exchangeBtnObj.transform.localPosition.y,
				            this.pieceArr[1].GetComponent<pieceBtnInPieceExchangeMenu>().exchangeBtnObj.transform.localPosition.z);
		}		
		
		int willMoreThanMaxPropId = IsPropWillMoreThanMaxNum(tapedPieceType);
		if(willMoreThanMaxPropId != -1){
			ShowWillMoreThanMaxPropNumMenu(willMoreThanMaxPropId);
			return;
		}
		
		if(IsOnePieceEnoughToExchange(tapedPieceType) == true){
			ShowSuccessMenu();
		}
		else{
			showStateInPeMenu = 1;
			exchangePieceWithGemMenuObj.SetActive(true);
			int theNeedGemNumForLessPieceToExchange = GameDate.GetNeedGemNumForLessPieceToExchange(tapedPieceType);
			this.needGemNumsObj_exchangePieceWithGemMenu.GetComponent< numsDsp >().SetNumsArrFromHighToLow(theNeedGemNumForLessPieceToExchange);
		}
	}
	
	int IsPropWillMoreThanMaxNum(int thePieceType){
		// Counts the props this exchange would add: everything the owned pieces buy (45 owned with
		// 20 needed gives 2), or 1 for a gem purchase. Returns the prop id when GameDate reports
		// that total would pass the maximum, else -1.
		int thePropNums = IsOnePieceEnoughToExchange(thePieceType) == true ? tapedPieceCanExchangePropNums : 1;
		
		int willMoreThanMaxPropId = -1;
		
		int thePropId = GameDate.GetPropIdByPieceType(thePieceType);
		if(GameDate.CheckOnePropWillMoreThanMaxNumOrNotForActivity(thePropId,thePropNums) == true){
			
			willMoreThanMaxPropId = thePropId;
		}
		
		return willMoreThanMaxPropId;
	}
	
	void ShowWillMoreThanMaxPropNumMenu(int willMoreThanMaxPropId){
		willMoreThanMaxNumMenuObj.SetActive(true);
		string willMoreThanString = GameDate.GetOnePropWillMoreThanMaxNumTextForActivity(willMoreThanMaxPropId);
		// Hands SetOneTextMesh an index six characters before the end of the text.
		int newLineIndex = willMoreThanString.Length - 6;
		GameDate.SetOneTextMesh(this.willMoreThanTextObj.GetComponent<TextMesh>(),willMoreThanString,newLineIndex);
	}
	
	public void CloseWillMoreThanMenuBtnPress(){
		willMoreThanMaxNumMenuObj.SetActive(false);
	}
	
	/// <summary>
	/// Besides answering, stores the whole number of props the pieces buy, which ShowSuccessMenu
	/// later displays.
	/// </summary>
	bool IsOnePieceEnoughToExchange(int pieceType){
		int needNum = GameDate.GetOnePieceNeedNumsToExchangeOneProp(pieceType);
		int currNum = GameDate.GetOneExchangePieceNum(pieceType);
		if(currNum >= needNum){
			tapedPieceCanExchangePropNums = currNum / needNum;
			return true; 
		}
		return false;
	}
	
	void ShowSuccessMenu(){
        showStateInPeMenu = 2;
        exchangePieceWithGemMenuObj.SetActive(false);
        exchangeSuccessMenuObj.SetActive(true);

        string thePropIcoName = GameDate.GetOnePropIcoNameByPieceType(tapedPieceType);
        icoObj_successMenu.GetComponent<tk2dSprite>().spriteId = icoObj_successMenu.GetComponent<tk2dSprite>().GetSpriteIdByName(thePropIcoName);

        propNumsObj_successMenu.GetComponent<numsDsp>().SetNumsArrFromHighToLow(tapedPieceCanExchangePropNums);
		
		// GameDate deducts the pieces after the panel is filled; the count shown comes from the
		// earlier IsOnePieceEnoughToExchange call.
		GameDate.SubOnePieceNumForExchangeOneProp(tapedPieceType);
		
        openPieceExMenuSoundEvent();

		// Update only polls the tutorial while the list is showing, so the success-panel tip for
		// stage 2 is started here directly.
		if(tutorialShowStateForExchangeLeiDa == 2){
			CheckIsShowTutorial();	

		}
    }
	
	void ShowSuccessMenuForLessPieceWithGems(){
        showStateInPeMenu = 2;
        exchangePieceWithGemMenuObj.SetActive(false);
        exchangeSuccessMenuObj.SetActive(true);

        string thePropIcoName = GameDate.GetOnePropIcoNameByPieceType(tapedPieceType);
        icoObj_successMenu.GetComponent<tk2dSprite>().spriteId = 
			icoObj_successMenu.GetComponent<tk2dSprite>().GetSpriteIdByName(thePropIcoName);
		
		// A gem purchase always yields a single prop, matching the 1 that IsPropWillMoreThanMaxNum
		// assumes.
		tapedPieceCanExchangePropNums = 1;
        propNumsObj_successMenu.GetComponent<numsDsp>().SetNumsArrFromHighToLow(tapedPieceCanExchangePropNums);
		
		GameDate.SubOneLessPieceNumForExchangeOneProp(tapedPieceType);
		
        openPieceExMenuSoundEvent();
    }

	
	public void ClosePieceListExMenuBtnPress(){
		// Ignored while a child panel is up or any tutorial is showing, so the menu only closes
		// from the plain list.
		if(this.showStateInPeMenu != 0 || tutorialPfb.isShowingTutorial){
			return;
		}
		
		pieceListMenuObj.SetActive(false);
        exchangePieceWithGemMenuObj.SetActive(false);
        exchangeSuccessMenuObj.SetActive(false);
		
		this.closePieceExMenuEvent();
	}

    void PlaySoundOfBuyS()
    {
        GameDate.PlaySound(audio, buyS);
    }
	
	void ShowUseGemExchangeBtnPress(){
		// Cast to int for the comparison; the remainder is written back through the TInt type, and
		// the owner then refreshes its gem label. If gems fall short, the tip opens over the gem
		// panel, which stays up.
		int totalGemNum = (int)GameDate.GetTotalGemNum();
		int needGemNum = GameDate.GetNeedGemNumForLessPieceToExchange(tapedPieceType);
		if(totalGemNum >= needGemNum){
            PlaySoundOfBuyS();
            totalGemNum -= needGemNum;
			GameDate.SetTotalGemNum((T.Cheat.Type.TInt)totalGemNum);
			updateTotalGemEvent();
			
			ShowSuccessMenuForLessPieceWithGems();
		}else{
			lessMoneyTipMenuObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Forwards the tutorial's gem update to this menu's own listeners.
	/// </summary>
	void UpdateTotalGemLabelInBigSelectScene(){
		updateTotalGemEvent();
	}
	
	public void CloseExchangePieceWithGemBtnPress(){
		this.showStateInPeMenu = 0;
		
		pieceListMenuObj.SetActive(true);
        exchangePieceWithGemMenuObj.SetActive(false);
        this.closePieceExChildMenuSoundEvent();
	}
	
	/// <summary>
	/// Returning to state 0 refreshes the row counts without recreating rows, and lets Update
	/// resume the tutorial from stage 2.
	/// </summary>
	public void OkBtnPress(){
        this.showStateInPeMenu = 0;
        pieceListMenuObj.SetActive(true);
        exchangeSuccessMenuObj.SetActive(false);
		
		this.InitPieceArrs();
		
        this.closePieceExChildMenuSoundEvent();
    }
	
	/// <summary>
	/// Going to the shop hides every panel, resets the big-level show state to Normal and asks the
	/// owner to switch.
	/// </summary>
	void OkBtnPressInLessMenu(){
		lessMoneyTipMenuObj.SetActive(false);
		exchangePieceWithGemMenuObj.SetActive(false);
        pieceListMenuObj.SetActive(false);
		
		this.showStateInPeMenu = 0;
        GameDate.SetCurrBigLvShowState(GameDate.BigLvShowState.Normal);
		
		this.closPieceExchangeMenuBtnToShopEvent();
	}
	
	/// <summary>
	/// Only the tip is hidden; the gem panel and state 1 remain, so the player can retry or close
	/// it.
	/// </summary>
	void CancelBtnPressInLessMenu(){
		lessMoneyTipMenuObj.SetActive(false);
		this.closePieceExChildMenuSoundEvent();
	}
}
