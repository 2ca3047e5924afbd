using net;

/// <summary>
/// Answer to protocol 7: the mail id and the state, 1 when the mail is now marked read, 0 when the
/// player has no such mail.
/// </summary>
public class MailLookMsgAck
{
	private long mid;
	private int state;

	public MailLookMsgAck(Response resp)
	{
		var dis = resp.getInputStream();
		mid = dis.readLong();
		state = dis.readByte();
	}

	public long getMid()
	{
		return mid;
	}

	public int getS()
	{
		return state;
	}
}
