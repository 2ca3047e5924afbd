/*
 * Slides a drawer panel between an off-screen anchor and an on-screen anchor and keeps an animated
 * button in step with it. Other code opens or closes the drawer by setting the static
 * IsDrawerShowing. Update notices that it differs from its own copy, saves it to PlayerPrefs,
 * plays the tap animation and tweens the panel. IsDrawerChangingState stays true from that moment
 * until the delayed check runs moveTime seconds later. Between changes, the button loops one
 * animation while any watched red-point object is active and a different one otherwise.
 */
using UnityEngine;

public class drawerMenu : MonoBehaviour {
	
	
	public static bool IsDrawerShowing = false;
	
	
	public static bool IsDrawerChangingState;
	
	public GameObject outScreenAnchorObj;
	public GameObject inScreenAnchorObj;
	
	public GameObject drawerBtnObj;
	
	public GameObject[] needCheckedRedPointObjArr;
	
	
	private GameObject drawerAniObj;
	
	private bool currDrawShowOrNotSign;
	
	private bool hasInitSign;
	
	private int spineState;//0 not show; 1 clutch animation; 2 reaches animation; 3 balloon animation.
	
	
	private Transform myTrans;
	
	private float moveTime = 0.5f;	
	private string moveType = "easeInOutExpo";
	

	// Use this for initialization
	void Start ()
    {	
		hasInitSign = false;
	
		if (myTrans == null)
		{
			myTrans = transform;
		}
		
		currDrawShowOrNotSign = false;
		
		// Restores the last saved state; the panel is then placed directly at its anchor, without
		// a tween.
		IsDrawerShowing = GetStoredDrawerShowState();
		
		SetDrawerShowState();
		
		
		CheckShowReadySpineOrNewsSpine();
		
		hasInitSign = true;
	}
	
	
	
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if (!hasInitSign)
		{
			return;
		}
		
		//for fix bug when unity editor is restart
		if (myTrans == null)
		{
			myTrans = transform;
		}
		
		if (currDrawShowOrNotSign != IsDrawerShowing)
		{
			IsDrawerChangingState = true;
			
			currDrawShowOrNotSign = IsDrawerShowing;
			
			SetStoredDrawerShowState();
			
			ShowTapBtnSpineAni();
			
			DoMoveDrawer();
		}
		else if (spineState != 2)//not in reaching animation
		{
			CheckShowReadySpineOrNewsSpine();
		}
        
	}
	
	/*
	 * anim use1 clutch;
	 * anim use2 reach;
	 * anim use3 balloon;
	 * 
	 * */
	
	
	private void InitDrawerAniObj()
	{
		if (drawerAniObj == null)
		{
			// Created once, on first use, as a child of the drawer button.
			drawerAniObj = Instantiate(Resources.Load("spinePrefabs/PC_tapUI")) as GameObject;
			
			drawerAniObj.transform.parent = drawerBtnObj.transform;
			
			drawerAniObj.transform.localPosition = new Vector3(18f, 0f, -0.2f);
		}	
	}
	
	
	private void ShowReadySpineAni()
	{
		InitDrawerAniObj();
	
		if (drawerAniObj != null)
		{
			spineState = 1;		
			drawerAniObj.GetComponent<SpineAnimation>().Play("use1", true, true);
		}
	}
	
	private void ShowTapBtnSpineAni()
	{
		InitDrawerAniObj();
		
		if (drawerAniObj != null)
		{
			spineState = 2;
			drawerAniObj.GetComponent<SpineAnimation>().Play("use2", false, true);
			
			// Switches back to a looping animation once the slide, which also lasts moveTime, has
			// finished.
			Invoke("CheckShowReadySpineOrNewsSpine", moveTime);
		}
	}
	
	
	private void ShowNewsSpineAni()
	{
		InitDrawerAniObj();
		
		if (drawerAniObj != null)
		{
			spineState = 3;
			drawerAniObj.GetComponent<SpineAnimation>().Play("use3", true, true);	
		}
	}
	
	private void CheckShowReadySpineOrNewsSpine()
	{
		// A null array returns before IsDrawerChangingState is cleared.
		if (needCheckedRedPointObjArr == null)
		{
			return;
		}
		
		bool isHaveNewMessage = false;		
		for (int i = 0; i < needCheckedRedPointObjArr.Length; ++i)
		{
			if (needCheckedRedPointObjArr[i].activeSelf)
			{
				isHaveNewMessage = true;
				
				break;
			}
		}
		
		
		
		if (isHaveNewMessage)
		{
			if (spineState != 3)
			{
				ShowNewsSpineAni();
			}	
		}
		else
		{
			if (spineState != 1)
			{
				ShowReadySpineAni();
			}
		}
				
		IsDrawerChangingState = false;
	}
	
	

	

	
	private void SetDrawerShowState()
	{	
		//for la piece exchange btn tutorial 
		//if shelf is finish but not in exchange state
		//set shelv showing
		int currBigLvNum = GameDate.GetHasPassedBigLvNums() + 1;
		
		// At level 9, before the piece-exchange tutorial is finished, the drawer is forced open
		// and that state is saved.
		if (currBigLvNum == 9 && 
			!tutorialData.GetHasFinishOneTutorialSign (tutorialData.TutorialType.ToTapPieceExchangeBtnInMapWhenPassBigLv8))
		{
			IsDrawerShowing = true;
		}	
		
		
		if (currDrawShowOrNotSign !=  IsDrawerShowing)
		{
			currDrawShowOrNotSign = IsDrawerShowing;
			SetStoredDrawerShowState();
		}
		
        myTrans.position = currDrawShowOrNotSign ? inScreenAnchorObj.transform.position : outScreenAnchorObj.transform.position;
	}
    
    
    private void DoMoveDrawer()
	{
		// Positive world x counts as the open side, so no tween starts when the panel already sits
		// on the target side of x = 0.
		if (currDrawShowOrNotSign && myTrans.position.x > 0.0f ||
			!currDrawShowOrNotSign && myTrans.position.x < 0.0f)
		{
			return;
		}
		
		if (currDrawShowOrNotSign)
		{
			iTween.MoveTo(myTrans.gameObject, iTween.Hash("x", inScreenAnchorObj.transform.position.x, 
										"time", moveTime, 
										"easetype", moveType));
		}
		else
		{
			iTween.MoveTo(myTrans.gameObject, iTween.Hash("x", outScreenAnchorObj.transform.position.x, 
										"time", moveTime, 
										"easetype", moveType));
		}
	}
	
	
	private bool GetStoredDrawerShowState()
	{
		// Stored as 1 for shown and 0 otherwise; a missing key reads as closed.
		return (PlayerPrefs.GetInt("isDrawerShowing_dx", 0) == 1) ? true : false;
	}
	
	private void SetStoredDrawerShowState()
	{
		int isDrawerShowingInt = IsDrawerShowing ? 1 : 0;
		
		PlayerPrefs.SetInt("isDrawerShowing_dx", isDrawerShowingInt);
	}
}
