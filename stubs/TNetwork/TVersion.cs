// Stands in for the T.Network library's TVersion: the version check with the game's server.
// NetSuccess turns true once the server has answered; VersionSuccess when its game version equals
// this client's (NetConfig.ver). The answer also names the data files, which TLoacleFileMananger
// then downloads.
namespace T.Network
{
	public class TVersion
	{
		public static bool NetSuccess;
		public static bool VersionSuccess;

		static TVersion()
		{
			ResponseHandler.NetRespEvent += OnNetResp;
		}

		public static void NetVersion()
		{
			TNet.CheckVersionBySever(NetConfig.ver, (byte)NetConfig.lang);
		}

		private static void OnNetResp(object msg)
		{
			var ack = msg as CheckVersionAck;
			if (ack == null) return;
			VersionSuccess = ack.getGameVersoion() == NetConfig.ver;
			NetSuccess = true;
			TLoacleFileMananger.DownLoadFiles(ack.getFileNames());
		}
	}
}
