using net;

/// <summary>
/// Protocol 5: asks for one of the server's JSON data files by name (answered by DownLoadFileAck).
/// </summary>
public class DownLoadFileReq
{
	public static void request(Http http, string filename, bool isAsync)
	{
		var dos = new ByteArrayDataOutputStream();
		dos.writeStringShort(filename);
		http.request(5, dos.toByteArray(), isAsync);
	}
}
