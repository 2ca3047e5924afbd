/// <summary>
/// What the login-award page shows. Anything but Normal is an open dialog, which blocks page
/// switches. StayOnlyLoginPageMenu is mainMenu's name for the page alone, the state the page and
/// the manager call Normal, so the two are one value.
/// </summary>
public enum LoginPageShowState {
	Normal,
	StayOnlyLoginPageMenu = Normal,
	ShowGetOneDayLoginRewardMenu,
	ShowErrorTipMenuForCantGetOneDayLoginAward,
	ShowNetWithNoResponseError
}
