/*
 * Stores a grid row and column for a touch-pad object and, when they are set, starts its glow
 * particle effects unless the level has already succeeded.
 */
using UnityEngine;

/// <summary>
/// 触摸盘
/// </summary>
public class TouchPan : MonoBehaviour {
	
	int row = 0;
	public int Row {
		get {
			return row;
		}
		set {
			row = value;
		}
	}
	int col = 0;
	public int Col {
		get {
			return col;
		}
		set {
			col = value;
		}
	}
	
	
	
	
	/// <summary>
	/// 设置触摸盘效果
	/// </summary>
	/// <param name="row">Row.</param>
	/// <param name="col">Col.</param>
	public void SetRowCol(int row, int col){
		
		this.row = row;
		this.col = col;

		// The coordinates are saved before this check, so they stay current even when no effect
		// plays.
		if(TargetManage.Instance.isSuccess){
			return;
		}
		
		//启动触摸盘光环
		ParticleSystem[] particleSystems = 
			GetComponentsInChildren<ParticleSystem>();
		
		for(int i = 0; i < particleSystems.Length; i++){
			if(particleSystems[i].isPlaying == false){
				particleSystems[i].Play();
			}
		}
	}
	
}
