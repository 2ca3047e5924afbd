/*
 * Controls how a level ends, by a step count or by a countdown, chosen in Start from the level's
 * end data. The active dock's over-event calls GameOver. GameOver locks the board and, after 3 s,
 * shows a lose board unless the target has already succeeded. On success, NumToScore turns each
 * remaining step or second into a trail aimed at a randomly chosen occupied cell, counts the dock
 * display down, and then hands those cells to the hero skill. Stop, Resume, AddStep and SubStep
 * forward the call to whichever dock is in use.
 */
using System.Collections.Generic;
using UnityEngine;
public class FailureManage : MonoBehaviour
{
	public GameObject loseBoard;

	public GameObject stepDock;

	public GameObject timeDock;

	public tk2dSprite num1Sprite;

	public tk2dSprite num2Sprite;

	public Transform trailMove;

	private int numForBurstTime;

	private LevelEndData levelEndData;

	private LevelType levelType;

	private List<Vector2> deletList = new List<Vector2>();

	private List<Vector2> saveList = new List<Vector2>();

	private static FailureManage inst;

	public static FailureManage Instance => inst;

	/// <summary>
	/// The value is truncated to an int. Any other end type gives 0 and logs a warning.
	/// </summary>
	public int RemainNum
	{
		get
		{
			int num = 0;
			switch (levelEndData.type)
			{
			case LevelEndType.Steps:
				num = (int)stepDock.GetComponent<stepDock>().stepNum;
				break;
			case LevelEndType.Times:
				num = (int)timeDock.GetComponent<timeDock>().TimeNum;
				break;
			default:
				UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
				break;
			}
			return num;
		}
	}

	private FailureManage()
	{
		inst = this;
	}

