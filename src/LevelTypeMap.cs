/// <summary>
/// Gives each level number its LevelType. -1 is the activity level (it has no goals), every
/// tenth big level from 20 is a night level, the rest are usual levels. The nested LevelType
/// keeps the level-map buttons' name for the usual kind, with the same number.
/// </summary>
public static class LevelTypeMap
{
	public enum LevelType
	{
		MODE_1 = (int)global::LevelType.MODE_1,
	}
	
	public static global::LevelType CreateLevelType(int levelIndex){
		if(levelIndex == -1){
			return global::LevelType.ActivetyPlay_01;
		}
		if(levelIndex >= 20 && levelIndex % 10 == 0){
			return global::LevelType.Night;
		}
		return global::LevelType.MODE_1;
	}
}
