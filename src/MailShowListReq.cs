using net;

/// <summary>
/// Protocol 6: asks for the player's remaining mails (answered by MailShowListAck).
/// </summary>
public class MailShowListReq
{
	public static void request(Http http, string uuid, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(uuid);
		http.request(6, dos.toByteArray(), isAsync);
	}
}
