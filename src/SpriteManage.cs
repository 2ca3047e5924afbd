/*
 * Runs the board of a line-linking game: it builds the level grid, follows a finger or mouse drag
 * that links adjacent cells of one type, removes chains of three or more, and refills the grid by
 * letting objects fall. Start builds masks, hill data, level types, grid objects, ice and per-type
 * skill components in that order, and play begins once BeginPlay runs. A touch-down raycast starts
 * touchList, drags extend or shrink it, and touch-up hands it to TouchListClearn, which removes
 * cells one per tick through RemoveOneByOne before StartDownSprites refills the grid and EndMove
 * unlocks input again. appearBuffer holds the live object at each cell and disappearBuffer
 * recycles removed ones, while the _Lock flag gates touch input during removal and falling. Skills
 * and tools mark target cells with pooled touch pans, whose cells are saved in touchPanIndexList
 * and later used by the TouchPanDisappear methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class SpriteManage : gribMap {
	/// <summary>
	/// VBMask limits the touch raycasts in OnTouchDown and OnTouch; BlackBGMask is used by
	/// IgnoreTouch and IsBlackBGCover.
	/// </summary>
	private int VBMask;
	private int BlackBGMask;

	/// <summary>
	/// Screen camera from tk2dCamera; IgnoreTouch and IgnoreTouchUp drop every event while it is
	/// null.
	/// </summary>
	private Camera viewCamera;
	/// <summary>
	/// Scratch ray and hit shared by IgnoreTouch and the touch handlers; each handler casts again
	/// before it reads hitInfo.
	/// </summary>
	private RaycastHit hitInfo;
	private Ray ray;
	
	/// <summary>
	/// Input gate read through blnLook: while true, both ignore checks drop every event. Set at
	/// touch-up, by StopPlay and for chains of three or more; cleared by CancelTouchLine, EndMove,
	/// BeginPlay, ResumePlay and the LevelExcitation handler.
	/// </summary>
	private bool _Lock ;

	/// <summary>
	/// Filled in CreateVSKills for each type in displayList and looked up through SelectSkillType.
	/// </summary>
	public FanqieSkill fanqieSkill;	
	public TudouSkill tudouSkill;
	public LuoboSkill luoboSkill;
	public MoguSkill moguSkill;
	public YangcongSkill yangcongSkill;
	public QieziSkill qieziSkill;
	public WandouSkill wandouSkill;
	public LajiaoSkill lajiaoSkill;
	
	public LineManage touchLine;
	public tk2dSprite noway;		//Noway sprite
	public AppearBuffer appearBuffer;
	public DisAppearBuffer disappearBuffer;//disappear Buffer
	
	/// <summary>
	/// Touch pan template; CreateTouchPanEffect replaces it with its own instance, which then
	/// becomes the first pooled pan and the source of later clones in SetOneTouchPan.
	/// </summary>
	public GameObject touchPanObj;
	/// <summary>
	/// Pool of touch pans; a hidden pan is inactive and parked at local x = -1024, so
	/// RemoveTouchPan treats local x &gt; 0 as shown.
	/// </summary>
	public List<GameObject> touchPanArr = new List<GameObject>();
	
	/// <summary>
	/// Current drag chain in selection order; the last element is the cell the next one must be
	/// adjacent to.
	/// </summary>
	public List<GameObject> touchList = new List<GameObject>();
	/// <summary>
	/// Type of the cell that started the chain; every later cell must match it, and it picks the
	/// skill in PlaySkillByLine, PlaySkillSecond and DisplayLineSkillTouchPan.
	/// </summary>
	public LevelMapType firstType;
	/// <summary>
	/// Types that can appear this level; index 0 is the hero type added first by AddHeroToDisplay,
	/// and SetVegetableDisplay trims from the end, so index 0 is kept.
	/// </summary>
	public List<LevelMapType> displayList = new List<LevelMapType>();
	
	/// <summary>
	/// Result of the last RopeManage check between the hovered cell and the end of the chain;
	/// starts true and keeps its old value while the chain is empty.
	/// </summary>
	private bool isConectForRope = true;
	/// <summary>
	/// Cells (x = row, y = col) of the pans hidden by the last RemoveTouchPan; read by the
	/// TouchPanDisappear methods and TouchPanChangeToQiezi and emptied by TouchBoardSavedClear.
	/// </summary>
	public List<Vector2> touchPanIndexList = new List<Vector2>();
	
	public bool isTenSkill;
	/// <summary>
	/// Set by MoveObj whenever an object moves; StartDownSprites repeats its fall passes until a
	/// pass leaves it false.
	/// </summary>
	private bool isMove = true;
	
	/// <summary>
	/// True from a touch-down that started a chain until the touch-up that finishes it.
	/// </summary>
	public bool isHitSprite = false;
	public int downIceProb;
	
	/// <summary>
	/// Marks that a chain of at least three was accepted; Down creates gas once for it and clears
	/// it, and CancelTouchLine resets it.
	/// </summary>
	bool isThreeLine;
	
	/// <summary>
	/// Map positions gathered by SaveradarTarget and emptied by each radar animation.
	/// </summary>
	public List<Vector3> radarTargetPosList = new List<Vector3>();

	/// <summary>
	/// Added to through AddTouchCountNum, passed to LevelExcitation.Check in EndMove, then reset to
	/// zero.
	/// </summary>
	public int _touchCountNum;
	
	Vector3 cameraPos;
	Vector3 cameraDir;
	
	/// <summary>
	/// Reset in Down and passed by reference to every StartMove there; PlayDownSound reads it 0.6 s
	/// later to decide whether the fall sound plays.
	/// </summary>
	private bool _flag;
	/// <summary>
	/// Centre cell of the last pan layout shown.
	/// </summary>
	public int touchPanRow;
	public int touchPanCol;
	
	/************INSTANCE****************/
	private static SpriteManage inst;
	
	/// <summary>
	/// The component is created by Unity, so this constructor runs for it and Instance returns the
	/// most recently constructed object.
	/// </summary>
	private SpriteManage() {
		inst = this;
	}
	#region  Event 020304
	/// <summary>
	/// Tutorial hooks: TouchListClearn fires each at most once per subscription and sets it to null
	/// after firing; while one is subscribed, a chain that misses its length rule is cancelled.
	/// </summary>
	public event TeachDelegate Teach020304Event;
	public event TeachDelegate Teach09Event;
	public event TeachDelegate Teach15Event;
	public event TeachDelegate Teach30Event;
	public event TeachDelegate Teach37Event;
	public event TeachDelegate Teach47Event;
	public event TeachDelegate Teach48_1Event;
	public event TeachDelegate Teach48_2Event;
	public delegate void TeachDelegate();
	#endregion

	public static SpriteManage Instance {
		get { return inst; }
	}
	private PlayState state;
	private enum PlayState {
		Playing,Stop,NULL
	}
	/// <summary>
	/// Next touchList index that RemoveOneByOne removes; reset to 0 before each run.
	/// </summary>
	int deleteIndex;
	/// <summary>
	/// Order matters: hill data is written into levelData before CreateLevelData resolves random
	/// cells, CreateGrids needs the final levelData and displayList, CreateIce needs the objects in
	/// appearBuffer, and CreateVSKills needs displayList.
	/// </summary>
	public override void Start () {
		InitData();
		CreateMask ();
		CreateHill();
		CreateLevelData ();
		CreateGrids ();
		CreateIce();
		CreateVSKills();
		CreateTouchPanEffect ();
		
		BuriedPoint.CollectStartStagePoint(levelIndex);
		AfterTargetBoardToPlay();
	}

	void AfterTargetBoardToPlay()
	{
		// Activity levels start at once; others wait for TargetManage's EndPlay event to call
		// BeginPlay.
		if (LevelTypeMap.CreateLevelType(GridsManage.Instance.levelIndex) == LevelType.ActivetyPlay_01)
		{
			BeginPlay();
		}
		else
		{
			//目标板显示完成以后
			TargetManage.Instance.EndPlay +=  new TargetManage.EndPlayDelegate(BeginPlay);
		}
	}

	/// <summary>
	/// Subscribes the touch handlers, starts the idle shake timer, runs the no-move check, unlocks
	/// input and marks play as running.
	/// </summary>
	public void BeginPlay()
	{
		StartTouch ();
		StartTimerForIdle ();
		CheckLessThreeLined ();
		UnLock ();
		state = PlayState.Playing;
	}
	
	/// <summary>
	/// Touch handlers stay subscribed; IgnoreTouch rejects events because the state is Stop and
	/// input is locked.
	/// </summary>
	public void StopPlay ()
	{
		state = PlayState.Stop;
		Lock ();
	}
	
	public void PausePlay()
	{
		StopPlay ();
	}
	
	public void ResumePlay()
	{
		// Restores play without subscribing touch handlers again, since StopPlay left them in
		// place.
		state = PlayState.Playing;
		UnLock ();
	}
	
	#region Initialization
	void InitData()
	{
		// Single-touch input; IgnoreTouch also drops events when IT_Gesture reports a second
		// touch.
		Input.multiTouchEnabled = false;
		viewCamera = tk2dCamera.Instance.ScreenCamera;
		
		// Camera position and direction are read once here, so IsBlackBGCover keeps using these
		// start-up values if the camera moves.
		cameraPos = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
		cameraDir = GameObject.FindGameObjectWithTag("MainCamera").transform.forward;
		// LevelExcitation can unlock input through this handler; EndMove leaves the lock set
		// whenever LevelExcitation.Check returns true.
		LevelExcitation.Instance.handler += new LevelExcitation.EventHandlers(UnLock);
	}
	
	void CreateHill ()
	{
		// Hill data goes into levelData before the level types are resolved from it.
		HillManage.Instance.SetLevelMapDataByHillMapData(levelIndex,levelData);
		HillManage.Instance.CreateHill (levelIndex,levelData);
	}
	
	void CreateMask ()
	{
		VBMask = LayerMask.GetMask(new string[]{"VB"});
		BlackBGMask = LayerMask.GetMask(new string[]{"BlackBG"});
	}
	
	void CreateLevelData ()
	{
		AddHeroToDisplay ();
		// Teach levels take their types from the cells already in levelData; other levels pick
		// types from targets and random padding, then resolve every cell holding 100.
		if (CommonMethods.IsFrontEightTeachLevel())
		{
			SetVegetableDisplayForTeach ();
		}
		else
		{
			SetVegetableDisplay ();//设置随机出现的蔬菜个数
			CreateRandomLevelMap ();
		}
	}
	
	void CreateIce()
	{
		SetIceToVegetables ();
		CreateIceEffectByData ();
		// Stored chance value, read from the same level data as CreateIceEffectByData.
		downIceProb = LevelMapIce.CreateLeveMap_IceProb (levelIndex);
	}
	
	void CreateTouchPanEffect()
	{
		touchPanObj = Instantiate(touchPanObj) as GameObject;
		touchPanObj.transform.parent = transform;
		touchPanObj.transform.localPosition = Vector3.zero ;
		// The TouchPan component holds the cell a pan covers, read back by RemoveTouchPan and
		// SaveradarTarget.
		touchPanObj.AddComponent<TouchPan>();
		touchPanObj.name = "touchSelectedEffect";
		// Starts inactive at local x = 0, so RemoveTouchPan's x > 0 test skips it until
		// SetOneTouchPan places it.
		touchPanObj.SetActive(false);
		touchPanArr.Add(touchPanObj);
	}
	
	void CreateIceEffectByData()
	{
		Vector2[] iceDateArr = LevelMapIce.CreateLeveMap_IcePos (levelIndex);
		int progress = LevelMapIce.CreateLeveMap_IceProb (levelIndex);
		// The ice break effect is prepared when the level has any ice cell or a positive ice
		// chance.
		if(iceDateArr.Length >0 || progress >0)
		{
			EffectManage.Instance.CreateIceBrokenEffect();
		}
	}
	#endregion
	#region SetIceToVegetables
	/// <summary>
	/// Codes 1 to 99 are grid objects; 0, negatives and 100 or more are not. Example: 100, the code
	/// CreateRandomLevelMap replaces, returns false.
	/// </summary>
	public bool IsVegetablesData (int type) {
		if (type > 0 && type < 100)
		{
			return true;
		}
		return false;
	}
	void SetIceToVegetables()           //设置冰冻状态
	{
		// Ice positions must come in the same row-major order as this scan: count moves on only
		// when the next listed cell is reached, so an entry listed out of order stops all later
		// entries from matching.
		Vector2[] iceDateArr = LevelMapIce.CreateLeveMap_IcePos (levelIndex);
		if(iceDateArr.Length ==0)
			return;
		int count = 0;
		for(int row =0;row < rowNum;row ++){
			for(int col =0;col < colNum;col ++){
				if (IsVegetablesData(levelData[row, col]))
				{
					if(count < iceDateArr.Length && (int)iceDateArr[count].x == row && (int)iceDateArr[count].y == col)
					{
						// Grid objects already exist here because Start runs CreateGrids before
						// CreateIce.
						appearBuffer.GetObj (row, col).GetComponent<VTSprite>().StartIce ();
						count++;
					}
				}
			}
		}
	}
	#endregion
	#region CreacteLevel
	/// <summary>
	/// First replaces each cell holding 100 with a random entry of displayList, then forces the
	/// first vegetable cell in row-major order to displayList[0], the hero type. Example: if that
	/// cell is (0,2) holding Tudou and displayList[0] is Fanqie, it becomes Fanqie and the method
	/// returns.
	/// </summary>
	void CreateRandomLevelMap ()
	{
		for(int row = 0; row < rowNum;row ++){
			for(int col = 0; col < colNum ;col ++){
				if(levelData[row, col] == 100 )
				{
					int index = Random.Range(0, displayList.Count);
					levelData[row, col] = (int)displayList[index];
				}
			}
		}
		
		for (int row = 0; row < rowNum; row ++)
		{
			for (int col = 0; col < colNum; col++)
			{
				if (IsVegetablesData(levelData[row, col]))
				{
					// Both branches return, so only the first vegetable cell is ever checked.
					if (levelData[row, col] != (int)displayList[0])
					{
						levelData[row, col] = (int)displayList[0];
						return;
					}
					else if (levelData[row, col] == (int)displayList[0])
						return;
				}
			}
		}
	}
	
	void AddHeroToDisplay()
	{
		// Added first so the hero type sits at index 0, which CreateRandomLevelMap and the new
		// objects made in IsGameObjectInOneVertLine use.
		LevelMapType type = (LevelMapType)GameDate.GetUsePcTypeInGame();

		displayList.Add(type);
	}
	
	void SetVegetableDisplayForTeach()
	{
		// Types are added in the order first met in a row-major scan, after the hero type, with no
		// duplicates.
		for(int row =0;row < rowNum;row ++){
			for(int col =0;col < colNum;col ++){
				if(IsVegetablesData(levelData[row, col]))
				{
					if(!displayList.Contains((LevelMapType)levelData[row, col]))
					{
						displayList.Add((LevelMapType)levelData[row, col]);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Adds each distinct target type after the hero, then pads with random unused types up to
	/// three types for levels up to 10 or four after, or trims extras from the end. Example: level
	/// 12 with hero Fanqie and one target Tudou gives a count of 2, so two more types are drawn. A
	/// count already at the goal is left as it is.
	/// </summary>
	void SetVegetableDisplay ()
	{
		
		LevelTargetToPlay obj = GameTargetDate.SeltLevelTargetToPlay;
		
		if (obj.VTArr != null && obj.VTArr.Length > 0)
		{
			int length = obj.VTArr.Length;
			for(int i=0; i<length; i++){
				
				if (!displayList.Contains(obj.VTArr[i].type))
				{
					displayList.Add(obj.VTArr[i].type);
				}
			}
		}
		
		/**********************************************************/
		List<LevelMapType> oddLists =new List<LevelMapType>();
		// oddLists holds the types not yet shown, so each pick is new; a picked type is removed
		// from it before the next draw to avoid repeats.
		LevelMapType[] typeT = new LevelMapType[8]{LevelMapType.Fanqie,
			LevelMapType.Tudou,
			LevelMapType.Luobo,
			LevelMapType.Yangcong,
			LevelMapType.Mogu,
			LevelMapType.Wandou,
			LevelMapType.Qiezi,
			LevelMapType.Lajiao};

		for(int i=0; i<typeT.Length; i++)
		{
			if (!displayList.Contains(typeT[i]))
			{
				oddLists.Add(typeT[i]);
			}
		}
		// Levels up to 10 aim at three types.
		if(levelIndex <= 10)
		{
			if(displayList.Count == 1)
			{
				int count = oddLists.Count;
				int index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
				
				oddLists.Remove(oddLists[index]);
				count = oddLists.Count;
				index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
			}
			else if(displayList.Count == 2)
			{
				int count = oddLists.Count;
				int index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
			}
			else if(displayList.Count > 3)
			{
				// Removal from the end keeps the hero at index 0 and the target types listed
				// first.
				int removeCount = displayList.Count-3;
				for(int i=0;i<removeCount;i++)
				{
					displayList.RemoveAt(displayList.Count-1);	
				}			
			}
		}
		else
		{
			// Later levels aim at four types.
			if(displayList.Count == 1)
			{
				int count = oddLists.Count;
				int index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
				
				oddLists.Remove(oddLists[index]);
				count = oddLists.Count;
				index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
				
				oddLists.Remove(oddLists[index]);
				count = oddLists.Count;
				index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
			}
			else if(displayList.Count == 2)
			{
				int count = oddLists.Count;
				int index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
				
				oddLists.Remove(oddLists[index]);
				count = oddLists.Count;
				index = Random.Range(0, count);
				displayList.Add(oddLists[index]);
			}
			else if(displayList.Count == 3)
			{
				int count = oddLists.Count;
				int index = Random.Range(0, count);
				displayList.Add(oddLists[index]);				
			}
			else if(displayList.Count > 4)
			{
				int removeCount = displayList.Count-4;
				for(int i=0;i<removeCount;i++)
				{
					displayList.RemoveAt(displayList.Count-1);	
				}			
			}
		}
	}
	#endregion
	#region SkillManage
	/// <summary>
	/// Empties the saved cells, then for each shown pan saves its cell, parks it at x = -1024 and
	/// deactivates it, so touchPanIndexList ends up holding exactly the cells just hidden.
	/// </summary>
	public void RemoveTouchPan (bool isTouchUp = false)
	{
		TouchBoardSavedClear ();
		for (int i=0; i<touchPanArr.Count; i++)
		{
			if(touchPanArr[i].transform.localPosition.x > 0)
			{
				touchPanIndexList.Add(new Vector2(touchPanArr[i].transform.GetComponent<TouchPan>().Row, touchPanArr[i].transform.GetComponent<TouchPan>().Col));
				touchPanArr[i].transform.localPosition = new Vector3(-1024,0,0);
				touchPanArr[i].SetActive(false);
				// Outside touch-up, a cell under a pan that is not in the current chain gets
				// BackToNight, the call paired with LightToNight in SetOneTouchPan.
				if (!isTouchUp)
				{
					GameObject obj = appearBuffer.GetObj(touchPanArr[i].transform.GetComponent<TouchPan>().Row, touchPanArr[i].transform.GetComponent<TouchPan>().Col);
					if (obj != null && !touchList.Contains(obj))
						obj.GetComponent<VTSprite>().BackToNight();
				}
			}
		}
	}
	
	/// <summary>
	/// Adds and initialises the skill component for each displayed type, so SelectSkillType finds
	/// one only for types in displayList.
	/// </summary>
	void CreateVSKills()
	{
		for(int i=0; i<displayList.Count; i++)
		{
			switch(displayList[i])
			{
				case LevelMapType.Fanqie:
					fanqieSkill = gameObject.AddComponent<FanqieSkill>();
					fanqieSkill.Init();
					break;
				case LevelMapType.Tudou:
					tudouSkill = gameObject.AddComponent<TudouSkill>();
					tudouSkill.Init();
					break;
				case LevelMapType.Luobo:
					luoboSkill = gameObject.AddComponent<LuoboSkill>();
					luoboSkill.Init();
					break;
				case LevelMapType.Mogu:
					moguSkill = gameObject.AddComponent<MoguSkill>();
					moguSkill.Init();
					break;
				case LevelMapType.Yangcong:
					yangcongSkill = gameObject.AddComponent<YangcongSkill>();
					yangcongSkill.Init();
					break;
				case LevelMapType.Qiezi:
					qieziSkill = gameObject.AddComponent<QieziSkill>();
					qieziSkill.Init();
					break;
				case LevelMapType.Wandou:
					wandouSkill = gameObject.AddComponent<WandouSkill>();
					wandouSkill.Init();
					break;
				case LevelMapType.Lajiao:
					lajiaoSkill = gameObject.AddComponent<LajiaoSkill>();
					lajiaoSkill.Init();
					break;
				default:
					break;
			}
			
			// Disappear and skill effects are prepared for each displayed type, including any that
			// have no skill case.
			EffectManage.Instance.CreateDisappearEffet (displayList[i]);
			EffectManage.Instance.CreateDisappearEffetBySkill (displayList[i]);
			EffectManage.Instance.CreateEffetBySkill (displayList[i]);
		}
	}
	
	#endregion
	#region Ontouch
	public void StartTouch()
	{
		// Touch and mouse button events go to the same three handlers; each call to StartTouch
		// adds one subscription, and each EndTouch removes one.
		IT_Gesture.onTouchE += OnTouch;
		IT_Gesture.onTouchUpE += OnTouchUp;
		IT_Gesture.onTouchDownE +=	OnTouchDown;
		
		IT_Gesture.onMouse1E += OnTouch;
		IT_Gesture.onMouse1UpE += OnTouchUp;
		IT_Gesture.onMouse1DownE += OnTouchDown;
	}
	
	public void EndTouch()
	{
		IT_Gesture.onTouchE -= OnTouch;
		IT_Gesture.onTouchUpE -= OnTouchUp;
		IT_Gesture.onTouchDownE -=	OnTouchDown;
		
		IT_Gesture.onMouse1E -= OnTouch;
		IT_Gesture.onMouse1UpE -= OnTouchUp;
		IT_Gesture.onMouse1DownE -= OnTouchDown;
	}
	
	/// <summary>
	/// Unsubscribes from the static IT_Gesture events so they no longer call into this destroyed
	/// component.
	/// </summary>
	void OnDestroy()
	{
		EndTouch ();
	}
	
	void InitSpritesBuffer ()
	{
		appearBuffer = new AppearBuffer (rowNum, colNum);
		// disappearBuffer gets the level data, origin and cell length, and its initPosArr gives
		// the spawn point above each column.
		disappearBuffer = new DisAppearBuffer (levelData, initPos, gribLongth);
	}
	
	/// <summary>
	/// Creates one object per cell coded 1 to 99, sets its animations from displayList and its type
	/// from levelData, and stores it in appearBuffer.
	/// </summary>
	public override void  CreateGrids()         //生成物体
	{
		InitSpritesBuffer();
		for (int row =0; row < rowNum; row++) {
			for (int col =0; col < colNum; col++) {
				if (levelData[row, col] > 0 && levelData[row, col] < 100) {
					GameObject objPos = Instantiate(GridPb) as GameObject;
					// Example: cell (2,3) sits at initPos.x + 3 × gribWide and initPos.y - 2 ×
					// gribLongth, so rows go down the screen.
					Vector3 pos = new Vector3 (initPos.x + col * gribWide, initPos.y - row * gribLongth, initPos.z + gribZ);
					
					objPos.transform.parent = transform;
					objPos.transform.localPosition = pos;
					objPos.GetComponent<VTSprite> ().CreateAnimation (displayList);
					objPos.GetComponent<VTSprite>().ChangeType ((LevelMapType)levelData[row, col]);
					objPos.GetComponent<VTSprite> ().SetIndex (row, col);
					// Half a cell above the column's spawn point.
					objPos.GetComponent <VTSprite>().DownAppearLine = disappearBuffer.initPosArr[col].y + gribLongth * 0.5f;
					objPos.GetComponent <VTSprite>().GribZ = pos.z;
					// The name contains "sprite", which IgnoreTouch uses to let a hit on a cell
					// through.
					objPos.name = "sprite_" + row.ToString() + col.ToString();
					appearBuffer.Add (row, col, objPos);
				}
			}
		}
	}
	/// <summary>
	/// Looser than IgnoreTouch: no success, stop or raycast checks, so a touch-up is handled while
	/// input is unlocked wherever the finger ends.
	/// </summary>
	bool IgnoreTouchUp(Vector2 pos)
	{
		if (viewCamera == null)
		{
			return true;
		}
		// A reported touch at index 1 with a nonzero fingerId means a second finger, and the event
		// is dropped.
		if(IT_Gesture.GetTouch (1).fingerId != 0)
			return true;
		
		if (blnLook ()) {
			return true;
		}
		
		return false;
	}
	
	//return ignore
	bool IgnoreTouch (Vector2 pos)
	{
		if (viewCamera == null)
		{
			return true;
		}
		if(IT_Gesture.GetTouch (1).fingerId != 0)
			return true;
		// Once the level is won or play is stopped, touches are dropped.
		if (TargetManage.Instance.isSuccess)
			return true;
		if (state == PlayState.Stop)
			return true;
		
		if (blnLook ()) {
			return true;
		}
		
		// ignore NGUI widget.
		ray = viewCamera.ScreenPointToRay(pos);
		// The first hit decides: a name containing "sprite" is accepted even under the black
		// overlay, a name containing "TeachButtton" is refused, and other hits fall through to the
		// BlackBG check.
		if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity))
		{
			string hitName = hitInfo.transform.gameObject.name;
			if(hitName.Contains("sprite"))
			{
				return false;
			}
			if(hitName.Contains("TeachButtton"))
			{
				return true;
			}
		}
		// A hit on the black overlay blocks the touch unless the hero is in use.
		if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, BlackBGMask)) {
            if(HeroManage.Instance.isUsing) return false;
            return true;
		}
		return false;
	}
	
	void OnTouchDown(Vector2 pos)
	{
		if (IgnoreTouch (pos))
			return;
		
		ray = viewCamera.ScreenPointToRay(pos);
		// Only the VB layer is tested, and the hit object is read as a VTSprite by
		// ManagerTouchDown.
		if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, VBMask)) {
			GameObject hitObj = hitInfo.transform.gameObject;
			ManagerTouchDown (hitObj);
		}
	}
	
	
	
	void OnTouch (Vector2 pos) {
		if (IgnoreTouch (pos))
			return;
		
		ray = viewCamera.ScreenPointToRay(pos);
		if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, VBMask)) {
			GameObject hitObj = hitInfo.transform.gameObject;
			ManagerTouching (hitObj);
		}
	}
	
	void OnTouchUp (Vector2 pos) {
		if(IgnoreTouchUp (pos))
			return;
		
		// Locks first; TouchListClearn unlocks through CancelTouchLine for short or refused
		// chains, and EndMove unlocks after a removal.
		if (isHitSprite)
		{
			Lock ();
			// true keeps the cells under the pans as they are, since the chain is being handed
			// over whole.
			RemoveTouchPan (true);
			TouchListClearn ();
			
			SetReleased ();
			touchLine.ClearnLine ();
			isHitSprite = false;
		}
		
	}
	
	/// <summary>
	/// Type codes above 100 cannot start a chain; a lineable cell starts one, stops the idle shake,
	/// highlights every cell of its type and begins the line at its position.
	/// </summary>
	void ManagerTouchDown(GameObject hitObj)
	{	
		VTSprite vs = hitObj.GetComponent<VTSprite> ();
		if ((int)vs.Type > 100) {
			isHitSprite = false;
		} else if (vs.isCanLined ()) {
			isHitSprite = true;
			firstType = vs.Type;
			StopTimerForIdle ();
			SetSelectedLighting (firstType);
			TouchListStart (vs.gameObject);
			touchLine.StartDrawLine (vs.transform.localPosition);
		}
	}
	
	/// <summary>
	/// Example with chain A, B, C: hovering B passes IsLoop because B is second to last, so IsLast
	/// is true and C is dropped; hovering A is refused as a loop; hovering a new adjacent same-type
	/// cell D appends it.
	/// </summary>
	void ManagerTouching (GameObject hitObj)
	{
		VTSprite vs = hitObj.GetComponent<VTSprite> ();
		
		// Runs before the checks below so isConectForRope reflects the hovered cell and the
		// current chain end.
		CheckRope (vs.Row, vs.Col);
		
		if (vs.Type == firstType && IsAdjacent(vs.gameObject, LastTouchObj ()) && !IsSame (vs.gameObject) && !IsLoop (vs.gameObject) && isConectForRope && vs.isCanLined ()) {
			
			// Remove back when touch pan is front last selected obj 
			bool isRemoveLast = IsLast (vs.gameObject);
			// Pans of the previous preview are cleared before the skill preview is drawn for the
			// new length.
			RemoveTouchPan (false);

			if (!isRemoveLast) {
				TouchListAdd (vs.gameObject);
				touchLine.AddLinePoint (vs.transform.localPosition);
			} else {
				TouchListRemoveLast();
				touchLine.RemoveLinePoint (vs.transform.localPosition);
			}

			// The preview shows only for unlocked types; the length passed is the chain length
			// after the add or removal.
			if(GameDate.GetIsOnePcUnlock(firstType))
				DisplayLineSkillTouchPan(vs.Row, vs.Col, touchList.Count);
		}
	}
	
	void CheckRope (int row, int col)
	{
		if (touchList.Count >= 1) {
			isConectForRope = RopeManage.Instance.IsConect(row, col, 
				touchList[touchList.Count - 1].GetComponent<VTSprite> ().Row,
				touchList[touchList.Count - 1].GetComponent<VTSprite> ().Col);
		}
	}
	
	GameObject LastTouchObj()
	{
		if (touchList.Count > 0) {
			return touchList [touchList.Count - 1];
		}
		
		return null;
	}
	
	bool IsLast (GameObject obj)
	{
		// True when obj is second to last, which ManagerTouching treats as a step back.
		if(touchList.Count > 1 &&  touchList[touchList.Count - 2] == obj)
			return true;
		return false;
	}
	
	bool IsLoop (GameObject obj)
	{
		// A cell already in the chain is a loop unless it is the second to last, which stays
		// allowed for stepping back.
		if(touchList.Count > 2 &&  obj != touchList[touchList.Count - 2] && isExit(obj))
			return true;
		return false;
	}

	bool IsSame (GameObject obj)
	{
		if(LastTouchObj () == obj)
			return true;
		return false;
	}
	
	bool isExit (GameObject obj)
	{
		for(int i=0; i<touchList.Count; i++)
		{
			if(touchList[i] == obj)
				return true ;
		}
		return false;
	}

	/// <summary>
	/// Eight-way adjacency, diagonals included. Example: (3,4) and (4,5) differ by 1 and 1, so
	/// true; (3,4) and (5,4) differ by 2, so false. A null end (empty chain) gives false, so a drag
	/// without a chain adds nothing.
	/// </summary>
	bool IsAdjacent(GameObject obj, GameObject lastObj)
	{
		if (obj == null || lastObj == null) {
			return false;
		}
		
		int row = obj.GetComponent<VTSprite> ().Row;
		int col = obj.GetComponent<VTSprite> ().Col;
		int touchLastRow = lastObj.GetComponent<VTSprite> ().Row;
		int touchLastCol = lastObj.GetComponent<VTSprite> ().Col;
		if (Mathf.Abs(touchLastRow - row) <= 1 && Mathf.Abs(touchLastCol - col) <= 1) {
			return true;
		}
		return false;
	}
	
	void SetSelectedLighting (LevelMapType type)
	{
		// Cells matching firstType are selected and all others unselected across the whole grid.
		for(int i = 0; i < rowNum; i++) 
		{
			for(int j =0; j < colNum; j++) 
			{
				GameObject gameObj = appearBuffer.GetObj(i, j);
				if (gameObj != null)
				{
					if (gameObj.GetComponent<VTSprite>().Type == firstType)
					{
						gameObj.GetComponent<VTSprite>().Selected ();
					}
					else
					{
						gameObj.GetComponent<VTSprite>().Unselected ();
					}
				}
			}
		}
	}
	
	void SetReleased ()
	{
		// Releases every cell on the grid, ending the highlight from SetSelectedLighting.
		for(int i = 0; i < rowNum; i++) 
		{
			for(int j =0; j < colNum; j++) 
			{
				GameObject gameObj = appearBuffer.GetObj(i, j);
				if (gameObj != null)
				{
					gameObj.GetComponent<VTSprite>().Released ();
				}
			}
		}
	}
	
	void TouchListStart (GameObject obj)
	{
		// The chain always restarts from a single cell.
		touchList.Clear ();
		TouchListAddBegin (obj);
	}
	
	void TouchListAddBegin (GameObject obj)
	{
		obj.GetComponent<VTSprite> ().PlayFirstTouch ();
		touchList.Add (obj);
	}
	
	void TouchListAdd (GameObject obj)
	{
		touchList.Add (obj);
		obj.GetComponent<VTSprite> ().PlayLineAnimation ();
	}
	
	void TouchListRemoveLast ()
	{
		// Plays the stand animation on the dropped cell so it no longer looks linked.
		GameObject obj = LastTouchObj ();
		if (obj != null) {
			obj.GetComponent<VTSprite>().PlayStandAnimation ();
			touchList.Remove (obj);
		} else {
			Debug.LogWarning("obj == null");
		}
	}
	
	/// <summary>
	/// Decides what a finished chain does: tutorial checks, a skill for long chains of unlocked
	/// types, one-by-one removal for three or more, or cancelling.
	/// </summary>
	void TouchListClearn ()
	{
		
		int count = touchList.Count;
		
		// Chains of three or more lock input and open boxes on their cells before the tutorial
		// checks.
		if (count >= 3) {
			Lock ();
			BoxManage.Instance.OpenBoxesList (touchList);
			if(Teach020304Event != null)
			{
				Teach020304Event();
				Teach020304Event = null;
			}
			// While a tutorial event is subscribed, a chain below its length is cancelled and
			// nothing is removed; e.g. four cells with Teach09Event set is cancelled.
			if(Teach09Event != null)
			{
				if(count >= 5)
				{
					Teach09Event();
					Teach09Event = null;
				}
				else
				{
					CancelTouchLine();
					return;
				}
				
			}
			if(Teach15Event != null)
			{
				if(count >= 7)
				{
					Teach15Event();
					Teach15Event= null;
				}
				else
				{
					CancelTouchLine ();
					return;
				}
			}	
			if(Teach30Event != null)
			{
				if(count >= 8)
				{
					Teach30Event();
					Teach30Event = null;
				}
				else
				{
					CancelTouchLine();
					return;
				}
			}
			// These four tutorial steps need exactly three cells.
			if(Teach37Event != null )
			{
				if(count == 3)
				{
					Teach37Event();
					Teach37Event = null;
				}
				else
				{
					CancelTouchLine();
					return;
				}
			}
			if(Teach47Event !=null)
			{
				if(count == 3)
				{
					Teach47Event();
					Teach47Event = null;
				}
				else
				{
					CancelTouchLine();
					return;
				}
			}
			if(Teach48_1Event !=null)
			{
				if(count == 3)
				{
					Teach48_1Event();
					Teach48_1Event = null;
				}
				else
				{
					CancelTouchLine();
					return;
				}
			}
			if(Teach48_2Event !=null)
			{
				if(count == 3)
				{
					Teach48_2Event();
					Teach48_2Event = null;
				}
				else
				{
					CancelTouchLine();
					return;
				}
			}
		}
		// Five or more cells of an unlocked type with a skill component play the skill, skip the
		// one-by-one removal and call SubStep 1.5 s later.
		if (count >= 5 && PlaySkillByLine(count))
		{
			isThreeLine = true;
			Invoke("SubStep",1.5f);
			return;
		}
		// Mogu pans saved during the drag are dropped when the chain does not play its skill.
		if(firstType == LevelMapType.Mogu)
		{
			moguSkill.ClearTouchPanList();
		}
		// Example: a chain of four starts RemoveOneByOne at once, repeats every
		// time_oneRemoveByLined seconds, and SubStep follows 1.2 s later.
		if(count >= 3){
			isThreeLine = true;
			deleteIndex = 0;
			InvokeRepeating("RemoveOneByOne", 0.001f, DataTween.time_oneRemoveByLined);
		} else {
			// 不够三个时，取消线，并恢复状态
			CancelTouchLine ();
		}
		// False here only when CancelTouchLine ran, so a cancelled chain costs no step.
		if(isThreeLine)
		{
			Invoke("SubStep",1.2f);
		}	
	}
	
	void SubStep()
	{
		FailureManage.Instance.SubStep();
	}
	
	/// <summary>
	/// Returns every chain cell to stand, empties the chain and unlocks input; nothing is removed.
	/// </summary>
	void CancelTouchLine()
	{
		isThreeLine = false;
		
		for (int i = 0; i < touchList.Count; i++) {
			touchList[i].GetComponent<VTSprite>().PlayStandAnimation();
		}
		touchList.Clear ();
		UnLock ();
	}
	
	/// <summary>
	/// Each call removes touchList[deleteIndex]: recycle into disappearBuffer, clear its
	/// appearBuffer cell, play the effect, eliminate. A chain of n cells takes n calls plus one
	/// more that stops the repeat, empties the chain and schedules the fall 0.7 s later.
	/// </summary>
	void RemoveOneByOne ()
	{
		if (deleteIndex < touchList.Count) {
			disappearBuffer.Put (touchList[deleteIndex]);
			AppearedBufferRemove (touchList[deleteIndex]);
			EffectManage.Instance.PlayDisappearEffect(touchList [deleteIndex].GetComponent<VTSprite> ().Type,GridsManage.Instance.GetMapPos(touchList[deleteIndex].GetComponent<VTSprite> ().Row, touchList[deleteIndex].GetComponent<VTSprite> ().Col));
			touchList [deleteIndex].GetComponent<VTSprite> ().Eliminate (VTSprite.KilledType.ByLine);
			deleteIndex ++;
		} else {
			CancelInvoke ("RemoveOneByOne");
			touchList.Clear ();
			Invoke ("StartDownSprites", 0.7f);
		}
	}
	
	/// <summary>
	/// Returns true only when a skill component exists for firstType and that type is unlocked; the
	/// chain length is passed to the skill.
	/// </summary>
	public bool PlaySkillByLine (int index)
	{
		VSkillBase vSkill = SelectSkillType (firstType);
		
		if (vSkill != null) {
			if(GameDate.GetIsOnePcUnlock(firstType))
			{
				vSkill.PlaySkill (index);
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Clears the cell the object's VTSprite indexes point at.
	/// </summary>
	public void AppearedBufferRemove(GameObject obj)
	{
		int row = obj.GetComponent<VTSprite> ().Row;
		int col = obj.GetComponent<VTSprite> ().Col;
		
		appearBuffer.Remove (row, col);
		
	}
	
	/// <summary>
	/// Waits 0.6 s for the fall tweens started in Down before checking the board.
	/// </summary>
	IEnumerator EndMove ()
	{
		yield return new WaitForSeconds (0.6f);
		
		// A pending second skill attack runs instead, leaving input locked and the idle timer
		// stopped here.
		if(isTenSkill)
		{
			PlaySkillSecond();
		}
		else
		{
			CheckLessThreeLined ();
			if(firstType == LevelMapType.Mogu)
			{
				moguSkill.ClearTouchPanList();
			}
			// Input stays locked here when Check returns true.
			if(!LevelExcitation.Instance.Check(_touchCountNum))
			{
				UnLock();
			}
			_touchCountNum = 0;
			StartTimerForIdle();
		}
	}
	
	
	/// <summary>
	/// A null ThreeList means no linkable group remains; the hero is disabled, the no-way sprite
	/// fades, and the map is reset 1 s plus 0.45 s later.
	/// </summary>
	public void CheckLessThreeLined ()
	{
		if (appearBuffer.ThreeList (levelData) == null)      //判断屏幕上是否有两个相连的物体(列表内部是否有3个以上相同的)
		{
			//重新生成
			HeroManage.Instance.DisableHero();
			DspNoWay ();
			Invoke("PlayMapResetEffect",1);
		} 
	}
	
	public void PlayMapResetEffect()
	{
		EffectManage.Instance.PlayMapResetEffect();
		Invoke("LaterSetMap",0.45f);
	}
	
	void LaterSetMap()
	{
		// The hero comes back only after the reset, in the same call.
		appearBuffer.ResetMapForNoThree (levelData);
		HeroManage.Instance.EnableHero();
	}

	/// <summary>
	/// Moves every object on the grid into the recycle buffer, eliminates it and refills the board
	/// 1 s later.
	/// </summary>
	public void AddDisSpriteBuffer ()
	{
		for (int i=0; i<rowNum; i++) {
			for (int j=0; j<colNum; j++) {
				
				GameObject obj = appearBuffer.GetObj(i, j);
				if (obj != null)
				{
					disappearBuffer.Put(obj);
					obj.GetComponent<VTSprite> ().Eliminate (VTSprite.KilledType.ByLine);
				}
			}
		}
		appearBuffer.RemoteAll ();
		DspNoWay ();
		Invoke ("StartDownSprites", 1.0f);
	}
	
	void DspNoWay ()
	{
		noway.gameObject.SetActive (true);
		StartCoroutine (FadeOut(1f));
	}
	
	/// <summary>
	/// Alpha rises as time / fadeLength, clamped to 0..1 by InverseLerp.
	/// </summary>
	IEnumerator FadeIn(float fadeLength)
	{
		float time = 0f;
		noway.color = new Color(1f,1f,1f,0f);
		while(time < fadeLength)
		{
			time += Time.deltaTime;
			noway.color = new Color(1f,1f,1f,Mathf.InverseLerp(0f,1f,time/fadeLength));
			yield return null;
		}
	}
	
	/// <summary>
	/// InverseLerp(1, 0, t) equals 1 - t clamped to 0..1; with fadeLength 1, alpha is 0.75 after
	/// 0.25 s and 0 at the end, after which the sprite is hidden.
	/// </summary>
	IEnumerator FadeOut(float fadeLength)
	{
		float time = 0f;
		noway.color = new Color(1f,1f,1f,1f);
		while(time < fadeLength)
		{
			time += Time.deltaTime;
			noway.color = new Color(1f,1f,1f,Mathf.InverseLerp(1f,0f,time/fadeLength));
			yield return null;
		}
		noway.gameObject.SetActive(false);
		
	}
	
	void HideNoWay ()
	{
		// Starts a fade only while the sprite is still active.
		if (noway.gameObject.activeSelf) {
			StartCoroutine(FadeOut(1f));
		}
	}
	
	//开始下移
	
	public void StartDownSprites ()
	{
		// Vertical and diagonal passes only set targets and indices; they repeat until a pass
		// moves nothing, then Down starts every tween together and EndMove runs afterwards.
		HideNoWay ();
		do {              //移动状态
			isMove = false;
			FallingVert ();         //上往下循环垂直移动
			FallingSide ();         //倾斜移动
		} while (isMove);
		Down ();     //向下移动效果
		StartCoroutine ("EndMove");
	}
	
	
	bool IsVEInLevel (int row, int col)
	{
		// Reads levelData directly with no bounds check, so callers pass in-grid indices.
		if (IsVegetablesData(levelData[row, col])) 
			{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Searches upward from row in col for the first vegetable cell holding an object not in the
	/// SolidGas state, removes it from appearBuffer and returns it. A non-vegetable cell at a row
	/// greater than GetTopByLevel(col), or a cell holding 101, 103 or 111, ends the search with
	/// null. Passing row -1 skips the search and goes straight to making a new object.
	/// </summary>
	GameObject IsGameObjectInOneVertLine (int row, int col)
	{
		GameObject obj = null;
		for (int i = row; i >= 0; i--)
		{
			if (IsVEInLevel(i, col)) {
				obj = appearBuffer.IsHave (i, col);
				if (obj != null && obj.GetComponent<VTSprite>().CurrentState != VTSprite.VTState.SolidGas) {
						//不是气体
					appearBuffer.Remove (i, col);					//		移除此位置对象
					return obj;
				}
			} else if (i > GridsManage.Instance.GetTopByLevel(col)){
				return null;
			}
			
			if(levelData[i, col] == 101 || levelData[i, col] == 103 || levelData[i, col] == 111)
			{
				return null;
			}
		}
		
		if (obj == null)
		{
			// A recycled object is reused before a new one is instantiated.
			obj = disappearBuffer.Get();					//不需要移动则取新对象
			if(obj == null)
			{
				obj = Instantiate(GridPb) as GameObject;
				obj.transform.parent = transform;
				obj.GetComponent<VTSprite> ().CreateAnimation (displayList);
				obj.GetComponent<VTSprite>().ChangeType(displayList[0], true);		//初始物体类型(初始物体均为农作物)
				obj.GetComponent<VTSprite> ().SetIndex (row, col);		//设置下标
				obj.GetComponent<VTSprite>().HideAnimation();
				obj.name = "sprite_" + row.ToString() + col.ToString();
			}
			
			obj.transform.position = disappearBuffer.initPosArr[col];	//移动到制定列上方
			// Each new object in the same column is raised one cell higher: the first by
			// gribLongth, the second by 2 × gribLongth, so they fall in order; FallingVert resets
			// numNew to 1 for each column.
			obj.transform.Translate (new Vector3 (0, gribLongth * numNew, 0));
			obj.GetComponent<VTSprite>().SetMovePath(obj.transform.position);

			obj.GetComponent<VTSprite>().DownAppearLine = disappearBuffer.initPosArr[col].y + gribLongth * 0.5f;
			obj.GetComponent<VTSprite>().SwitchSate();							//改变对象状态为Faller
			numNew ++;
		}
		return obj;
	}
	
	/// <summary>
	/// Height, in cells, above the column spawn point for the next new object.
	/// </summary>
	int numNew = 1;
	
	//垂直移动
	void FallingVert()
	{
		// Scans each column bottom-up so the lowest gap is filled first. A gap with nothing to
		// fall into it is skipped when it lies below the column top, and ends that column
		// otherwise.
		GameObject obj = null;
		
		for (int col = 0; col < colNum; col++) {				//从第一列开始
			for (int row = rowNum -1; row >= 0; row--)			//从这一列最后一行开始向上
			{
				if (IsVEInLevel(row, col)) {
					obj = appearBuffer.IsHave (row, col);
					if (obj == null)
					{
						//上方有对象则获得，否则调用取对象方法
						GameObject topObj = IsGameObjectInOneVertLine (row - 1, col);		
						if (topObj != null)	{
							MoveObj (topObj, row, col);
						} else {
							if(row > GridsManage.Instance.GetTopByLevel(col))
								continue;
							else
								break;
						}
					}
				}
			}
			numNew = 1;
		}
	}
	
	bool IsLeftUpObj (int row, int col)
	{
		// Takes the up-left object if it can move, clearing its old cell before MoveObj stores it
		// at the gap.
		GameObject obj = appearBuffer.IsHave (row -1, col -1);
		if (obj != null && obj.GetComponent<VTSprite>().isCanMove()) {
			appearBuffer.Remove (row -1, col -1);
			MoveObj(obj, row, col);
			return true;
		}
		return false;
	}
	
	bool IsRightUpObj (int row, int col)
	{
		GameObject obj = appearBuffer.IsHave (row -1, col +1);
		if (obj != null && obj.GetComponent<VTSprite>().isCanMove()) {
			appearBuffer.Remove (row -1, col +1);
			MoveObj(obj, row, col);
			return true;
		}
		return false;
	}
	
	//移动单个对象到某行某列
	void MoveObj (GameObject obj, int row, int col)
	{
		// isCanMove is checked again, so an object that cannot move stays put; a move sets isMove
		// so StartDownSprites runs another pass.
		if (obj != null && obj.GetComponent<VTSprite>().isCanMove()) {
			Vector3 pos = GridsManage.Instance.GetMapPos (row, col); 		//取指定位置
			obj.GetComponent<VTSprite>().SetMovePath(pos);
			obj.GetComponent<VTSprite> ().SetIndex (row, col);		//设置下标
			appearBuffer.Add (row, col, obj);						//把对象加入缓存列表
			isMove = true;
		}
	}
	
	//倾斜下移
	void FallingSide()
	{
		// Fills each remaining gap from its up-left neighbour first, otherwise from its up-right
		// one, after the vertical pass has filled what it can.
		GameObject obj = null;
		for (int col = 0; col < colNum; col++) {				//从第一列开始
			for (int row = rowNum -1; row >= 0; row--)			//从这一列最后一行开始向上
			{
				if (IsVEInLevel(row, col)) {
					obj = appearBuffer.IsHave (row, col);
					if (obj == null) {
						if (IsLeftUpObj (row, col)) {
							continue;
						} if (IsRightUpObj (row, col)) {
						}
					} 
				}
			}
		}
	}
	//移动到下落位置
	void Down()
	{
		
		// Starts a 0.5 s InCirc move on every object in a vegetable cell toward the target set
		// during the passes.
		_flag = false;
		for (int row = 0; row < rowNum; row++) {
			for (int col = 0; col < colNum; col++) {
				GameObject vObj = appearBuffer.IsHave (row, col);
				if (IsLevelDateVSprite (row, col) && vObj != null) {
					vObj.GetComponent<VTSprite>().StartMove (null, ref _flag, 0.5f, DG.Tweening.Ease.InCirc);
				}
			}
		}
		Invoke("PlayDownSound", 0.6f);
		// Gas is created once per accepted chain, and the flag is cleared so later falls without a
		// chain create none.
		if(isThreeLine)
		{
			HillManage.Instance.CreateGas ();
			isThreeLine = false;
		}
	}
	
	void PlayDownSound()
	{
		if (_flag)
		{
			SoundManage.Instance.PlaySound("V_downS1");
		}
	}
	
	public bool IsInRowAndCol(int row, int col)
	{
		if(row < 0 || row >= rowNum)
			return false;
		if(col < 0 || col >= colNum)
			return false;
		return true;
	}
	
	/// <summary>
	/// Only in-grid cells coded 1 to 99.
	/// </summary>
	public bool IsLevelDateVSprite(int row, int col)
	{
		if(IsInRowAndCol(row, col) && IsVegetablesData(levelData[row, col]))
			return true;
		return false;
	}
	
	/// <summary>
	/// Any positive code counts, including codes of 100 and above, so pans can cover non-vegetable
	/// cells too.
	/// </summary>
	public bool IsInLevelData(int row, int col)
	{
		if(IsInRowAndCol(row, col) && levelData[row, col] > 0)
			return true;
		return false;
	}
	
	public void DisplayTouchPlateToBomb(int row, int col)
	{
		// Bomb, radar and hero all share the same 3 × 3 layout.
		DisplayTouchPanForBombRadar (row, col);
	}
	public void DisplayTouchPlateToRadar(int row, int col)
	{
		DisplayTouchPanForBombRadar (row, col);
	}
	public void DisplayTouchPlateToHero(int row, int col, bool isForScoreToSkill = false)
	{
		DisplayTouchPanForBombRadar (row, col, isForScoreToSkill);
	}
	//use for bomb and radar
	public void DisplayTouchPanForBombRadar(int row, int col, bool isForScoreToSkill = false)
	{
		// Shows pans on the 3 × 3 block centred on (row, col), cases 0 to 8 in row-major order;
		// cells outside the grid or coded 0 or less are skipped. With isForScoreToSkill true the
		// previous pans are kept.
		int tempRow = 0;
		int tempCol = 0;
		touchPanRow = row;
		touchPanCol = col;
		if(!isForScoreToSkill) RemoveTouchPan (false);			//remove last touchPan
		
		for(int j=0;  j < 9; j++)
		{
			switch(j)
			{
				case(0):
					tempRow = row-1;
					tempCol = col-1;
					break;
				case(1):
					tempRow = row-1;
					tempCol = col;
					break;
				case(2):
					tempRow = row-1;
					tempCol = col+1;
					break;
				case(3):
					tempRow = row;
					tempCol = col-1;
					break;
				case(4):
					tempRow = row;
					tempCol = col;
					break;
				case(5):
					tempRow = row;
					tempCol = col+1;
					break;
				case(6):
					tempRow = row+1;
					tempCol = col-1;
					break;
				case(7):
					tempRow = row+1;
					tempCol = col;
					break;
				case(8):
					tempRow = row+1;
					tempCol = col+1;
					break;
			}
			if(IsInLevelData(tempRow, tempCol))
			{
				SetOneTouchPan(tempRow, tempCol, j);
			}
		}
	}
	
	public void DisplayTouchPanVertical(int row, int col, bool isScoreToSkill = false)
	{
		// Covers every in-level cell of column col, top to bottom.
		touchPanRow = row;
		touchPanCol = col;
		if(!isScoreToSkill) RemoveTouchPan (false);			//remove last touchPan
		
		for(int r=0; r < rowNum; r++)
		{
			if(IsInLevelData(r, touchPanCol))
			{
				SetOneTouchPan(r, touchPanCol, r);
			}
		}
	}
	
	public void DisplayTouchPan2Vertical(int row, int col, bool isScoreToSkill = false)
	{
		touchPanRow = row;
		touchPanCol = col;
		if(!isScoreToSkill) RemoveTouchPan (false);			//remove last touchPan
		// Covers columns col and col + 1; temp counts the pans placed, alternating between the two
		// columns row by row.
		int temp = 0;
		for(int r=0; r < rowNum; r++)
		{
			if(IsInLevelData(r, touchPanCol))
			{
				SetOneTouchPan(r, touchPanCol, temp ++);
			}
			if(IsInLevelData(r, touchPanCol+1))
			{
				SetOneTouchPan(r, touchPanCol + 1, temp ++);
			}
		}
	}
	
	public void DisplayTouchPanHorizontal(int row, int col)
	{
		touchPanRow = row;
		touchPanCol = col;
		// Covers the whole row and always clears the previous pans first.
		RemoveTouchPan (false);			//remove last touchPan
		
		for(int c=0; c < colNum; c++)
		{
			if(IsInLevelData(touchPanRow, c))
			{
				SetOneTouchPan(touchPanRow, c, c);
			}
		}
	}
	
	public void DisplayTouchPanHeart(int row, int col, bool isScoreToSkill = false)
	{
		// Ten cells around (row, col) without the centre: two at row - 2, three at row - 1, two at
		// row, two at row + 1 and one at row + 2.
		int tempRow = 0;
		int tempCol = 0;

		touchPanRow = row;
		touchPanCol = col;
		if(!isScoreToSkill) RemoveTouchPan (false);			//remove last touchPan
		
		for(int j=0;  j < 10; j++)
		{
			switch(j)
			{
				case(0):
					tempRow = row-2;
					tempCol = col-1;
					break;
				case(1):
					tempRow = row-2;
					tempCol = col+1;
					break;
				case(2):
					tempRow = row-1;
					tempCol = col-2;
					break;
				case(3):
					tempRow = row-1;
					tempCol = col;
					break;
				case(4):
					tempRow = row-1;
					tempCol = col+2;
					break;
				case(5):
					tempRow = row;
					tempCol = col-2;
					break;
				case(6):
					tempRow = row;
					tempCol = col+2;
					break;
				case(7):
					tempRow = row+1;
					tempCol = col-1;
					break;
				case(8):
					tempRow = row+1;
					tempCol = col+1;
					break;
				case(9):
					tempRow = row+2;
					tempCol = col;
					break;
				default:
					break;
			}
			if(IsInLevelData(tempRow, tempCol))
			{
				SetOneTouchPan(tempRow, tempCol, j);
			}
		}
	}
	
	public void DisplayTouchPanForMogu (int row, int col, bool isScoreToSkill = false) {
		touchPanRow = row;
		touchPanCol = col;
		if (!isScoreToSkill)
			RemoveTouchPan (false);

		// Covers the 5 × 5 block centred on (row, col) minus its four corners, 21 cells at most.
		int index = 0;
		for (int i = row - 2; i <= row + 2; i++) {
			for (int j = col - 2; j <= col + 2; j++) {
				bool flag = true;
				if (i == (row - 2) && j == (col - 2))
					flag = false;
				if (i == (row - 2) && j == (col + 2))
					flag = false;
				if (i == (row + 2) && j == (col - 2))
					flag = false;
				if (i == (row + 2) && j == (col + 2))
					flag = false;
				
				if (flag && IsInLevelData (i, j)) {
					SetOneTouchPan (i, j, index);
					index ++;
				}
			}
		}
	}

	
	public void DisplayTouchPanForWandou(int row, int col)
	{
		// Thirteen cells on both diagonals through (row, col) out to distance 3, centre included,
		// forming an X.
		int tempRow = 0;
		int tempCol = 0;

		touchPanRow = row;
		touchPanCol = col;
		RemoveTouchPan (false);			//remove last touchPan
		
		for(int j=0;  j < 13; j++)
		{
			switch(j)
			{
				case(0):
					tempRow = row-2;
					tempCol = col-2;
					break;
				case(1):
					tempRow = row-2;
					tempCol = col+2;
					break;
				case(2):
					tempRow = row-1;
					tempCol = col-1;
					break;
				case(3):
					tempRow = row-1;
					tempCol = col+1;
					break;
				case(4):
					tempRow = row;
					tempCol = col;
					break;
				case(5):
					tempRow = row+1;
					tempCol = col-1;
					break;
				case(6):
					tempRow = row+1;
					tempCol = col+1;
					break;
				case(7):
					tempRow = row+2;
					tempCol = col-2;
					break;
				case(8):
					tempRow = row+2;
					tempCol = col+2;
					break;
				case(9):
					tempRow = row+3;
					tempCol = col-3;
					break;
				case(10):
					tempRow = row+3;
					tempCol = col+3;
					break;
				case(11):
					tempRow = row-3;
					tempCol = col-3;
					break;
				case(12):
					tempRow = row-3;
					tempCol = col+3;
					break;
				default:
					break;
			}
			if(IsInLevelData(tempRow, tempCol))
			{
				SetOneTouchPan(tempRow, tempCol, j);
			}
		}
	}
	
	public void DisplayTouchPanForQiezi(int row, int col)
	{
		touchPanRow = row;
		touchPanCol = col;
		RemoveTouchPan (false);			//remove last touchPan
		
		// Keeps 13 of the 5 × 5 block: a diamond of 1, 3, 5, 3 and 1 cells per row centred on
		// (row, col).
		int index = 0;
		for(int pRow = row - 2; pRow <= row + 2; pRow ++)
		{
			for(int pCol = col - 2; pCol <= col + 2; pCol ++)
			{
				bool flag = true;
                if (pRow == (row - 2) && pCol == (col - 2))
                    flag = false;
                if (pRow == (row - 2) && pCol == (col - 1))
                    flag = false;
                if (pRow == (row - 2) && pCol == (col + 1))
                    flag = false;
                if (pRow == (row - 2) && pCol == (col + 2))
                    flag = false;
                if (pRow == (row - 1) && pCol == (col - 2))
                    flag = false;
                if (pRow == (row - 1) && pCol == (col + 2))
                    flag = false;
                if (pRow == (row + 1) && pCol == (col - 2))
                    flag = false;
                if (pRow == (row + 1) && pCol == (col + 2))
                    flag = false;
                if (pRow == (row + 2) && pCol == (col - 2))
                    flag = false;
                if (pRow == (row + 2) && pCol == (col - 1))
                    flag = false;
                if (pRow == (row + 2) && pCol == (col + 1))
                    flag = false;
                if (pRow == (row + 2) && pCol == (col + 2))
                    flag = false;

				if(flag && IsInLevelData(pRow, pCol))
				{
					SetOneTouchPan(pRow, pCol, index);
					index ++;
				}
			}
		
		}
	}
	//显示连线框体  used by display gomi, skill_bomb, all skill
	public void SetOneTouchPan (int row, int col, int index)
	{
		// Pans are drawn at z = -10 in front of the cells. An inactive pooled pan is reused first;
		// a new clone of touchPanObj is added to the pool only when every pan is active.
		if (IsInRowAndCol (row, col) && IsInLevelData(row, col)) {

			Vector3 posTemp = GridsManage.Instance.GetMapPos (row, col); 	
			posTemp = new Vector3(posTemp.x, posTemp.y, -10f);
			
			bool flag = false;
			for(int i = 0; i < touchPanArr.Count; i ++){
				if(!touchPanArr[i].activeSelf)
				{
					touchPanArr[i].SetActive(true);
					touchPanArr[i].GetComponent<TouchPan>().SetRowCol(row, col);
					touchPanArr[i].transform.localPosition = posTemp;
					flag = true;
					break;
				}
			}	
			if(!flag)
			{
				GameObject newPanObj = Instantiate(touchPanObj) as GameObject;
				newPanObj.transform.parent = transform;
				newPanObj.SetActive(true);
				newPanObj.GetComponent<TouchPan>().SetRowCol(row, col);
				newPanObj.transform.localPosition = posTemp;
				touchPanArr.Add(newPanObj);
			}
			NightManage.Instance.CancelFireTip();
            // While a bomb, radar or hero tool is in use, the pan is placed but the cell under it
            // is not lit.
            if (BombTool.Instance.IsUsing || RadarTool.Instance.IsUsing || HeroManage.Instance.isUsing) return;
			GameObject gameObj = appearBuffer.GetObj(row, col);
			if (gameObj != null) {
				gameObj.GetComponent<VTSprite>().LightToNight();
			}
		}
	}
	
	/// <summary>
	/// For each saved cell: removes its seal, then recycles and eliminates the object there; an
	/// empty cell clears a stone, or mud if RemoveStone reports none. The saved list is emptied at
	/// the end.
	/// </summary>
	public void TouchPanDisappear([Optional,DefaultParameterValue(VTSprite.KilledType.BySkill)] VTSprite.KilledType killType )
	{
		for (int i = 0; i < touchPanIndexList.Count; i++)
		{
			int touchPanIndexX = (int)touchPanIndexList[i].x;
			int touchPanIndexY = (int)touchPanIndexList[i].y;
			//Jump over sealed sprite.
			BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(touchPanIndexX, touchPanIndexY), touchPanIndexX, touchPanIndexY, true);
			GameObject obj = appearBuffer.IsHave (touchPanIndexX, touchPanIndexY);
            if (obj != null)
			{
				// A cell that cannot be linked is only eliminated: it stays in appearBuffer and
				// out of the recycle buffer.
				if (!obj.GetComponent<VTSprite>().isCanLined())
				{
					obj.GetComponent<VTSprite>().Eliminate (killType);
					continue;
				}
				disappearBuffer.Put (obj);
				EffectManage.Instance.PlayDisappearEffect (obj.GetComponent<VTSprite> ().Type,GridsManage.Instance.GetMapPos(touchPanIndexX, touchPanIndexY));
				AppearedBufferRemove (obj);
				obj.GetComponent<VTSprite> ().Eliminate (killType);
			} else if (!StoneManage.Instance.RemoveStone(touchPanIndexX, touchPanIndexY)) {
		    	MudManage.Instance.RemoveMud(touchPanIndexX, touchPanIndexY);
            }
		}
		TouchBoardSavedClear ();
	}
	
	void TouchPanDisappearForFanqie()
	{
		TouchPanDisappear(VTSprite.KilledType.BySkill);
	}
	
	/// <summary>
	/// Every object is eliminated, but only those in the Normal state are recycled and cleared from
	/// appearBuffer.
	/// </summary>
	void TouchPanDisappearForMogu()
	{
		
		VTSprite vSprite;
		for (int i = 0; i < touchPanIndexList.Count; i++)
		{
			int touchPanIndexX = (int)touchPanIndexList[i].x;
			int touchPanIndexY = (int)touchPanIndexList[i].y;
			//Jump over sealed sprite.
			BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(touchPanIndexX, touchPanIndexY), touchPanIndexX, touchPanIndexY, true);
			GameObject obj = appearBuffer.IsHave (touchPanIndexX, touchPanIndexY);
            if (obj != null)
			{
				vSprite = obj.GetComponent<VTSprite> ();
				if (vSprite.CurrentState == VTSprite.VTState.Normal) {
					disappearBuffer.Put (obj);
					AppearedBufferRemove (obj);
				}
				vSprite.Eliminate (VTSprite.KilledType.BySkill);
			} else if (!StoneManage.Instance.RemoveStone(touchPanIndexX, touchPanIndexY)) {
				MudManage.Instance.RemoveMud(touchPanIndexX, touchPanIndexY);
			}
		}
		TouchBoardSavedClear ();
	}
	void TouchPanDisappearForWandou()
	{
		TouchPanDisappear(VTSprite.KilledType.BySkill);
	}
	
	/// <summary>
	/// After the delay, turns every lineable object on the saved cells into Qiezi; with
	/// isScoreToSkill the same cells are removed 1 s later, otherwise the saved list is emptied
	/// now.
	/// </summary>
	public IEnumerator TouchPanChangeToQiezi(float time, bool isScoreToSkill = false)
	{
		yield return new WaitForSeconds(time);
		int touchPanIndexX;
		int touchPanIndexY;
		for (int i = 0; i < touchPanIndexList.Count; i++) {
			touchPanIndexX = (int)touchPanIndexList [i].x;
			touchPanIndexY = (int)touchPanIndexList [i].y;
			GameObject obj = appearBuffer.IsHave (touchPanIndexX, touchPanIndexY);
			if (obj != null) {
				EffectManage.Instance.PlayDisappearEffect(obj.GetComponent<VTSprite>().Type, GridsManage.Instance.GetMapPos(touchPanIndexX, touchPanIndexY));
				if (obj.GetComponent<VTSprite> ().isCanLined ()) {
					obj.GetComponent<VTSprite> ().ChangeType (LevelMapType.Qiezi);
				}
			}
		}
		
		if(isScoreToSkill) 
		{
			Invoke("TouchPanChangeToQieziToSkill", 1f);
		}
		else
		{
			TouchBoardSavedClear ();
		}
	}
	void TouchPanChangeToQieziToSkill()
	{
		// Removes every object still on the saved cells, whatever its state, then empties the
		// list.
		int touchPanIndexX;
		int touchPanIndexY;
		for (int i = 0; i < touchPanIndexList.Count; i++)
		{
			touchPanIndexX = (int)touchPanIndexList[i].x;
			touchPanIndexY = (int)touchPanIndexList[i].y;
			GameObject obj = appearBuffer.IsHave (touchPanIndexX, touchPanIndexY);
			if (obj != null) {
					disappearBuffer.Put (obj);
                    EffectManage.Instance.PlayDisappearEffect(obj.GetComponent<VTSprite>().Type, GridsManage.Instance.GetMapPos(touchPanIndexX, touchPanIndexY));
					AppearedBufferRemove (obj);
					obj.GetComponent<VTSprite> ().Eliminate (VTSprite.KilledType.BySkill);
			}
		}
		TouchBoardSavedClear ();

	}
	
	/// <summary>
	/// Same rule as the Mogu version: all objects are eliminated, only Normal ones are recycled.
	/// </summary>
	void TouchPanDisappearForYangcong()
	{
		
		VTSprite vSprite;
		for (int i = 0; i < touchPanIndexList.Count; i++)
		{
			int touchPanIndexX = (int)touchPanIndexList[i].x;
			int touchPanIndexY = (int)touchPanIndexList[i].y;
			//Jump over sealed sprite.
			BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(touchPanIndexX, touchPanIndexY), touchPanIndexX, touchPanIndexY, true);
			GameObject obj = appearBuffer.IsHave (touchPanIndexX, touchPanIndexY);
            if (obj != null)
			{
				vSprite = obj.GetComponent<VTSprite> ();
				if (vSprite.CurrentState == VTSprite.VTState.Normal) {
					disappearBuffer.Put (obj);
					AppearedBufferRemove (obj);
				}
				vSprite.Eliminate (VTSprite.KilledType.BySkill);
			} else if (!StoneManage.Instance.RemoveStone(touchPanIndexX, touchPanIndexY)) {
				MudManage.Instance.RemoveMud(touchPanIndexX, touchPanIndexY);
			}
		}
		TouchBoardSavedClear ();
	}
	
	public void TouchPanDisappearForLajiao()
	{
		// Like the Yangcong version, but objects die by fire instead of Eliminate.
		VTSprite vSprite;
		for (int i = 0; i < touchPanIndexList.Count; i++) {
			int	touchPanIndexX = (int)touchPanIndexList [i].x;
			int	touchPanIndexY = (int)touchPanIndexList [i].y;
			//Jump over sealed sprite.
			BoxManage.Instance.RemoveSeal (GridsManage.Instance.GetMapPos (touchPanIndexX, touchPanIndexY), 
			                               touchPanIndexX, touchPanIndexY, true);
			GameObject obj = appearBuffer.IsHave (touchPanIndexX, touchPanIndexY);
			if (obj != null) {
				vSprite = obj.GetComponent<VTSprite> ();
				if (vSprite.CurrentState == VTSprite.VTState.Normal) {
					disappearBuffer.Put (obj);
					AppearedBufferRemove (obj);
				}
				vSprite.PlayDeathByFire ();
			} else if (!StoneManage.Instance.RemoveStone(touchPanIndexX, touchPanIndexY)) {
				MudManage.Instance.RemoveMud(touchPanIndexX, touchPanIndexY);
			}
		}
		TouchBoardSavedClear ();

	}
	
	public void PlaySkillSecond ()
	{
		// Uses firstType, so it plays the second attack for the type of the last chain.
		VSkillBase vSkill = SelectSkillType (firstType);
		if (vSkill != null) {
			vSkill.PlaySkillSecondAttack ();
		}
	}
	
	void DisplayLineSkillTouchPan(int row, int col, int num)
	{
		// Lets the chain type's skill draw its preview pans for the current chain length.
		VSkillBase vSkill = SelectSkillType (firstType);
		if (vSkill != null) {
			vSkill.DisplayLinkSkillSelectedBoard(row, col, num);
		}
	}
	
	public void SaveradarTarget()
	{
		// Collects map positions of shown pans that pass BoxManage.Check2, adding to any positions
		// already held.
		for (int i = 0; i < touchPanArr.Count; i++)
		{
			if(touchPanArr[i].activeSelf)
			{
				if(touchPanArr[i].transform.localPosition.x > 0)
				{
					int row = touchPanArr[i].GetComponent<TouchPan>().Row;
					int col = touchPanArr[i].GetComponent<TouchPan>().Col;
					Vector3 point = GridsManage.Instance.GetMapPos (row, col);
					if (BoxManage.Instance.Check2(new Vector2(point.x, point.y)))
					{
						radarTargetPosList.Add(point);
					}
				}
			}
		}
	}
	
	public void PlayRadarAnimationScaning( Vector3 pos)
	{
		// Shows a find effect on each saved target, or a no-target effect at pos when none were
		// saved, then empties the list.
		if(radarTargetPosList.Count > 0)
		{
			for(int i=0; i<radarTargetPosList.Count; i++)
			{
				EffectManage.Instance.PlayRadarFindTargetEffect(radarTargetPosList[i]);
			}
		}
		else
		{
			EffectManage.Instance.PlayRadarNoTargetEffect(pos);
		}
		radarTargetPosList.Clear ();
	}
	
	public void PlayRadarAnimationTarget()
	{
		// Marks each saved target, then empties the list.
		for(int i=0; i<radarTargetPosList.Count; i++)
		{
			EffectManage.Instance.PlayScoreToSkillRedPoint(radarTargetPosList[i]);
		}
		radarTargetPosList.Clear ();
	}
	
	//解除相邻的烟雾
	public void RemoveSmoking (int row, int col)
	{
		// Four orthogonal neighbours only; diagonal cells keep their smoke.
		int tempRow = 0;
		int tempCol = 0;
		for (int i = 0; i < 4; i++) {
			switch (i) {
				case(0):
					tempRow = row - 1;
					tempCol = col;
					break;
				case(1):
					tempRow = row + 1;
					tempCol = col;
					break;
				case(2):
					tempRow = row ;
					tempCol = col + 1;
					break;
				case(3):
					tempRow = row ;
					tempCol = col - 1;
					break;
			}
			if (IsInRowAndCol (tempRow, tempCol)) {
					GameObject obj = appearBuffer.IsHave (tempRow, tempCol);
					if (obj != null && obj.GetComponent<VTSprite>().CurrentState == VTSprite.VTState.Gasing) {
						obj.GetComponent<VTSprite> ().StopSmoking ();
					}
			}
		}
		
	}
	//解除相邻的冰冻
	public void RemoveFreezing(int row, int col)
	{
		// Same four neighbours as RemoveSmoking, but only frozen objects are thawed.
		int tempRow = 0;
		int tempCol = 0;
		for (int i = 0; i < 4; i++) {
			switch (i) {
				case(0):
					tempRow = row - 1;
					tempCol = col;
					break;
				case(1):
					tempRow = row + 1;
					tempCol = col;
					break;
				case(2):
					tempRow = row ;
					tempCol = col + 1;
					break;
				case(3):
					tempRow = row ;
					tempCol = col - 1;
					break;
			}
			if (IsInRowAndCol (tempRow, tempCol)) {
					GameObject obj = appearBuffer.IsHave (tempRow, tempCol);
					if (obj != null && obj.GetComponent<VTSprite>().CurrentState == VTSprite.VTState.Freezing) {
						obj.GetComponent<VTSprite> ().StopFreezing ();
					}
			}
		}
		
	}
	
	/***********ShakeAllSprite***************************/
	public void SakeAllSprite()
	{
		// Shakes every object in a vegetable cell.
		for (int row = 0; row < rowNum; row++)
		{
			for (int col = 0; col < colNum; col++)
			{
				GameObject obj = appearBuffer.IsHave (row, col);
				if (IsLevelDateVSprite (row, col) && obj != null)
				{
					obj.GetComponent<VTSprite>().PlayShake();
				}
			}
		}
	}
	/***********SelectSkillType***************************/		
	private VSkillBase SelectSkillType (LevelMapType type)
	{
		// Returns null for a type with no skill component or an unknown type, which callers treat
		// as no skill.
		VSkillBase vSkill = null;
		switch (type) {
		case LevelMapType.Fanqie:
			vSkill = fanqieSkill;
			break;
		case LevelMapType.Tudou:
			vSkill = tudouSkill;
			break;
		case LevelMapType.Luobo:
			vSkill = luoboSkill;
			break;
		case LevelMapType.Yangcong:
			vSkill = yangcongSkill;
			break;
		case LevelMapType.Mogu:
			vSkill = moguSkill;
			break;
		case LevelMapType.Wandou:
			vSkill = wandouSkill;
			break;
		case LevelMapType.Qiezi:
			vSkill = qieziSkill;
			break;
		case LevelMapType.Lajiao:
			vSkill = lajiaoSkill;
			break;
		default:
			Debug.LogWarning ("heroType error ! " + type);
			break;
		}
		return vSkill;
	}
	
	public void HeroSkillSelectBoard(LevelMapType heroType, int row, int col)
	{
		VSkillBase vSkill = SelectSkillType (heroType);
		if (vSkill != null) {
			// Lets the hero type's skill choose its pans around (row, col).
			vSkill.ReadyHeroSkill (row, col);
		}
	}
	
	/// <summary>
	/// Fired once after a hero skill plays, then set to null.
	/// </summary>
	public event HeroPlaySkillDelegate HeroPlaySkillEvent;
	public delegate void HeroPlaySkillDelegate();
	
	public void HeroSkillPlay(LevelMapType heroType)
	{
		VSkillBase vSkill = SelectSkillType (heroType);
		if (vSkill != null) {
			vSkill.PlayHeroSkill ();
			KilledByHero(heroType);
			if(HeroPlaySkillEvent != null)
			{
				HeroPlaySkillEvent();
				HeroPlaySkillEvent = null;
			}
			
		}
	}
	
	/// <summary>
	/// Each removal is paired with a later fall, e.g. Yangcong removes at 2.5 s and falls at 3.5 s.
	/// Luobo schedules only the fall, Tudou schedules nothing, and Qiezi changes types in place
	/// without removing cells, so no fall is scheduled.
	/// </summary>
	public void KilledByHero(LevelMapType heroType)
	{
		switch (heroType) {
		case LevelMapType.Fanqie:
			Invoke("TouchPanDisappearForFanqie",0.5f);
			Invoke("StartDownSprites",1f);
			break;
		case LevelMapType.Tudou:
			break;
		case LevelMapType.Luobo:
			Invoke("StartDownSprites",1f);
			break;
		case LevelMapType.Yangcong:
			Invoke("TouchPanDisappearForYangcong",2.5f);
			Invoke("StartDownSprites",3.5f);
			break;
		case LevelMapType.Mogu:
			Invoke("TouchPanDisappearForMogu",0.3f);
			Invoke("StartDownSprites",1f);
			break;
		case LevelMapType.Wandou:
			Invoke("TouchPanDisappearForWandou",1.5f);
			Invoke("StartDownSprites",2f);
			break;
		case LevelMapType.Qiezi:
			StartCoroutine(TouchPanChangeToQiezi(1.5f, false));
			break;
		case LevelMapType.Lajiao:
			Invoke("TouchPanDisappearForLajiao",1f);
			Invoke("StartDownSprites",3f);
			break;
		default:
			Debug.LogWarning ("heroType error ! " + heroType);
			break;
		}
	}
	
	public void AddTouchCountNum (int num)
	{
		_touchCountNum += num;
	}
	public void AddTouchCountNum ()
	{
		++_touchCountNum;
	}
	
 	public void Lock ()
    {
		// Read through blnLook by both ignore checks.
		_Lock = true;
	}
	
	public bool blnLook ()
	{
		return _Lock;
	}
	
	public void UnLock()
	{
		_Lock = false;
	}	
	
	public void StartTimerForIdle()
	{
		// Cancels first so repeated calls cannot stack two repeating invokes.
		StopTimerForIdle ();
		InvokeRepeating ("CallSpriteShakeIdle", DataTween.VSprite_call_idle_shake_time, DataTween.VSprite_call_idle_shake_time);
	}
	
	private bool IsBlackBGCover () 
	{
		// Raycasts along the camera axis saved at start-up; a BlackBG hit means the overlay covers
		// the board.
		if(Physics.Raycast(cameraPos, cameraDir, Mathf.Infinity, BlackBGMask))
		{
			return true;
		}
		return false;
	}
	
	List<GameObject> idleShakeList;
	private void CallSpriteShakeIdle()
	{
		// Shakes the cells of a linkable group while play is running and no black overlay covers
		// the board; the list is kept so StopTimerForIdle can stop those shakes.
		idleShakeList = appearBuffer.ThreeList (levelData);
		if (state == PlayState.Playing && idleShakeList != null && !IsBlackBGCover()) {
			for (int i = 0; i < idleShakeList.Count; i++) {
				idleShakeList [i].GetComponent<VTSprite> ().PlayShakeForIdle ();
			}
		}
	}
	
	public void StopTimerForIdle()
	{
		// Stops the repeat and the shakes of the last list found; later lists are rebuilt on the
		// next tick.
		CancelInvoke ("CallSpriteShakeIdle");
		if (idleShakeList != null) {
			for (int i = 0; i < idleShakeList.Count; i++) {
				idleShakeList [i].GetComponent<VTSprite> ().StopShakeForIdle ();
			}
		}
	}
	public bool IsHaveSelected()
	{
		// True while any cells from the last RemoveTouchPan are still saved.
		if (Instance.touchPanIndexList.Count > 0) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// A null sprite is ignored; otherwise the object is recycled, cleared from its cell, given an
	/// optional effect and eliminated.
	/// </summary>
	public void RemoveSprite(VTSprite VSprite,bool isEffect = true, VTSprite.KilledType typeByKilled = VTSprite.KilledType.ByLine)
	{
		if (VSprite != null)
		{
			Instance.disappearBuffer.Put (VSprite.gameObject);
			Instance.AppearedBufferRemove (VSprite.gameObject);
			if(isEffect){
				EffectManage.Instance.PlayDisappearEffect(
																		VSprite.Type,
																		   GridsManage.Instance.GetMapPos(VSprite.Row, VSprite.Col)
																		);
			}
			VSprite.Eliminate (typeByKilled);
		}
	}
	
	public void TouchBoardSavedClear()
	{
		// Empties the saved pan cells; the pans stay where they are.
		touchPanIndexList.Clear ();
	}
	#endregion
}
