/// <summary>
/// What the limited-packet page shows. Anything but Normal is an open dialog, which blocks page
/// switches.
/// </summary>
public enum LimitPacketPageShowState {
	Normal,
	ShowGetLmtPacketBagMenu,
	ShowWillMoreThanMaxPropNumMenu
}
