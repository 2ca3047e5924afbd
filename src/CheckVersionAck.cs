using net;

/// <summary>
/// Answer to protocol 4: the server's game version and the names of the data files the client
/// downloads.
/// </summary>
public class CheckVersionAck
{
	private string gameVersion;
	private string[] fileNames;

	public CheckVersionAck(Response resp)
	{
		var dis = resp.getInputStream();
		gameVersion = ResponseHandler.readStringShort(dis);
		fileNames = new string[dis.readShort()];
		for (var i = 0; i < fileNames.Length; i++)
		{
			fileNames[i] = ResponseHandler.readStringShort(dis);
		}
	}

	public string getGameVersoion()
	{
		return gameVersion;
	}

	public string[] getFileNames()
	{
		return fileNames;
	}
}
