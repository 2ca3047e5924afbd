using UnityEngine;

/// <summary>
/// +1 step power-up: a press with stock left adds one step at once. Its stock is kept in GameDate
/// as TotalPropNumsForAddStepsForOne and mirrored in toolNum.
/// </summary>
public class AddStepTool : AllTools
{
	public delegate void Teach64Delegate();
	public event Teach64Delegate Teach64Event;

	private static AddStepTool inst = null;

	private AddStepTool()
	{
		inst = this;
	}

	public static AddStepTool Instance
	{
		get
		{
			return inst;
		}
	}

	public override void CreateToolType()
	{
		type = ToolsType.AddStep;
	}

	public override void CreateToolEffect()
	{
		EffectManage.Instance.CreateAddStep();
	}

	public override void ResetToolNum()
	{
		toolNum = GameDate.GetTotalPropNumsForAddStepsForOne();
		DisplayNum(toolNum);
	}

	private void BuySuccess(GameObject obj)
	{
		GameDate.UpdateTotalPropNumsForAddStepsForOne(1);
		toolNum += 1;
		DisplayNum(toolNum);
		// As with the radar's tutorial, a tool granted during tutorial 64 is not a priced item.
		if (this.Teach64Event == null)
		{
			BuriedPoint.CollectPriceItemPoint(9);
		}
	}

	/// <summary>
	/// The step is added through FailureManage, which ignores it on time levels.
	/// </summary>
	private void AddStep()
	{
		FailureManage.Instance.AddStep(1);
		EffectManage.Instance.PlayAddStep(FailureManage.Instance.GetCenterPos());
		SoundManage.Instance.PlaySound("V_plusS1");
		GameDate.UpdateTotalPropNumsForAddStepsForOne(-1);
		toolNum -= 1;
		DisplayNum(toolNum);
		BuriedPoint.CollectUseItemPoint(2);
		CreateTaskFinishBuriedPoint();

		if (this.Teach64Event != null)
		{
			this.Teach64Event();
			this.Teach64Event = null;
		}
	}

	/// <summary>
	/// During tutorial 64 one tool is granted directly, without the buy pop-up.
	/// </summary>
	public override void DisplayBuyCheckBoard()
	{
		if (this.Teach64Event != null)
		{
			this.BuySuccess(gameObject);
		}
		else
		{
			BuyPopByTools.Instance.DisplayBuyPop(this.BuySuccess, BuyPopByTools.BuyType.AddStep);
		}
	}

	public override void ButtonPress()
	{
		if (IsCancelButton())
		{
			return;
		}
		if (toolNum > 0)
		{
			AddStep();
		}
		else
		{
			DisplayBuyCheckBoard();
		}
	}
}
