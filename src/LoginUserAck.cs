using net;

/// <summary>
/// Answer to protocol 2: the player's login-day count for the login-award activity, and a state
/// string with one char per award day ('1' claimed, '0' not), day 1 first.
/// </summary>
public class LoginUserAck
{
	private int actvLoginCnt;
	private string actvLoginStateStr;

	public LoginUserAck(Response resp)
	{
		var dis = resp.getInputStream();
		actvLoginCnt = dis.readInt();
		actvLoginStateStr = ResponseHandler.readStringShort(dis);
	}

	public int getActvLoginCnt()
	{
		return actvLoginCnt;
	}

	public string getActvLoginStateStr()
	{
		return actvLoginStateStr;
	}
}
