using System;

/// <summary>
/// The daily-mission activity, with the exchanges its tokens buy.
/// </summary>
public class DailyMissionActivity : TActivityBean
{
	public DailyMissonExchange[] Exchanges = new DailyMissonExchange[0];

	/// <summary>
	/// The exchange with this id, or null.
	/// </summary>
	public DailyMissonExchange GetExchange(int id)
	{
		return Array.Find(Exchanges, exchange => exchange.Id == id);
	}
}
