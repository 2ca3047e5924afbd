/*
 * Runs a tool that swaps two pieces on the board, picked by two taps. ButtonPress spends stock if
 * toolNum is above zero and moves the tool to WaitingForFirPress. With no stock it opens a
 * purchase instead. OnTouchUp raycasts each tap. A first valid sprite moves the tool to
 * WaitingForSecPress, and a second, different sprite starts the flash coroutines and schedules
 * ExchangeVESprite. That method swaps the cells, lowers and saves the count, and half a second
 * later TaskFinished returns the tool to Ready. Each of the three teach events fires once at its
 * step and is then cleared.
 */
using System.Collections;
using UnityEngine;
public class ExchangeTool : AllTools
{
	public delegate void TeachDelegate();

	/// <summary>
	/// Within this class the cycle is Ready, WaitingForFirPress, WaitingForSecPress, Playing, then
	/// back to Ready.
	/// </summary>
	private enum FSMState
	{
		Ready,
		WaitingForFirPress,
		WaitingForSecPress,
		Playing,
		Buy,
		Disable
	}

	/// <summary>
	/// CheckTeach sets this event to null after invoking it, so it fires at most once. While it is
	/// still set, DisplayBuyCheckBoard grants a free piece instead of opening the shop.
	/// </summary>
	public event TeachDelegate Teach72Event;

	public event TeachDelegate Teach73Event;

	public event TeachDelegate Teach74Event;

	private FSMState curState;

	private static ExchangeTool inst;

	private Vector3 firstPos = Vector3.zero;

	private Vector3 secondPos = Vector3.zero;

	private VTSprite hitSpriteFirst;

	private VTSprite hitSpriteSecond;

	public static ExchangeTool Instance => inst;

	/// <summary>
	/// The constructor stores the instance, so Instance returns the most recently constructed tool.
	/// </summary>
	private ExchangeTool()
	{
		inst = this;
	}

	public override void Start()
	{
		// Until level 06 is complete the tool is hidden and base.Start is skipped.
		if (!TeachForPlay.IsLevel06Complete())
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.Start();
		curState = FSMState.Ready;
	}

	public override void CreateToolType()
	{
		type = ToolsType.Exchange;
	}

	public override void CreateToolEffect()
	{
		EffectManage.Instance.CreateExchangeEffect();
	}

	public override void ResetToolNum()
	{
		toolNum = GameDate.GetTotalPropNumsForHeroPosTrans();
		DisplayNum(toolNum);
	}

	private void BuySuccess(GameObject obj)
	{
		// The `+=` updates the field before the value is saved, so the saved count and the
		// displayed count stay equal.
		GameDate.SetTotalPropNumsForHeroPosTrans(toolNum += 1);
		DisplayNum(toolNum);
		BuriedPoint.CollectPriceItemPoint(10);
	}

