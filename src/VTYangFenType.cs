/// <summary>
/// Nutrient kinds, one per hero. Each value equals its hero's LevelMapType value.
/// </summary>
public enum VTYangFenType
{
	NULL = 0,
	FanqieYF = 1,
	TudouYF = 2,
	LuoboYF = 3,
	YangcongYF = 4,
	MoguYF = 5,
	WandouYF = 6,
	QieziYF = 7,
	LajiaoYF = 8,
}
