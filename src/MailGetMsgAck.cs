using net;

/// <summary>
/// Answer to protocol 8: the mail id and the number of attachment items granted now (the items
/// follow; the client already holds them in its mail). None means the claim was refused: no such
/// mail, no attachment, or already claimed.
/// </summary>
public class MailGetMsgAck
{
	private long mid;
	private int arraySize;

	public MailGetMsgAck(Response resp)
	{
		var dis = resp.getInputStream();
		mid = dis.readLong();
		arraySize = dis.readShort();
	}

	public long getMid()
	{
		return mid;
	}

	public int getArraySize()
	{
		return arraySize;
	}
}
