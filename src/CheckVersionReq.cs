using net;

/// <summary>
/// Protocol 4: sends the client's version and language; the server answers with its game version
/// and the data files to download (CheckVersionAck).
/// </summary>
public class CheckVersionReq
{
	public static void request(Http http, string version, byte language, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(version);
		dos.writeByte(language);
		http.request(4, dos.toByteArray(), isAsync);
	}
}
