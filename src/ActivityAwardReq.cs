using net;

/// <summary>
/// Protocol 3: claims an activity award; awardType 1 is a login-day award of the login-award
/// activity (answered by ActivityAwardAck).
/// </summary>
public class ActivityAwardReq
{
	public static void request(Http http, string uuid, int awardType, string awardId, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(uuid);
		dos.writeInt(awardType);
		dos.writeStringShort(awardId);
		http.request(3, dos.toByteArray(), isAsync);
	}
}
