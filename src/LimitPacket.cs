/// <summary>
/// One bundle of the limited-packet activity, sold by in-app purchase at RMB yuan.
/// </summary>
public class LimitPacket
{
	public class LPacketItem
	{
		public int Id;
		public int Type;
		public int Num;
	}

	public int Id;
	public int RMB;
	public LPacketItem[] ItemList;
}
