using System;

/// <summary>
/// The limited-shop activity: its offers, with ids 1, 2, ... in order.
/// </summary>
public class LimitShopMarketActivity : TActivityBean
{
	public LimitShopItem[] Items = new LimitShopItem[0];

	public int GetShopListCount()
	{
		return Items.Length;
	}

	/// <summary>
	/// The offer with this id, or null.
	/// </summary>
	public LimitShopItem GetShopItem(int id)
	{
		return Array.Find(Items, item => item.Id == id);
	}
}
