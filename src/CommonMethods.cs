using UnityEngine;

/// <summary>
/// Small checks shared by the play scene.
/// </summary>
public static class CommonMethods
{
	public static bool IsAndroidPlatform(){
		return Application.platform == RuntimePlatform.Android;
	}
	
	/// <summary>
	/// True on levels 1 to 8 while their tutorial version is still played, i.e. until TeachForPlay
	/// records the level complete. Those boards use the vegetables of their level data as they are.
	/// </summary>
	public static bool IsFrontEightTeachLevel(){
		switch(GameDate.bigLevelIndex){
		case 1: return !TeachForPlay.IsLevel01Complete();
		case 2: return !TeachForPlay.IsLevel02Complete();
		case 3: return !TeachForPlay.IsLevel03Complete();
		case 4: return !TeachForPlay.IsLevel04Complete();
		case 5: return !TeachForPlay.IsLevel05Complete();
		case 6: return !TeachForPlay.IsLevel06Complete();
		case 7: return !TeachForPlay.IsLevel07Complete();
		case 8: return !TeachForPlay.IsLevel08Complete();
		}
		return false;
	}
}
