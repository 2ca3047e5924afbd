/// <summary>
/// The treasure boxes of a level: one box for each box piece the level's goals ask for, holding
/// that piece, so every piece goal can be met. BoxManage buries them in the level's mud. From
/// level 40 on, the first box of a level is a gold one.
/// </summary>
public static class LevelMapBox
{
	private const int firstGoldBoxLevel = 40;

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
			arr[i] = new Box { typeId = target.BPTArr[i].typeId };
		}
		if (levelNum >= firstGoldBoxLevel && arr.Length > 0)
		{
			arr[0].boxType = BoxSealType.lock_level1;
		}
		return arr;
	}
}
