using net;

/// <summary>
/// Protocol 2: reports the player's login, which the server counts once a day for the login-award
/// activity (answered by LoginUserAck).
/// </summary>
public class LoginUserReq
{
	public static void request(Http http, string uuid, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(uuid);
		http.request(2, dos.toByteArray(), isAsync);
	}
}
