/// <summary>
/// The in-level tools. The order follows their analytics numbers: radar use is point 0 and its
/// purchase price point 7, the swap's 3 and 10.
/// </summary>
public enum ToolsType
{
	Radar = 0,
	Bomb,
	AddStep,
	Exchange
}
