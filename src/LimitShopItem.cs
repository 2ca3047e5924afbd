/// <summary>
/// One offer of the limited shop: its items for Percent per cent of their usual gem price.
/// </summary>
public class LimitShopItem
{
	public class LShopItem
	{
		public int Id;
		public int Type;
		public int Num;
	}

	public int Id;
	public int Percent;
	public LShopItem[] ItemList;
}
