using UnityEngine;

/// <summary>
/// Local positions of the big level buttons on the map, index i for level i + 1. The path starts
/// at the top and winds down, 132 units a level, so the map's drag offset (0 to 13180) reveals
/// later levels as it grows.
/// </summary>
public static class posInMainMenu
{
	public static Vector2[] bigLvBtnPosArr = CreateBigLvBtnPosArr();
	
	private static Vector2[] CreateBigLvBtnPosArr(){
		float[] pathX = {-180f, -60f, 60f, 180f, 60f, -60f};
		Vector2[] posArr = new Vector2[GameDate.maxBigLevelNum];
		for(int i = 0; i < posArr.Length; i++){
			posArr[i] = new Vector2(pathX[i % pathX.Length], 200f - i * 132f);
		}
		return posArr;
	}
}
