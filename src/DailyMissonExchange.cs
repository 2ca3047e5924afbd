/// <summary>
/// One token exchange of the daily-mission activity: Num tokens buy the items of ExchangeItemList.
/// Type 1 is paid from the running token total, type 2 is unlocked by the tokens of one match.
/// </summary>
public class DailyMissonExchange
{
	public class ExchangeItem
	{
		public int Id;
		public int Num;
	}

	public int Id;
	public int Type;
	public int Num;
	public ExchangeItem[] ExchangeItemList;
}
