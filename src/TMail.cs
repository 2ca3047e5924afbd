using System.Collections.Generic;

/// <summary>
/// One mail as the server listed it. _isRead and _isGet are 0 or 1; _items holds the attachment
/// keyed by item id, and _isHaveItem says whether there is one.
/// </summary>
public class TMail
{
	public class TMailItem
	{
		public int Type;
		public int Num;
	}

	public string _title;
	public string _content;
	public int _isRead;
	public int _isGet;
	public bool _isHaveItem;
	public Dictionary<int, TMailItem> _items;
}
