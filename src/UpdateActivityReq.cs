using net;

/// <summary>
/// Protocol 10: tells the server the player has taken an activity's new round (answered by
/// UpdateActivityAck).
/// </summary>
public class UpdateActivityReq
{
	public static void request(Http http, string uuid, int activityID, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(uuid);
		dos.writeInt(activityID);
		http.request(10, dos.toByteArray(), isAsync);
	}
}
