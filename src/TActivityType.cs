/// <summary>
/// The activities by their number (activitysListMenuManager casts 1 to 4 straight to this type).
/// </summary>
public enum TActivityType
{
	LimitPacket = 1,
	DailyMisson = 2,
	LoginAward = 3,
	LimitShop = 4
}
