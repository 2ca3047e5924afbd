using net;

/// <summary>
/// Answer to protocol 5: a data file's name and its JSON text (empty for a name the server does not
/// have).
/// </summary>
public class DownLoadFileAck
{
	private string fileName;
	private string content;

	public DownLoadFileAck(Response resp)
	{
		var dis = resp.getInputStream();
		fileName = ResponseHandler.readStringShort(dis);
		content = ResponseHandler.readUTFInt(dis);
	}

	public string getFileName()
	{
		return fileName;
	}

	public string getContent()
	{
		return content;
	}
}
