/// <summary>
/// The treasure boxes of a level: one box for each box piece the level's goals ask for, holding
/// that piece, so every piece goal can be met. BoxManage buries them in the level's mud.
/// </summary>
public static class LevelMapBox
{
	public static Box[] CreateBoxMap(int levelNum)
	{
		// The same lookup as the goals, so a tutorial level gets the pieces of its tutorial goals.
		LevelTarget target = LevelMapTarget.CreateLevelTarget(levelNum);
		if (target == null || target.BPTArr == null)
		{
			return new Box[0];
		}
		Box[] arr = new Box[target.BPTArr.Length];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new Box { targetID = target.BPTArr[i].typeId };
		}
		return arr;
	}
}
