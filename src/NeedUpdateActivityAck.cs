using net;

/// <summary>
/// Answer to protocol 9: the activity id and the state, 1 when it has a round the player has not
/// taken yet, 0 otherwise.
/// </summary>
public class NeedUpdateActivityAck
{
	private int needId;
	private int state;

	public NeedUpdateActivityAck(Response resp)
	{
		var dis = resp.getInputStream();
		needId = dis.readInt();
		state = dis.readInt();
	}

	public int getNeedId()
	{
		return needId;
	}

	public int getState()
	{
		return state;
	}
}
