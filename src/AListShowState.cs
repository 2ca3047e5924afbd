/// <summary>
/// Which page the events window shows (activitysListMenuManager.currListShowingPageState). None
/// means no page yet, so the first ShowOneAcPage is never taken as "already showing".
/// </summary>
public enum AListShowState {
	None,
	ShowActivityPage_login,
	ShowActivityPage_dailyMisson,
	ShowActivityPage_limitPacket,
	ShowActivityPage_limitShop
}
