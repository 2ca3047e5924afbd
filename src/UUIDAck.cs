using net;

/// <summary>
/// Answer to protocol 1: the device id the server registered.
/// </summary>
public class UUIDAck
{
	private string uuid;

	public UUIDAck(Response resp)
	{
		uuid = ResponseHandler.readStringShort(resp.getInputStream());
	}

	public string getUuid()
	{
		return uuid;
	}
}
