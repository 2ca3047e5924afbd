using net;

/// <summary>
/// Protocol 7: marks one mail read (answered by MailLookMsgAck).
/// </summary>
public class MailLookMsgReq
{
	public static void request(Http http, long id, string uuid, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeLong(id);
		dos.writeStringShort(uuid);
		http.request(7, dos.toByteArray(), isAsync);
	}
}
