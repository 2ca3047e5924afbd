/*
 * Switches the radar, bomb, exchange and add-step tool buttons on and off together and resets
 * their use counts, passing each call to the matching tool singleton. A tool is skipped whenever
 * its button object is itself inactive, so tools hidden on a level are left alone. On Start it
 * asks EffectManage to create the tool touch effect.
 */
using UnityEngine;

/// <summary>
/// 道具管理
/// </summary>
public class ToolsManage : MonoBehaviour {
	
	public GameObject bombButton;
	public GameObject radarButton;
	public GameObject exchangeButton;
	public GameObject addStepButton;
	
	#region 初始化单例
	
	private static ToolsManage inst;
	
	private ToolsManage() { 
		inst = this;
	}
	
	public static ToolsManage Instance { 
		get {
			return inst;
		}
	}
	
	#endregion
	
	
	/// <summary>
	/// 开始创建道具点击效果
	/// </summary>
	void Start(){
		
		//创建道具点击效果
		EffectManage.Instance.CreateToolTouchEffect();
	}
	
	
	/// <summary>
	/// 重置所有道具使用次数
	/// </summary>
	public void ResetAllToolsNum(){
		//雷达
		if(radarButton.activeSelf){
			// activeSelf checks only the button's own flag, not its parents', so a button under a
			// hidden parent still has its tool reset.
			RadarTool.Instance.ResetToolNum();
		}
		//炸弹
		if(bombButton.activeSelf){
			BombTool.Instance.ResetToolNum();
		}
		//交换
		if(exchangeButton.activeSelf){
			ExchangeTool.Instance.ResetToolNum();
		}
		//增时
		if(addStepButton.activeSelf){
			AddStepTool.Instance.ResetToolNum();
		}
	}
	
	
	
	#region  道具开关
	
	/// <summary>
	/// 禁用道具按钮
	/// </summary>
	public void DisableToolsButton(){
		// Each helper reaches its tool only when the button object is active. Calling this on a
		// level without, for example, a radar button therefore never touches RadarTool.Instance.
		RadarDisactive();
		BombDisactive();
		ExchangeDisactive();
		AddStepDisactive();
	}
	
	/// <summary>
	/// 启用道具按钮
	/// </summary>
	public void EnableToolsButton(){
		RadarActive();
		BombActive();
		ExchangeActive();
		AddStepActive();
	}
	
	/// <summary>
	/// 启用雷达道具按钮
	/// </summary>
	void RadarActive(){
		if(radarButton.activeSelf){
			RadarTool.Instance.ButtonEnable();
		}
	}
	/// <summary>
	/// 禁用雷达道具按钮
	/// </summary>
	void RadarDisactive(){
		if(radarButton.activeSelf){
			RadarTool.Instance.ButtonDisable();
		}
	}
	
	/// <summary>
	/// 启用炸弹道具按钮
	/// </summary>
	void BombActive(){
		if(bombButton.activeSelf){
			BombTool.Instance.ButtonEnable();
		}
	}
	/// <summary>
	/// 禁用炸弹道具按钮
	/// </summary>
	void BombDisactive(){
		if(bombButton.activeSelf){
			BombTool.Instance.ButtonDisable();
		}
	}
	
	/// <summary>
	/// 启用交换道具按钮
	/// </summary>
	void ExchangeActive(){
		if(exchangeButton.activeSelf){
			ExchangeTool.Instance.ButtonEnable();
		}
	}
	/// <summary>
	/// 禁用交换道具按钮
	/// </summary>
	void ExchangeDisactive(){
		if(exchangeButton.activeSelf){
			ExchangeTool.Instance.ButtonDisable();
		}
	}
	
	/// <summary>
	/// 启用增时道具按钮
	/// </summary>
	void AddStepActive(){
		if(addStepButton.activeSelf){
			AddStepTool.Instance.ButtonEnable();
		}
	}
	/// <summary>
	/// 禁用增时道具按钮
	/// </summary>
	void AddStepDisactive(){
		if(addStepButton.activeSelf){
			AddStepTool.Instance.ButtonDisable();
		}
	}
	
	#endregion
}
