/*
 * Tracks the hero's energy for the hero type chosen in GameDate, fills an energy bar as gains are
 * reported, and once full lets the player drag from the hero dock onto the board to fire that
 * hero's skill. Start builds the hero model, effects, layer mask and camera. AddGrowBar raises the
 * energy and, on reaching the total, ReadyTask subscribes the drag handlers. A drag that starts on
 * the dock pauses sprite play, dragging selects board cells, and releasing either runs the skill
 * and empties the bar or cancels. PlayHeroSkillBySteps trims a list of cells for the hero type,
 * then plays a coroutine that ends by invoking a stored callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class HeroManage : MonoBehaviour {

	/// <summary>
	/// Energy needed for a full bar; at 15 per gain it fills after 20 gains, at 17 per gain after
	/// 18 (17 × 18 = 306).
	/// </summary>
	private int total = 300;
	public GameObject HeroDock;
	public GameObject board;
	public GameObject dragingEffect;
	public GameObject readyEffect;
	public GameObject addOneEffect;
	/// <summary>
	/// Screen camera used both to raycast drag starts and to turn drag positions into world points;
	/// it is assigned only in Start, and the drag handlers dereference it.
	/// </summary>
	private Camera viewCamera;
	public RaycastHit hitInfo;
	public Ray ray;
	/// <summary>
	/// Mask for the "HeroDock" layer, so a drag start counts only when the ray hits the dock.
	/// </summary>
	private int touchMask;
	private HeroAnimatorControl _heroAC;
	public tk2dClippedSprite energyBar;
	/// <summary>
	/// Set when a drag starts on the dock and cleared by StopTask; OnDrag and OnDragEnd do their
	/// work only while it is set.
	/// </summary>
	public bool isUsing;
	/// <summary>
	/// Accumulated energy; AddUpValue does not clamp it, so the final gain can push it past total.
	/// </summary>
	private int current;
	private string modelPath = "spinePrefabs/TS_nengliangman01";
	private LevelMapType type;
	/// <summary>
	/// Extra energy added on every gain while it is positive.
	/// </summary>
	public int offsetForTeach;
	private static HeroManage inst;
	public Transform screenAnimatePos;
	private GameObject screenAnimate;
	/// <summary>
	/// Last cell sent to HeroSkillSelectBoard, so repeated drag events over the same cell do not
	/// select it again; ResetLastTouch sets it to -1,-1 when the pointer leaves the grid.
	/// </summary>
	private GridsManage.RowAnCol saveLast;
	
	/// <summary>
	/// Records this component as the static instance returned by Instance.
	/// </summary>
	private HeroManage()
	{		
		inst = this;
	}

	#region Function

	public int TotalHeroEnergy{
		get{
			return total;
		}
	}

	public int NowHeroEnergy{
		get{
			return current;
		}
	}

	public LevelMapType HeroType{
		get{
			return type;
		}
	}

	public static HeroManage Instance{
		get{
			return inst;
		}
	}

	// Use this for initialization
	void Start () {

		// The hero type picks the model, effects, energy gain and which skill coroutine runs.
		type = (LevelMapType)GameDate.GetUsePcTypeInGame();
		
		CreateHero(type);

		//prpgressbar
		ResetProgressBar();
		
		//create effects
		EffectManage.Instance.CreateEffetByHero(type);
		//create effect for drag
		CreateEffect();
		
		//create mask group
		CreateTouchMaskLay();
		// The touch mask and camera are used only by the drag handlers, which are not subscribed
		// until the bar fills.
		CreateTouchCamera();
	}


	void CreateTouchCamera()
	{
		viewCamera = tk2dCamera.Instance.ScreenCamera;
	}
	
	void CreateTouchMaskLay()
	{
		touchMask = LayerMask.GetMask("HeroDock");
	}

	/// <summary>
	/// Each known type maps to its own prefab under 3D/Prefab and a hero name; any other type loads
	/// the fanqie prefab but is named ErrorHero.
	/// </summary>
	void CreateHero(LevelMapType type)
	{
		string path;
		string heroname;
		Vector3 pos;
		switch(type)
		{
		case LevelMapType.Fanqie:
			path = "3D/Prefab/fanqie";
			heroname = "FanqieHero";
			pos = new Vector3(5,-55,-60);
			break;
		case LevelMapType.Tudou:
			path = "3D/Prefab/tudou";
			heroname = "TudouHero";
			pos = new Vector3(5,-55,-60);
			break;
		case LevelMapType.Luobo:
			path = "3D/Prefab/luobo";
			heroname = "LuoboHero";
			pos = new Vector3(5,-55,-60);			
			break;
		case LevelMapType.Yangcong:
			path = "3D/Prefab/yangcong";
			heroname = "YangcongHero";
			pos = new Vector3(5,-55,-60);			
			break;
		case LevelMapType.Mogu:
			path = "3D/Prefab/mogu";
			heroname = "MoguHero";
			pos = new Vector3(5,-55,-60);			
			break;
		case LevelMapType.Wandou:
			path = "3D/Prefab/wandou";
			heroname = "WandouHero";
			pos = new Vector3(5,-55,-60);			
			break;
		case LevelMapType.Qiezi:
			path = "3D/Prefab/qiezi";
			heroname = "QieziHero";
			pos = new Vector3(5,-55,-60);			
			break;
		case LevelMapType.Lajiao:
			path = "3D/Prefab/lajiao";
			heroname = "LajiaoHero";
			pos = new Vector3(5,-55,-60);			
			break;
		default:
			path = "3D/Prefab/fanqie";
			heroname = "ErrorHero";
			pos = new Vector3(5,-55,-60);			
			break;
		};

		GameObject hero = Instantiate(Resources.Load(path)) as GameObject;	
		// Parenting to HeroDock makes pos relative to the dock; the animator control is cached for
		// the skill and full-bar animations.
		hero.transform.parent = HeroDock.transform;
		hero.transform.localPosition = pos;
		hero.name = heroname;
		_heroAC = hero.GetComponent<HeroAnimatorControl>();
	}
	
	/// <summary>
	/// Replaces the prefab references with scene instances: the drag effect under the dock and the
	/// ready effect under the board start hidden, while the add-one effect stays active.
	/// </summary>
	void CreateEffect()
	{
		dragingEffect = Instantiate(dragingEffect) as GameObject;
		dragingEffect.transform.parent = HeroDock.transform;
		dragingEffect.transform.localPosition = Vector3.zero;
		dragingEffect.SetActive(false);

		readyEffect = Instantiate(readyEffect) as GameObject;
		readyEffect.transform.parent = board.transform;
		readyEffect.transform.localPosition = new Vector3(82,-86,-5);
		readyEffect.SetActive(false);
		
		addOneEffect = Instantiate(addOneEffect) as GameObject;
		addOneEffect.transform.parent = board.transform;
		addOneEffect.transform.localPosition = new Vector3(82,-84,-5);
	}

	void OnDestroy()
	{
		EndTouch();
	}

	public void EnableHero()
	{
		HeroDock.GetComponent<BoxCollider>().enabled = true;
	}
	public void DisableHero()
	{
		HeroDock.GetComponent<BoxCollider>().enabled = false;
	}
	
	void ResetProgressBar()
	{
		energyBar.ClipRect = new Rect(0,-1,1,1);		
	}

	void ForceFullProgressBar()
	{
		energyBar.ClipRect = new Rect(0,0,1,1);
	}
	
	/// <summary>
	/// The clip window's y offset is -(1 - value): value 0 gives -1, the empty bar ResetProgressBar
	/// sets, and value 1 gives 0, the full bar; for example 150 of 300 gives 0.5 and an offset of
	/// -0.5.
	/// </summary>
	void SetEnergyProgressBar(float value)
	{
		energyBar.ClipRect = new Rect(0,-(1 - value),1,1);
	}
	
	public void StartTouch()
	{
		// The gesture events are static, so EndTouch, also called from OnDestroy, removes these
		// handlers.
		IT_Gesture.onDraggingStartE += OnDragStart;
		IT_Gesture.onDraggingE += OnDrag;
		IT_Gesture.onDraggingEndE += OnDragEnd;
	}
	
	public void EndTouch()
	{
		IT_Gesture.onDraggingStartE -= OnDragStart;
		IT_Gesture.onDraggingE -= OnDrag;
		IT_Gesture.onDraggingEndE -= OnDragEnd;
	}
    
    void PlayAddOneEffect()
    {
		ParticleSystem[] trails = addOneEffect.GetComponentsInChildren<ParticleSystem>();
		// Restarts the child particle systems only when the first is not playing, so quick gains
		// do not restart a running burst.
		if(!trails[0].isPlaying)
		{
			for (int i=0; i < trails.Length; i++) {
				trails[i].Play();
			}
		}
    }

	void PlayFullingEffect()
	{
		EffectManage.Instance.PlayHeroFlashEffect(readyEffect.transform.position);
		// The ready particles start 1.25 s after the flash.
		Invoke("PlayReadyEffect", 1.25f);
	}

	void PlayReadyEffect()
	{
		readyEffect.SetActive(true);

		ParticleSystem[] trails = readyEffect.GetComponentsInChildren<ParticleSystem>();
		for(int i =0; i < trails.Length; i++)
		{
			trails[i].Play();
		}
	}

	void StopFullingEffect()
	{
		ParticleSystem[] trails = readyEffect.GetComponentsInChildren<ParticleSystem>();
		for(int i =0; i < trails.Length; i++)
		{
			trails[i].Stop();
		}
		readyEffect.SetActive(false);
	}
	
	void PlayTouchDragingEffect(Vector3 pos)
	{
		if(!dragingEffect.activeSelf)
		{
		    dragingEffect.SetActive(true);
		}
		
		// Follows the pointer at z -10.
		dragingEffect.transform.position = new Vector3(pos.x,pos.y,-10);
		
		ParticleSystem[] trails = dragingEffect.GetComponentsInChildren<ParticleSystem>();
		for(int i =0; i < trails.Length; i++)
		{
			trails[i].Play();
		}
	}
	
	void StopTouchDragingEffect()
	{
		ParticleSystem[] trails = dragingEffect.GetComponentsInChildren<ParticleSystem>();
		for(int i =0; i < trails.Length; i++)
		{
			trails[i].Stop();
		}
		dragingEffect.SetActive(false);
	}
	
	public void PlaySkill01(LevelMapType type)
	{
		// The skill animations play only when the requested type matches this hero.
		if(this.type == type)
		{
			_heroAC.PlaySkill1();
		}
	}

	public void PlaySkill02(LevelMapType type)
	{
		if(this.type == type)
		{
			_heroAC.PlaySkill2();
		}
	}

	public void PlaySkill03(LevelMapType type)
	{
		if(this.type == type)
		{
			_heroAC.PlayHH();
		}
	}

	void PlayHeroFullAnimate()
	{
		_heroAC.PlayHH();
		SoundManage.Instance.PlaySound("V_energyS2");
	}
	
	/// <summary>
	/// Every known type adds 15, and any other type only logs a warning; a level of 4 or more for
	/// this type adds 2, and a positive offsetForTeach adds more, so level 4 with no offset gives
	/// 17 per call.
	/// </summary>
	void AddUpValue()
	{
		switch(type)
		{
		case LevelMapType.Fanqie:
			current += 15;
			break;
		case LevelMapType.Tudou:
			current += 15;
			break;
		case LevelMapType.Luobo:
			current += 15;
			break;
		case LevelMapType.Yangcong:
			current += 15;
			break;
		case LevelMapType.Mogu:
			current += 15;
			break;
		case LevelMapType.Wandou:
			current += 15;
			break;
		case LevelMapType.Qiezi:
			current += 15;
			break;
		case LevelMapType.Lajiao:
			current += 15;
			break;
		default:
			Debug.LogWarning("type error " + type);
			break;
		};

		if(GameDate.GetOnePcLv((int)type) >= 4)
		{
			current += 2;
		}

		if(offsetForTeach > 0)
		{
			AddForTeach();
		}
	}

	void AddForTeach()
	{
		current += offsetForTeach;
	}
	
	void GrowBar()
	{
		SetEnergyProgressBar(((float)current)/((float)total));
		SoundManage.Instance.PlaySound("V_energyS1");
	}
	
	/// <summary>
	/// Ignores other hero types and a bar that is already full. For example, at 285 a gain of 15
	/// reaches 300, so ReadyTask forces the bar full instead of scaling it.
	/// </summary>
	public void AddGrowBar(LevelMapType type)
	{
		if(this.type == type)
		{
			if(current >= total) return;
			
			AddUpValue();
			
			if(current < total)
			{
				GrowBar();
				PlayAddOneEffect();
			}else{
				ReadyTask();
			}
		}
	}
	
	void ReadyTask()
	{
		// Subscribing here is what allows a drag from the dock once the bar is full.
		StartTouch();
		ForceFullProgressBar();
		PlayFullingEffect();
		PlayHeroFullAnimate();
	}
	
	public void Reset()
	{
		current = 0;
		ResetProgressBar();
	}
	
	void RunTask()
	{
		SpriteManage.Instance.HeroSkillPlay(HeroType);
	}
	
	void StopTask()
	{
		isUsing = false;
		StopTouchDragingEffect();
	}
	/// <summary>
	/// Clears isUsing and the drag effect, unsubscribes the drag events, empties the energy, stops
	/// the ready effect, then resumes sprite play after a delay.
	/// </summary>
	public void TaskFinished()
	{
		StopTask();  
		EndTouch();
		Reset();
		StopFullingEffect();
		SpriteMangeTouchUnLockTimeByHeroType();
	}
	
	/// <summary>
	/// Leaves the energy and drag subscriptions in place so the player can drag again, and resumes
	/// sprite play at once.
	/// </summary>
	public void CancelTask()
	{
		StopTask();
		SpriteManage.Instance.ResumePlay();
	}

	public void SetVgbSelectedBoardPos(Vector2 pos)
	{
		// Inside the grid, the cell is sent to SpriteManage only when it differs from the last one
		// sent. Outside it, saveLast is reset so that re-entering the same cell selects it again,
		// and the touch pan is removed.
		if(GridsManage.Instance.IsPosInLeveDatalGrid(viewCamera.ScreenToWorldPoint(pos)))
		{
			GridsManage.RowAnCol la = GridsManage.Instance.GetRowAnColByPos(viewCamera.ScreenToWorldPoint(pos));
			if(saveLast.row != la.row || saveLast.col != la.col)
			{
				saveLast = la;
				SpriteManage.Instance.HeroSkillSelectBoard(HeroType,la.row,la.col);
			}
		}else{
			ResetLastTouch();
			SpriteManage.Instance.RemoveTouchPan(false);
		}
	}

	void ResetLastTouch()
	{
		saveLast.row = -1;
		saveLast.col = -1;
	}
	#region DragEvent

	/// <summary>
	/// Skipped during the teaching step. The drag is taken only if the ray hits the dock layer and
	/// blnLook returns false; it then pauses sprite play and clears the saved board touches.
	/// </summary>
	public void OnDragStart(DragInfo info)
	{
		if(IsCancelDrag())
		{
			return;
		}

		ray = viewCamera.ScreenPointToRay(info.pos);

		if(Physics.Raycast(ray,out hitInfo,Mathf.Infinity,touchMask))
		{
			if(!SpriteManage.Instance.blnLook())
			{		
				isUsing = true;
				
				SpriteManage.Instance.PausePlay();	

				SpriteManage.Instance.TouchBoardSavedClear();
			}		
		}
	}
	
	public void OnDrag(DragInfo info)
	{
		if(IsCancelDrag())
		{
			return;
		}

		if(isUsing)
		{	

			// Updates the selected cell, then moves the drag effect to the pointer.
			SetVgbSelectedBoardPos(info.pos);
			
			PlayTouchDragingEffect(viewCamera.ScreenToWorldPoint(info.pos));
		}
	}

	bool IsCancelDrag()
	{
		return IsAddStepTeach();
	}

	/// <summary>
	/// True while the small teaching board is active and IsEndPlay63Event returns true; all three
	/// drag handlers then return early.
	/// </summary>
	bool IsAddStepTeach()
	{
		if(TeachBoardSmall.Instance.gameObject.activeSelf && TeachBoardSmall.Instance.IsEndPlay63Event())
		{
			return true;
		}else{
			return false;
		}	
	}
	
	public void OnDragEnd(DragInfo info)
	{
		if(IsCancelDrag())
		{
			return;
		}	

		// A selected cell runs the skill and finishes the task; no selection cancels it.
		// StartFireTip runs for any drag end not blocked by the teaching step, even one that never
		// started on the dock.
		if(isUsing)
		{
			SpriteManage.Instance.RemoveTouchPan(false);
			
			if(SpriteManage.Instance.IsHaveSelected())
			{	
				RunTask();
				TaskFinished();
			}
			else
			{			
				CancelTask();
			}
		}

		NightManage.Instance.StartFireTip();
	}
	#endregion

	/// <summary>
	/// Delay before sprite play resumes: 2 s for each known type, and 2 s with a warning for any
	/// other.
	/// </summary>
	void SpriteMangeTouchUnLockTimeByHeroType()
	{
		float time = 2f;
		switch(type)
		{
		case LevelMapType.Fanqie:
			time = 2f;
			break;
		case LevelMapType.Tudou:
			time = 2f;
			break;
		case LevelMapType.Luobo:
			time = 2f;
			break;
		case LevelMapType.Yangcong:
			time = 2f;
			break;
		case LevelMapType.Mogu:
			time = 2f;
			break;
		case LevelMapType.Wandou:
			time = 2f;
			break;
		case LevelMapType.Qiezi:
			time = 2f;
			break;
		case LevelMapType.Lajiao:
			time = 2f;
			break;
		default:
			Debug.LogWarning("type error " + type);
			break;
		};

		Invoke("SpriteManageTouchUnlock", time);
	}

	void SpriteManageTouchUnlock()
	{
		SpriteManage.Instance.ResumePlay();
	}

	Action dspSuccess;

	/// <summary>
	/// Keeps the caller's list itself, which the trimming methods change in place; x is used as the
	/// row and y as the column. For an unknown type the callback is never invoked.
	/// </summary>
	public void PlayHeroSkillBySteps(Action callBack, List<Vector2> indexList)
	{
		dspSuccess = callBack;
		removeList = indexList;

		switch(type)
		{
		case LevelMapType.Fanqie:
			StartCoroutine(PlayFanqieHeroSkill());
			break;
		case LevelMapType.Tudou:
			StartCoroutine(PlayTudouHeroSkill());
			break;
		case LevelMapType.Luobo:
			StartCoroutine(PlayLuoboHeroSkill());
			break;
		case LevelMapType.Yangcong:
			StartCoroutine(PlayYangcongHeroSkill());
			break;
		case LevelMapType.Mogu:
			StartCoroutine(PlayMoguHeroSkill());
			break;
		case LevelMapType.Wandou:
			StartCoroutine(PlayWandouHeroSkill());
			break;
		case LevelMapType.Qiezi:
			StartCoroutine(PlayQieziHeroSkill());
			break;
		case LevelMapType.Lajiao:
			StartCoroutine(PlayLajiaoHeroSkill());
			break;
		default:
			Debug.LogWarning("type error " + type);
			break;
		};
	}

	void DisplaySuccessBoard()
	{
		if(dspSuccess != null)
		{
			dspSuccess();
		}
	}

	List<Vector2>  removeList = new List<Vector2>();

	/// <summary>
	/// For each cell, calls the type's ReadyHeroSkill with false. It then drops from the list every
	/// cell under an active touch pan with positive local x.
	/// </summary>
	void DeletePos(LevelMapType type)
	{
		for(int i = 0; i < removeList.Count; i++)
		{
			Vector2 obj = removeList[i];
			switch(type)
			{
			case LevelMapType.Fanqie:
			{
				SpriteManage.Instance.fanqieSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			}		
				break;
			case LevelMapType.Yangcong:
			{
				SpriteManage.Instance.yangcongSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			}				
				break;
			case LevelMapType.Mogu:
			{
				SpriteManage.Instance.moguSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			}				
				break;
			case LevelMapType.Qiezi:
			{
				SpriteManage.Instance.qieziSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			}				
				break;
			case LevelMapType.Wandou:
			{
				SpriteManage.Instance.wandouSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			}				
				break;
			};

			for(int l = 0; l < SpriteManage.Instance.touchPanArr.Count; l++)
			{
				if(SpriteManage.Instance.touchPanArr[l].activeSelf)
				{
					if(SpriteManage.Instance.touchPanArr[l].transform.localPosition.x > 0)
					{
						Vector2 pos = new Vector2(SpriteManage.Instance.touchPanArr[l].GetComponent<TouchPan>().Row,
						                          SpriteManage.Instance.touchPanArr[l].GetComponent<TouchPan>().Col);
						if(removeList.Contains(pos))
						{						
							removeList.Remove(pos);
						}	
					}
				}
			}

			//防止他们丢失
			if(!removeList.Contains(obj))
			{
				// Putting the current cell back at index 0 rather than at its old place means the
				// list order can change during the pass.
				removeList.Insert(0,obj);
			}
		}
	}

	/// <summary>
	/// Each cell is readied, played, and its touch pan disappears 0.75 s later; the callback
	/// follows 3 s after KilledByHero.
	/// </summary>
	IEnumerator PlayFanqieHeroSkill()
	{
		DeletePos(LevelMapType.Fanqie);	

		for(int i = 0; i < removeList.Count; i++)
		{
			Vector2 index = removeList[i];
			SpriteManage.Instance.fanqieSkill.ReadyHeroSkill((int)index.x,(int)index.y,true);
			SpriteManage.Instance.fanqieSkill.PlayHeroSkill();
			SpriteManage.Instance.RemoveTouchPan(false);
			yield return new WaitForSeconds(0.75f);
			SpriteManage.Instance.TouchPanDisappear(VTSprite.KilledType.BySkill);
		}
		
		SpriteManage.Instance.KilledByHero(LevelMapType.Fanqie);
		Invoke("DisplaySuccessBoard",3f);
	}

	/// <summary>
	/// Keeps the first cell of each column; i-- rechecks the element that shifts into slot i after
	/// a removal. For example, [(1,2),(3,2),(0,4)] becomes [(1,2),(0,4)].
	/// </summary>
	void DeletePosForTudou()
	{
		for(int j = 0; j < removeList.Count; j++)
		{
			Vector2 obj = removeList[j];

			for(int i = j + 1; i < removeList.Count; i++)
			{
				if(obj.y == removeList[i].y)
				{
					removeList.RemoveAt(i);
					i--;
				}
			}
			
		}
	}

	IEnumerator PlayTudouHeroSkill()
	{
		DeletePosForTudou();
		// One skill per remaining column, 0.5 s apart, passed through touchPanCol.
		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.touchPanCol = (int)removeList[i].y;
			SpriteManage.Instance.tudouSkill.PlayHeroSkill();
			yield return new WaitForSeconds(0.5f);
		}
		
		SpriteManage.Instance.RemoveTouchPan(false);
		SpriteManage.Instance.KilledByHero(LevelMapType.Tudou);
		Invoke("DisplaySuccessBoard",3f);
	}

	/// <summary>
	/// Like DeletePosForTudou but by row (x), so one skill fires per row.
	/// </summary>
	void DeletePosForLuobo()
	{
		for(int j = 0; j < removeList.Count; j++)
		{
			Vector2 obj = removeList[j];
			for(int i = j + 1; i < removeList.Count; i++)
			{
				if(obj.x == removeList[i].x)
				{
					removeList.RemoveAt(i);
					i--;
				}
			}
			
		}
	}

	IEnumerator PlayLuoboHeroSkill()
	{
		DeletePosForLuobo();
		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.touchPanRow = (int)removeList[i].x;
			SpriteManage.Instance.luoboSkill.PlayHeroSkill();
			yield return new WaitForSeconds(0.5f);
		}
		
		SpriteManage.Instance.RemoveTouchPan(false);
		SpriteManage.Instance.KilledByHero(LevelMapType.Luobo);
		Invoke("DisplaySuccessBoard",3f);
	}

	IEnumerator PlayYangcongHeroSkill()
	{
		DeletePosForTudou();
		// YangcongKill runs alongside the loop: each cell's pan disappears 2.5 s after its skill,
		// so kills overlap the next cells that start 1 s apart.
		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.yangcongSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,true);
			SpriteManage.Instance.yangcongSkill.PlayHeroSkill();
			StartCoroutine(YangcongKill());
			yield return new WaitForSeconds(1);
		}

		yield return new WaitForSeconds(2);
		SpriteManage.Instance.StartDownSprites();
		
		Invoke("DisplaySuccessBoard",2f);
	}

	IEnumerator YangcongKill()
	{
		yield return new WaitForSeconds(2.5f);
		
		SpriteManage.Instance.RemoveTouchPan(false);
		SpriteManage.Instance.TouchPanDisappear(VTSprite.KilledType.BySkill);
	}

	IEnumerator PlayMoguHeroSkill()
	{
		// Cells are readied with false here; pans disappear 0.85 s after each skill, then sprites
		// drop after 1 s.
		DeletePos(LevelMapType.Mogu);
		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.moguSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			SpriteManage.Instance.moguSkill.PlayHeroSkill();
			SpriteManage.Instance.RemoveTouchPan(false);
			yield return new WaitForSeconds(0.85f);
			SpriteManage.Instance.TouchPanDisappear(VTSprite.KilledType.BySkill);
		}

		yield return new WaitForSeconds(1);

		SpriteManage.Instance.StartDownSprites();
	
		Invoke("DisplaySuccessBoard",3f);
	}

	IEnumerator PlayWandouHeroSkill()
	{
		DeletePos(LevelMapType.Wandou);

		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.wandouSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,true);
			SpriteManage.Instance.wandouSkill.PlayHeroSkill();
			// WandouKill removes the pan at once and makes it disappear after 2 s, matching the 2
			// s between cells.
			StartCoroutine(WandouKill());
			yield return new WaitForSeconds(2);
		}

		yield return new WaitForSeconds(1);

		SpriteManage.Instance.StartDownSprites();
	
		Invoke("DisplaySuccessBoard",3f);
	}

	IEnumerator WandouKill()
	{
		SpriteManage.Instance.RemoveTouchPan(false);
		yield return new WaitForSeconds(2f);
		SpriteManage.Instance.TouchPanDisappear(VTSprite.KilledType.BySkill);
	}

	IEnumerator PlayQieziHeroSkill()
	{
		DeletePos(LevelMapType.Qiezi);
		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.qieziSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,false);
			SpriteManage.Instance.qieziSkill.PlayHeroSkill();
			SpriteManage.Instance.RemoveTouchPan(false);
			yield return new WaitForSeconds(1f);
			// The SpriteManage coroutine runs on this component, so it stops if this object is
			// destroyed.
			StartCoroutine(SpriteManage.Instance.TouchPanChangeToQiezi(0,true));	
		}
		
		yield return new WaitForSeconds(1);
		SpriteManage.Instance.StartDownSprites();
		Invoke("DisplaySuccessBoard",3f);
	}

	/// <summary>
	/// First pass leaves one cell per column: each entry removes all cells of its column and is
	/// appended again. After sorting by column, a kept column removes the column directly to its
	/// right, so columns 2,3,4,6 become 2,4,6.
	/// </summary>
	void DeletePosForLajiao()
	{
		for(int j = 0; j < removeList.Count; j++)
		{
			saveObj = removeList[j];
			removeList.RemoveAll(index => saveObj.y == index.y);
			removeList.Add(saveObj);
		}

		removeList.Sort((a,b) =>{
			if(a.y == b.y)
			{
				return 0;
			}else if(a.y > b.y)
			{
				return 1;
			}else{
				return -1;
			}

		});

		for(int j = 0; j < removeList.Count; j++)
		{
			saveObj = removeList[j];
			removeList.RemoveAll(index => saveObj.y == index.y - 1);
		}



	}

	/// <summary>
	/// Field rather than local so the RemoveAll lambdas read the entry currently being processed.
	/// </summary>
	Vector2 saveObj = Vector3.zero;

	IEnumerator PlayLajiaoHeroSkill()
	{
		DeletePosForLajiao();
		// All remaining cells fire in the same frame, each setting touchPanCol before its own
		// play, then everything waits 0.8 s together.
		for(int i = 0; i < removeList.Count; i++)
		{
			SpriteManage.Instance.lajiaoSkill.ReadyHeroSkill((int)removeList[i].x,(int)removeList[i].y,true);
			SpriteManage.Instance.touchPanCol = (int)removeList[i].y;
			SpriteManage.Instance.lajiaoSkill.PlayHeroSkill();
		}

		yield return new WaitForSeconds(0.8f);

		SpriteManage.Instance.RemoveTouchPan(false);
		SpriteManage.Instance.TouchPanDisappearForLajiao();

		yield return new WaitForSeconds(2);
		SpriteManage.Instance.StartDownSprites();
	
		Invoke("DisplaySuccessBoard",3f);
		
	}

	#endregion

}
