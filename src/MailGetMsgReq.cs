using net;

/// <summary>
/// Protocol 8: claims one mail's attachment (answered by MailGetMsgAck).
/// </summary>
public class MailGetMsgReq
{
	public static void request(Http http, long id, string uuid, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeLong(id);
		dos.writeStringShort(uuid);
		http.request(8, dos.toByteArray(), isAsync);
	}
}