	/// <summary>
	/// This returns true only while the tutorial is unfinished and the ray first hits an object
	/// named BlackBG, and the caller then drops the tap. A hit on a sprite_ object, or on anything
	/// else, gives false.
	/// </summary>
	private bool ForceRunForTeach(Vector2 pos)
	{
		if (!TeachForPlay.IsPT72_77Complete())
		{
			ray = viewCamera.ScreenPointToRay(pos);
			if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity))
			{
				if (hitInfo.transform.gameObject.name.Contains("BlackBG"))
				{
					return true;
				}
				if (hitInfo.transform.gameObject.name.Contains("sprite_"))
				{
					return false;
				}
			}
		}
		return false;
	}

	private bool CheckIsGridMapNull(Vector3 pos)
	{
		// The tap is treated as empty when it maps to no cell or to a cell whose level value is
		// zero.
		if (!GridsManage.Instance.IsPosInLeveDatalGrid(viewCamera.ScreenToWorldPoint(pos)))
		{
			return true;
		}
		return false;
	}

	private void Exchaging(Vector2 pos)
	{
		ray = viewCamera.ScreenPointToRay(pos);
		// In the Ready and Playing states a hit is ignored, so taps made during the swap animation
		// do nothing.
		if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, VBMask))
		{
			switch (curState)
			{
			case FSMState.WaitingForFirPress:
				CheckFirstSelected();
				break;
			case FSMState.WaitingForSecPress:
				CheckSecondSelected();
				break;
			}
		}
	}

	/// <summary>
	/// The order of checks is cancel area, then tutorial blocker, then off-grid cancel, then
	/// selection.
	/// </summary>
	public override void OnTouchUp(Vector2 pos)
	{
		if (!IsCancelTouch(pos))
		{
			if (ForceRunForTeach(pos))
			{
				return;
			}
			if (CheckIsGridMapNull(pos))
			{
				CancelTask();
			}
			else
			{
				Exchaging(pos);
			}
		}
	}

	private void CheckFirstSelected()
	{
		hitSpriteFirst = hitInfo.transform.GetComponent<VTSprite>();
		// Only a sprite in the Normal state is accepted. Otherwise the state stays
		// WaitingForFirPress and the next tap tries again.
		if (hitSpriteFirst.CurrentState == VTSprite.VTState.Normal)
		{
			firstPos = hitSpriteFirst.transform.position;
			EffectManage.Instance.PlayExchangeBox(firstPos);
			hitSpriteFirst.LightToNight();
			CheckTeachOne();
			curState = FSMState.WaitingForSecPress;
		}
	}

	private void CheckSecondSelected()
	{
		hitSpriteSecond = hitInfo.transform.GetComponent<VTSprite>();
		// Comparing instance IDs rejects tapping the first sprite a second time.
		if (hitSpriteSecond.CurrentState == VTSprite.VTState.Normal && hitSpriteSecond.GetInstanceID() != hitSpriteFirst.GetInstanceID())
		{
			secondPos = hitSpriteSecond.transform.position;
			EffectManage.Instance.PlayExchangeBox(secondPos);
			hitSpriteSecond.LightToNight();
			// Both coroutines share hitSpriteFirst and hitSpriteSecond. Whichever finishes first
			// restores both sprites and nulls the fields, so the other one skips that step.
			StartCoroutine(PlayFlashEffect(firstPos));
			StartCoroutine(PlayFlashEffect(secondPos));
			// The flashes end 1 s after they start, so the swap at 1.425 s happens after both
			// sprites are restored.
			Invoke("ExchangeVESprite", 1.425f);
			StopToolIcoEffect();
			CheckTeachTwo();
			curState = FSMState.Playing;
		}
	}

	private IEnumerator PlayFlashEffect(Vector3 pos)
	{
		yield return new WaitForSeconds(0.5f);
		SoundManage.Instance.PlaySound("V_changeS2");
		EffectManage.Instance.PlayExchangeFlash(pos);
		yield return new WaitForSeconds(0.5f);
		if (hitSpriteFirst != null)
		{
			hitSpriteFirst.BackToNight();
			hitSpriteFirst = null;
		}
		if (hitSpriteSecond != null)
		{
			hitSpriteSecond.BackToNight();
			hitSpriteSecond = null;
		}
		EffectManage.Instance.PlayExchangeAfter(pos);
	}

	private void ExchangeVESprite()
	{
		// If a position matches no cell, the row and column come back as -1.
		int rowFir = GridsManage.Instance.GetRowAnColByPos(firstPos).row;
		int colFir = GridsManage.Instance.GetRowAnColByPos(firstPos).col;
		int rowSec = GridsManage.Instance.GetRowAnColByPos(secondPos).row;
		int colSec = GridsManage.Instance.GetRowAnColByPos(secondPos).col;
		SpriteManage.Instance.appearBuffer.ExchangeObj(rowFir, colFir, rowSec, colSec);
		firstPos = Vector3.zero;
		secondPos = Vector3.zero;
		// The `-=` lowers the field first, then saves it. For example, a stock of 3 becomes 2 both
		// on screen and in storage.
		GameDate.SetTotalPropNumsForHeroPosTrans(toolNum -= 1);
		DisplayNum(toolNum);
		BuriedPoint.CollectUseItemPoint(3);
		Invoke("TaskFinished", 0.5f);
	}

	/// <summary>
	/// This is reached both after a finished swap and from CancelTask. It resets to Ready and gives
	/// the other tools and touch control back.
	/// </summary>
	public override void TaskFinished()
	{
		curState = FSMState.Ready;
		SpriteManage.Instance.CheckLessThreeLined();
		EndTouch();
		ReBackOthers();
		CreateTaskFinishBuriedPoint();
	}

	public override void CancelTask()
	{
		// Only a sprite marked by a first tap needs its look restored.
		if (hitSpriteFirst != null)
		{
			hitSpriteFirst.BackToNight();
		}
		EffectManage.Instance.StopExchange();
		StopToolIcoEffect();
		TaskFinished();
	}

	public override void ReadyPlay()
	{
		// This is guarded so that a press during a selection or a swap does not restart the
		// sequence.
		if (curState == FSMState.Ready)
		{
			curState = FSMState.WaitingForFirPress;
			CheckTeach();
			base.ReadyPlay();
		}
	}

	public override void DisplayBuyCheckBoard()
	{
		// While the first teach event is still pending, the purchase succeeds immediately without
		// the shop pop-up.
		if (this.Teach72Event != null)
		{
			BuySuccess(base.gameObject);
			return;
		}
		BuyPopByTools.Instance.DisplayBuyPop(BuySuccess, BuyPopByTools.BuyType.Exchange);
	}

	public override void ButtonPress()
	{
		if (!IsCancelButton())
		{
			if (toolNum > 0)
			{
				HideOthers();
				StartTouch();
				ReadyPlay();
			}
			else
			{
				DisplayBuyCheckBoard();
			}
		}
	}

	private void CheckTeach()
	{
		if (this.Teach72Event != null)
		{
			this.Teach72Event();
			this.Teach72Event = null;
		}
	}

	private void CheckTeachOne()
	{
		if (this.Teach73Event != null)
		{
			this.Teach73Event();
			this.Teach73Event = null;
		}
	}

	private void CheckTeachTwo()
	{
		if (this.Teach74Event != null)
		{
			this.Teach74Event();
			this.Teach74Event = null;
		}
	}
}
