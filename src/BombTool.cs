using UnityEngine;

/// <summary>
/// Bomb power-up: aimed like the radar, it clears the 3x3 square around the cell where the finger
/// is lifted. Its stock is kept in GameDate as TotalBombNums and mirrored in toolNum.
/// </summary>
public class BombTool : AllTools
{
	private static BombTool inst = null;

	private BombTool()
	{
		inst = this;
	}

	public static BombTool Instance
	{
		get
		{
			return inst;
		}
	}

	public override void CreateToolType()
	{
		type = ToolsType.Bomb;
	}

	public override void CreateToolEffect()
	{
		EffectManage.Instance.CreateBombEffect();
	}

	public override void ResetToolNum()
	{
		toolNum = GameDate.GetTotalBombNums();
		DisplayNum(toolNum);
	}

	private void BuySuccess(GameObject obj)
	{
		GameDate.SetTotalBombNums(toolNum += 1);
		DisplayNum(toolNum);
		BuriedPoint.CollectPriceItemPoint(8);
	}

	public override void TaskFinished()
	{
		IsUsing = false;
		ReBackOthers();
		CreateTaskFinishBuriedPoint();
	}

	public override void CancelTask()
	{
		StopToolIcoEffect();
		StopToolIcoImage();
		EndTouch();

		TaskFinished();
	}

	public override void OnTouchDown(Vector2 pos)
	{
		if (IsCancelTouch(pos))
		{
			return;
		}
		PlayToolIcoImage(pos);
		SetVgbSelectedBoardPos(pos);
	}

	public override void OnTouch(Vector2 pos)
	{
		if (IsCancelTouch(pos))
		{
			return;
		}
		PlayToolIcoImage(pos);
		SetVgbSelectedBoardPos(pos);
	}

	/// <summary>
	/// Lifting the finger over the board sets the bomb off; lifting it elsewhere cancels the task,
	/// and no bomb is used.
	/// </summary>
	public override void OnTouchUp(Vector2 pos)
	{
		if (IsCancelTouch(pos))
		{
			return;
		}
		SpriteManage.Instance.RemoveTouchPan(false);
		if (SpriteManage.Instance.IsHaveSelected())
		{
			RunBomb();
		}
		else
		{
			CancelTask();
		}
		NightManage.Instance.StartFireTip();
	}

	/// <summary>
	/// The square clears at once, tiles fall 0.5 s later, and the board is handed back at 1.2 s,
	/// after SpriteManage's EndMove has run.
	/// </summary>
	private void RunBomb()
	{
		EffectManage.Instance.PlayBomb(GridsManage.Instance.GetMapPos(SpriteManage.Instance.touchPanRow, SpriteManage.Instance.touchPanCol));
		SpriteManage.Instance.TouchPanDisappear(VTSprite.KilledType.ByTool);
		SubBomb();

		StopToolIcoEffect();
		StopToolIcoImage();
		AchievementManage.Instance.useBombNum++;
		EndTouch();
		Invoke("StartDown", 0.5f);
		Invoke("TaskFinished", 1.2f);
	}

	private void StartDown()
	{
		SpriteManage.Instance.StartDownSprites();
	}

	public void SubBomb()
	{
		GameDate.SetTotalBombNums(toolNum -= 1);
		DisplayNum(toolNum);
		BuriedPoint.CollectUseItemPoint(1);
	}

	public override void DisplayBuyCheckBoard()
	{
		BuyPopByTools.Instance.DisplayBuyPop(BuySuccess, BuyPopByTools.BuyType.Bomb);
	}

	public override void ButtonPress()
	{
		if (IsCancelButton())
		{
			return;
		}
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
