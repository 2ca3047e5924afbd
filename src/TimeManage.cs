/*
 * Holds the lose board, two tk2d number sprites, a trail end point and a settable time limit, and
 * exposes the most recently constructed instance.
 */
using UnityEngine;

/// <summary>
/// 时间管理
/// </summary>
public class TimeManage : MonoBehaviour {
	
	public GameObject loseBoard;
	
	
	//数字精灵
	public tk2dSprite num1Sprite;
	public tk2dSprite num2Sprite;
	
	
	//走时终点
	public Transform trailMove;
	
	
	int limitTime = 0;
	public int LimitTime {
		get {
			return limitTime;
		}
		set {
			limitTime = value;
		}
	}
	
	
	#region  单例类
	
	private static TimeManage inst;
	
	private TimeManage() { 
		inst = this;
	}
	
	public static TimeManage Instance { 
		get {
			return inst;
		}
	}
	
	#endregion
	
	
	void Start(){
	}
	
}
