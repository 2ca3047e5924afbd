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
		foreach (DailyMissonExchange exchange in Exchanges)
		{
			if (exchange.Id == id) return exchange;
		}
		return null;
	}
}