	/// <summary>
	/// Timed levels always report 99. Unknown types give 0 here without a warning.
	/// </summary>
	public int GetStepNum()
	{
		int result = 0;
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			result = (int)stepDock.GetComponent<stepDock>().stepNum;
			break;
		case LevelEndType.Times:
			result = 99;
			break;
		}
		return result;
	}

	private void Start()
	{
		EffectManage.Instance.CreateScoreToSkillEffect();
		// Every other member switches on levelEndData.type, so they all depend on this assignment
		// made in Start.
		levelEndData = LevelMapEnd.CreateEndByLevel(GridsManage.Instance.levelIndex);
		// Both docks are hidden first so that only the one matching the end type is shown.
		stepDock.SetActive(false);
		timeDock.SetActive(false);
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			stepDock.SetActive(true);
			stepDock.GetComponent<stepDock>().AddSteps(levelEndData.num, false);
			stepDock.GetComponent<stepDock>().DisplayNum(levelEndData.num);
			stepDock.GetComponent<stepDock>().StepOverEvent += GameOver;
			break;
		case LevelEndType.Times:
			timeDock.SetActive(true);
			timeDock.GetComponent<timeDock>().TimeNum = levelEndData.num;
			timeDock.GetComponent<timeDock>().DisplayNum(levelEndData.num);
			timeDock.GetComponent<timeDock>().TimeOverEvent += GameOver;
			// The countdown only starts when TargetManage raises EndPlay, not when the level
			// loads.
			TargetManage.Instance.EndPlay += timeDock.GetComponent<timeDock>().StartPlayTime;
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
	}

	public Vector3 GetCenterPos()
	{
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			return stepDock.GetComponent<stepDock>().GetCenterPos();
		case LevelEndType.Times:
			return timeDock.GetComponent<timeDock>().GetCenterPos();
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			return Vector3.zero;
		}
	}

	public void GameOver()
	{
		SpriteManage.Instance.Lock();
		SpriteManage.Instance.EndTouch();
		SpriteManage.Instance.StopTimerForIdle();
		NightManage.Instance.CancelFireTip();
		ToolsManage.Instance.DisableToolsButton();
		// The lose board is delayed by 3 s, and DspLoseBoard checks the result again when the
		// delay ends.
		Invoke("DspLoseBoard", 3f);
	}

	public void Stop()
	{
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			break;
		case LevelEndType.Times:
			timeDock.GetComponent<timeDock>().PausePlayTime();
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
	}

	public void Resume()
	{
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			break;
		case LevelEndType.Times:
			timeDock.GetComponent<timeDock>().ResumePlayTime();
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
	}

	public void AddStep(int num, bool isRelive = false)
	{
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			stepDock.GetComponent<stepDock>().AddSteps(num, isRelive);
			break;
		case LevelEndType.Times:
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
		SpriteManage.Instance.StartTimerForIdle();
	}

	public void SubStep()
	{
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			stepDock.GetComponent<stepDock>().SubStep();
			break;
		case LevelEndType.Times:
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
	}

	private void DspLoseBoard()
	{
		// If the level is marked successful during the wait, no board appears.
		if (!TargetManage.Instance.isSuccess)
		{
			if (GridsManage.Instance.CurrentLevelType == LevelType.ActivetyPlay_01)
			{
				loseBoard = (UnityEngine.Object.Instantiate(Resources.Load("ActiveEnd")) as GameObject);
				return;
			}
			loseBoard = (UnityEngine.Object.Instantiate(Resources.Load("LoseBoard")) as GameObject);
			// An ad is scheduled on every second play count, for example 2, 4 and 6. A count of 0
			// is excluded.
			if (GameDate.PlayTimes != 0 && GameDate.PlayTimes % 2 == 0)
			{
				Invoke("AD", 0.1f);
			}
		}
	}

	private void AD()
	{
		// The ad is shown only after more than 6 big levels have been passed.
		if (GameDate.GetHasPassedBigLvNums() > 6)
		{
			PlatformInterface.getInstance().advertise(0);
		}
	}

	public void NumToScore()
	{
		int num = 0;
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			num = (int)stepDock.GetComponent<stepDock>().stepNum;
			break;
		case LevelEndType.Times:
			num = (int)timeDock.GetComponent<timeDock>().TimeNum;
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
		// numForBurstTime is the countdown that PlayMoveTrailEffect decrements on each tick.
		numForBurstTime = num;
		CreateRandomPoint(numForBurstTime);
		// The list is empty when nothing remains or no cell is occupied. In that case the trails
		// are skipped and the skill starts after 1 s.
		if (deletList.Count == 0)
		{
			Invoke("PlayHeroSkill", 1f);
			return;
		}
		InvokeRepeating("PlayMoveTrailEffect", DataTween.bonusTimeOffset, DataTween.scoreToSkill_rate);
	}

	private void PlayMoveTrailEffect()
	{
		SoundManage.Instance.PlaySound("U_Bounsstar");
		// Cells are taken from the end of deletList. With 5 entries the first tick uses index 4
		// and the last tick uses index 0.
		EffectManage.Instance.PlayScoreToSkillTrail(trailMove.position, GridsManage.Instance.GetMapPos((int)deletList[numForBurstTime - 1].x, (int)deletList[numForBurstTime - 1].y), DataTween.scoreToSkill_moveTime);
		numForBurstTime--;
		switch (levelEndData.type)
		{
		case LevelEndType.Steps:
			stepDock.GetComponent<stepDock>().DisplayNum(numForBurstTime);
			break;
		case LevelEndType.Times:
			timeDock.GetComponent<timeDock>().DisplayNum(numForBurstTime);
			break;
		default:
			UnityEngine.Debug.LogWarning("type error " + levelEndData.type);
			break;
		}
		// At zero the repeating call stops and the hero skill follows 1 s later.
		if (numForBurstTime == 0)
		{
			CancelInvoke("PlayMoveTrailEffect");
			Invoke("PlayHeroSkill", 1f);
		}
	}

	private void PlayHeroSkill()
	{
		HeroManage.Instance.PlayHeroSkillBySteps(TargetManage.Instance.DspSuccessPan, deletList);
	}

	/// <summary>
	/// This fills deletList with num cells picked from the cells that have positive level data and
	/// an object in appearBuffer. If num is at most the number of candidates, each pick is removed,
	/// so the cells are distinct. Otherwise picks are not removed and cells may repeat; for
	/// example, 5 picks from 3 cells still gives 5 entries. If there are no candidates at all,
	/// deletList stays empty.
	/// </summary>
	private void CreateRandomPoint(int num)
	{
		saveList.Clear();
		deletList.Clear();
		for (int i = 0; i < SpriteManage.Instance.rowNum; i++)
		{
			for (int j = 0; j < SpriteManage.Instance.colNum; j++)
			{
				if (SpriteManage.Instance.levelData[i, j] > 0 && SpriteManage.Instance.appearBuffer.IsHave(i, j) != null)
				{
					saveList.Add(new Vector2(i, j));
				}
			}
		}
		int count = saveList.Count;
		for (int k = 0; k < num; k++)
		{
			if (saveList.Count > 0)
			{
				int index = UnityEngine.Random.Range(0, saveList.Count);
				Vector2 item = saveList[index];
				if (num <= count)
				{
					saveList.Remove(item);
				}
				deletList.Add(item);
			}
		}
	}
}
