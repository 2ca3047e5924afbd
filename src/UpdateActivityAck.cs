using net;

/// <summary>
/// Answer to protocol 10: the activity id and the state, 1 when the server recorded the player on
/// the activity's current round, 0 for an unknown activity.
/// </summary>
public class UpdateActivityAck
{
	private int upAid;
	private int state;

	public UpdateActivityAck(Response resp)
	{
		var dis = resp.getInputStream();
		upAid = dis.readInt();
		state = dis.readInt();
	}

	public int getUpAid()
	{
		return upAid;
	}

	public int getState()
	{
		return state;
	}
}
