/// <summary>
/// How a locked hero is bought: gems after its achievement is offered, gems, or an in-app purchase.
/// </summary>
public enum PcGetWayType
{
	LockByAchievementWithPrice,
	LockByGem,
	LockByIap,
}
