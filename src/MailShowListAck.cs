using System.Collections.Generic;
using net;

/// <summary>
/// Answer to protocol 6: the player's remaining mails (those unread or with an unclaimed
/// attachment). Each is an id, title, content, read and claimed flags, and its attachment items
/// (item id, type, number).
/// </summary>
public class MailShowListAck
{
	private long[] mids;
	private TMail[] mails;

	public MailShowListAck(Response resp)
	{
		var dis = resp.getInputStream();
		int size = dis.readShort();
		mids = new long[size];
		mails = new TMail[size];
		for (var i = 0; i < size; i++)
		{
			mids[i] = dis.readLong();
			var mail = new TMail();
			mail._title = ResponseHandler.readStringShort(dis);
			mail._content = ResponseHandler.readUTFInt(dis);
			mail._isRead = dis.readByte();
			mail._isGet = dis.readByte();
			mail._items = new Dictionary<int, TMail.TMailItem>();
			int itemCount = dis.readShort();
			for (var j = 0; j < itemCount; j++)
			{
				var item = new TMail.TMailItem();
				int itemId = dis.readInt();
				item.Type = dis.readInt();
				item.Num = dis.readInt();
				mail._items[itemId] = item;
			}
			mail._isHaveItem = itemCount > 0;
			mails[i] = mail;
		}
	}

	public int getArraySize()
	{
		return mails.Length;
	}

	public long getMid(int i)
	{
		return mids[i];
	}

	public TMail getMail(int i)
	{
		return mails[i];
	}
}
