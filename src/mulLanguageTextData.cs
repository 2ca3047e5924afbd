/// <summary>
/// Texts shown by name in the hero unlock menu.
/// </summary>
public static class mulLanguageTextData
{
	public static string unlockPcMoGuLabelText_unlockPcMenu = "解锁蘑菇英雄";
	public static string unlockPcQieZiLabelText_unlockPcMenu = "解锁茄子英雄";
	public static string unlockPcLaJiaoLabelText_unlockPcMenu = "解锁辣椒英雄";
}
