/// <summary>
/// What the limited-shop page shows. Anything but Normal is an open dialog, which blocks page
/// switches. StayOnlyLimitShopPageMenu is mainMenu's name for Normal, the page alone.
/// </summary>
public enum LimitShopPageShowState {
	Normal,
	StayOnlyLimitShopPageMenu = Normal,
	ShowGetLmtBagMenu,
	ShowLessMoneyMenu,
	ShowWillMoreThanMaxPropNumMenu
}
