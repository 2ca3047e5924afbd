using net;

/// <summary>
/// Answer to protocol 3: the claimed award id and the result, 1 granted, -1 bad parameters, -2 not
/// enough login days, -3 already claimed, -4 the activity is not open.
/// </summary>
public class ActivityAwardAck
{
	private int state;
	private string awardId;

	public ActivityAwardAck(Response resp)
	{
		var dis = resp.getInputStream();
		state = dis.readInt();
		awardId = ResponseHandler.readStringShort(dis);
	}

	public int getState()
	{
		return state;
	}

	public string getAwardId()
	{
		return awardId;
	}
}
