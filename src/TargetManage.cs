/*
 * Sets up and judges a level's goals. Start creates the bonus-time effect. It then either fills up
 * to four Target slots from GameTargetDate.SeltLevelTargetToPlay and shows the goal popup, or, for
 * ActivetyPlay_01 levels, hides every slot and closes the popup at once. Callers find an open slot
 * with the Check methods and report progress with the Remove methods. Slots call back
 * CheckIsAllTargetComplete, which ends play once and schedules the bonus-time sequence or the
 * success panel through name-based Invoke calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetManage : MonoBehaviour 
{
	public GameObject bonusTimeEffect;
	
	public delegate void EndPlayDelegate();
	public event EndPlayDelegate EndPlay;
	
	public GameObject targetPopUp;
	public tk2dSprite scoreToSkill;
	public Target target01;
	public Target target02;
	public Target target03;
	public Target target04;

	public tk2dSprite num01_X;
	public tk2dSprite num01_01;
	public tk2dSprite num01_02;

	public tk2dSprite num02_X;
	public tk2dSprite num02_01;
	public tk2dSprite num02_02;

	public tk2dSprite num03_X;
	public tk2dSprite num03_01;
	public tk2dSprite num03_02;

	public tk2dSprite num04_X;
	public tk2dSprite num04_01;
	public tk2dSprite num04_02;

	/// <summary>
	/// First used as a queue of free slots while goals are assigned, then rebuilt to hold only the
	/// active slots that every lookup and the completion check iterate.
	/// </summary>
	List<Target> targetList = new List<Target>();
	
	LevelTargetToPlay target;

	public GameObject successPan;

	public bool isSuccess;

	static TargetManage inst;
	
	TargetManage()
	{
		inst = this;
	}
	
	public static TargetManage Instance { get { return inst; } }

	void Start () 
	{
		scoreToSkill.gameObject.SetActive(false);
		CreateBonusTime();
		if(LevelTypeMap.CreateLevelType(GridsManage.Instance.levelIndex) == LevelType.ActivetyPlay_01)
		{
			GameDate.SetActive01Times(GameDate.GetActive01Times() - 1);
			RemoveTargetPopBoard();
			SetTargets(false);
		}
		else
		{
			CreateTarget();
			DspTargetPopBoard();
		}
		EffectManage.Instance.CreateTargetComplete();
	}

	void SetTargets(bool isActive)
	{
		target01.gameObject.SetActive(false);
		target02.gameObject.SetActive(false);
		target03.gameObject.SetActive(false);
		target04.gameObject.SetActive(false);
	}
	
	void CreateTarget()
	{
		target = GameTargetDate.SeltLevelTargetToPlay;
		SetTargets(false);
		targetList.Add(target01);
		targetList.Add(target02);
		targetList.Add(target03);
		targetList.Add(target04);
		// Assignment order fixes slot order: with two vegetable goals and one barrier goal,
		// target01 and target02 take the vegetables, target03 the barrier, and target04 stays
		// hidden.
		SetVTarget();
		SetBTarget();
		SetBoxPieceTarget();
		targetList.Clear();
		if(target01.gameObject.activeSelf)
		{
			targetList.Add(target01);
		}
		if(target02.gameObject.activeSelf)
		{
			targetList.Add(target02);
		}
		if(target03.gameObject.activeSelf)
		{
			targetList.Add(target03);
		}
		if(target04.gameObject.activeSelf)
		{
			targetList.Add(target04);
		}
	}

	void CreateBonusTime()
	{
		// The prefab field is replaced by its instance, anchored to the tk2d camera centre at z
		// -10 and hidden until bonus time.
		bonusTimeEffect = Instantiate(bonusTimeEffect) as GameObject;
		bonusTimeEffect.AddComponent<tk2dCameraAnchor>();
		bonusTimeEffect.transform.parent = transform;
		bonusTimeEffect.transform.localPosition = new Vector3(0f, 0f, -10f);
		bonusTimeEffect.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.camera;
		bonusTimeEffect.GetComponent<tk2dCameraAnchor>().AnchorPoint = tk2dBaseSprite.Anchor.MiddleCenter;
		bonusTimeEffect.SetActive(false);
	}
	
	void DspTargetPopBoard()
	{
		targetPopUp.SetActive(true);
		// Invoke finds methods by name string, so renaming RemoveTargetPopBoard or any other
		// method invoked in this class stops it from running without a compile error.
		Invoke("RemoveTargetPopBoard", LevelMapTarget.CreateLevelTargetDisplayTime(GridsManage.Instance.levelIndex));
	}
	
	void RemoveTargetPopBoard()
	{
		if(EndPlay != null)
		{
			EndPlay();
		}
		targetPopUp.SetActive(false);
	}
	
	void SetVTarget()
	{
		if(target.VTArr != null)
		{
			for(int i=0; i < target.VTArr.Length; i++)
			{
				// A goal beyond the fourth slot only logs an error and is dropped.
				if(targetList.Count > 0)
				{
					targetList[0].gameObject.SetActive(true);
					targetList[0].SetVTtype(target.VTArr[i].type, target.VTArr[i].deletNum);
					targetList.Remove(targetList[0]);
				}
				else
				{
					Debug.LogError("target num error " + i);
				}
			}
		}
	}
	
	void SetBTarget()
	{
		if(target.BTArr != null)
		{
			for(int i = 0; i < target.BTArr.Length; i++)
			{
				if(targetList.Count > 0)
				{
					targetList[0].gameObject.SetActive(true);
					// Barrier goals go through SetVTtype, whose switch also handles Ice and Stone.
					targetList[0].SetVTtype(target.BTArr[i].type, target.BTArr[i].deletNum);
					targetList.Remove(targetList[0]);
				}
				else
				{
					Debug.LogError("target num error " + i);
				}
			}
		}
	}
	
	void SetBoxPieceTarget()
	{
		if(target.BPTArr != null)
		{
			for(int i = 0; i < target.BPTArr.Length; i++)
			{
				if(targetList.Count > 0)
				{
					targetList[0].gameObject.SetActive(true);
					targetList[0].SetBPTtype(target.BPTArr[i].typeId);
					targetList.Remove(targetList[0]);
				}
				else
				{
					Debug.LogError("target num error " + i);
				}
			}
		}
	}
	
	public GameObject CheckVegetableTarget(LevelMapType type)
	{
		for(int i=0; i < targetList.Count; i++)
		{
			if(targetList[i].CheckVegetable(type))
			{
				return targetList[i].gameObject;
			}
		}
		return null;
	}
	
	public void RemoveVegetableTarget(LevelMapType type, int num, Vector3 pos)
	{
		for(int i=0; i < targetList.Count; i++)
		{
			// Matches on type alone, without the isComplete test CheckVegetableTarget makes, and
			// starts a countdown on every matching slot.
			if(targetList[i].vegetableType == type)
			{
				StartCoroutine(targetList[i].DeleteVegetable(num, pos));
			}
		}
	}

	public GameObject CheckBarrierTarget(LevelMapType type)
	{
		for(int i=0; i < targetList.Count; i++)
		{
			if(targetList[i].CheckBarrier(type))
			{
				return targetList[i].gameObject;
			}
		}
		return null;
	}
	
	public void RemoveBarrierTarget(LevelMapType type, int num, Vector3 pos)
	{
		for(int i=0; i < targetList.Count; i++)
		{
			if(targetList[i].barrierType == type)
			{
				StartCoroutine(targetList[i].DeleteBarrier(num, pos));
			}
		}
	}

	public GameObject CheckBoxPieceTarget(int targetID)
	{
		for(int i = 0; i < targetList.Count; i++)
		{
			if(targetList[i].CheckBoxPiece(targetID))
			{
				return targetList[i].gameObject;
			}
		}
		return null;
	}

	public void RemoveBoxPieceTarget(int targetID)
	{
		for(int i = 0; i < targetList.Count; i++)
		{
			if(targetList[i].boxPieceID == targetID)
			{
				targetList[i].FindBoxPieceTarget(targetID);
			}
		}
	}
	
	public void CheckIsAllTargetComplete()
	{
		// isSuccess makes the shutdown below run only once. With an empty targetList the loop
		// leaves isComplete true.
		if(!isSuccess)
		{
			bool isComplete = true;
			for(int i=0; i < targetList.Count; i++)
			{
				if(!targetList[i].isComplete)
				{
					isComplete = false;
				}
			}
			if(isComplete)
			{
				SpriteManage.Instance.StopPlay();
				HeroManage.Instance.DisableHero();
				RadarTool.Instance.EndTouch();
				BombTool.Instance.EndTouch();
				PauseButton.Instance.DisanblePauseButton();
				ToolsManage.Instance.DisableToolsButton();
				FailureManage.Instance.Stop();
				isSuccess = true;
				// A positive RemainNum leads to the bonus-time sequence after 2 seconds; otherwise
				// the success panel opens after 2 seconds.
				if(FailureManage.Instance.RemainNum > 0)
				{
					Invoke("DisplayBonusTimeEffect", 2);
				}
				else
				{
					Invoke("DspSuccessPan", 2);
				}
			}
		}
	}

	void DisplayBonusTimeEffect()
	{
		if(FailureManage.Instance.RemainNum > 0)
		{
			NightManage.Instance.HideBlack();
			bonusTimeEffect.SetActive(true);
			// The effect shows for 4.5 seconds with its sound starting 0.65 seconds in. Afterwards
			// StopBonusTimeEffect reads RemainNum again and passes a positive value to NumToScore
			// instead of opening the panel.
			Invoke("StopBonusTimeEffect", 4.5f);
			Invoke("PlaySound", 0.65f);
		}
		else
		{
			DspSuccessPan();
		}
	}

	void PlaySound()
	{
		SoundManage.Instance.PlaySound("U_Bounstime");
	}
	
	void StopBonusTimeEffect()
	{
		bonusTimeEffect.SetActive(false);

		if(FailureManage.Instance.RemainNum > 0)
		{
			FailureManage.Instance.NumToScore();
		}
		else
		{
			DspSuccessPan();
		}
	}
	
	void TeachBackForPT08(GameObject obj)
	{
		Invoke("DspSuccessPan", 3f);
	}
	
	public void DspSuccessPan()
	{
		// successPan holds the prefab until this call and the spawned panel afterwards.
		successPan = Instantiate(successPan) as GameObject;
		
		// An ad is requested 0.1 seconds later on every even, nonzero PlayTimes, and AD sends it
		// only when GetHasPassedBigLvNums exceeds 6; for example, PlayTimes 4 with 7 passed levels
		// sends one.
		if(GameDate.PlayTimes != 0 && GameDate.PlayTimes % 2 == 0)
		{
			Invoke("AD", 0.1f);
		}
	}
	
	void AD()
	{
		if(GameDate.GetHasPassedBigLvNums() > 6)
		{
			PlatformInterface.getInstance().advertise(0);
		}
	}
}
