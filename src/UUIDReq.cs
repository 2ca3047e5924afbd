using net;

/// <summary>
/// Protocol 1: asks the server for a new device id (answered by UUIDAck).
/// </summary>
public class UUIDReq
{
	public static void request(Http http, bool isAsync)
	{
		http.request(1, new byte[0], isAsync);
	}
}
