// Stands in for the T.Network library's TLoacleFileMananger: the client's copies of the server's
// JSON data files. After the version check it downloads every file the server named; Response is
// raised once all have arrived, or when the server fails while some are still awaited.
using System.Collections.Generic;

namespace T.Network
{
	public class TLoacleFileMananger
	{
		public delegate void ResponseHandle();

		public static event ResponseHandle Response;

		private static readonly Dictionary<string, string> files = new Dictionary<string, string>();
		private static int waitingFiles;

		static TLoacleFileMananger()
		{
			ResponseHandler.NetRespEvent += OnNetResp;
		}

		public static void DownLoadFiles(string[] fileNames)
		{
			waitingFiles = fileNames.Length;
			if (waitingFiles == 0) CheckOver();
			foreach (string fileName in fileNames)
			{
				TNet.DownLoadJsonFile(fileName);
			}
		}

		/// <summary>
		/// The file's JSON text, or null when it was not downloaded.
		/// </summary>
		public static string GetFile(string fileName)
		{
			lock (files)
			{
				string json;
				files.TryGetValue(fileName, out json);
				return json;
			}
		}

		private static void OnNetResp(object msg)
		{
			if (waitingFiles == 0) return;
			var ack = msg as DownLoadFileAck;
			if (msg == null)
			{
				waitingFiles = 0;
				CheckOver();
			}
			else if (ack != null)
			{
				lock (files) files[ack.getFileName()] = ack.getContent();
				if (--waitingFiles == 0) CheckOver();
			}
		}

		private static void CheckOver()
		{
			if (Response != null) Response();
		}
	}
}
