using net;

/// <summary>
/// Protocol 9: asks whether an activity has a new round since the player last took its data
/// (answered by NeedUpdateActivityAck).
/// </summary>
public class NeedUpdateActivityReq
{
	public static void request(Http http, string uuid, int activityID, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(uuid);
		dos.writeInt(activityID);
		http.request(9, dos.toByteArray(), isAsync);
	}
}
