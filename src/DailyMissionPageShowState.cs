/// <summary>
/// What the daily-mission page shows. Anything but Normal is an open dialog, which blocks page
/// switches. StayOnlyDailyMissionPageMenu is mainMenu's name for Normal, the page alone.
/// </summary>
public enum DailyMissionPageShowState {
	Normal,
	StayOnlyDailyMissionPageMenu = Normal,
	ShowGameReadyMenu,
	ShowExchangeMenu
}
