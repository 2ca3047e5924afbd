// Stands in for the game's server: an HttpListener on 127.0.0.1 answering the ten protocol ids of
// ResponseHandler from its own small data (GameServerData.cs), with each player's state kept by
// UUID in GameServer.json in the data folder, read at Start and written when it changes, so a
// relaunch is the same player to it. A request's body is the 16-bit protocol id, the client's
// language (32-bit) and version string, then the request's payload; the answer is the protocol id
// and the ack's payload (the framing of stubs/net/Http.cs). Strings go as a 16-bit length and chars
// (long texts with a 32-bit length). A request it can't read gets HTTP 400.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using net;

public static class GameServer
{
	class Player
	{
		public HashSet<long> readMails = new HashSet<long>();
		public HashSet<long> gotMails = new HashSet<long>();
		public int loginDays;
		public DateTime lastLoginDay;
		public HashSet<string> claimedAwards = new HashSet<string>();
		public Dictionary<int, string> takenRounds = new Dictionary<int, string>();
	}

	private static readonly object sync = new object();
	private static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
	private static Dictionary<string, Player> players;
	private static string file;
	private static string saved;
	private static string url;

	/// <summary>
	/// Starts the server once, on the port of the setting SECURITY_SERVER_PORT (any free port
	/// without it), and returns the URL the client uses as NetConfig.LOGIN_URL. Later calls return
	/// the same URL. Each call reads the players from the data folder's file (none without a folder).
	/// </summary>
	public static string Start(string dataDir = null)
	{
		lock (sync)
		{
			file = dataDir == null ? null : Path.Combine(dataDir, "GameServer.json");
			saved = file != null && File.Exists(file) ? File.ReadAllText(file) : null;
			players = saved != null ? JsonSerializer.Deserialize<Dictionary<string, Player>>(saved, json) : new Dictionary<string, Player>();
			if (url != null) return url;
			string setting = Environment.GetEnvironmentVariable("SECURITY_SERVER_PORT");
			int port = string.IsNullOrEmpty(setting) ? FreePort() : int.Parse(setting);
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			GameServerData.Open(DateTime.Now);
			new Thread(() => Serve(listener)) { IsBackground = true, Name = "GameServer" }.Start();
			url = "http://127.0.0.1:" + port + "/";
			return url;
		}
	}

	private static int FreePort()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	private static void Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			byte[] answer = null;
			try
			{
				var body = new MemoryStream();
				context.Request.InputStream.CopyTo(body);
				answer = Answer(new ByteArrayDataInputStream(body.ToArray()));
			}
			catch (Exception)
			{
			}
			if (answer == null)
			{
				context.Response.StatusCode = 400;
			}
			else
			{
				context.Response.ContentLength64 = answer.Length;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
			}
			context.Response.Close();
		}
	}

	private static Player PlayerOf(string uuid)
	{
		Player player;
		if (!players.TryGetValue(uuid, out player)) players[uuid] = player = new Player();
		return player;
	}

	private static byte[] Answer(ByteArrayDataInputStream dis)
	{
		int protocolID = dis.readShort();
		dis.readInt();
		ResponseHandler.readStringShort(dis);
		var dos = new ByteArrayDataOutputStream();
		dos.writeShort(protocolID);
		lock (sync)
		{
			switch (protocolID)
			{
				case 1:
					string uuid = Guid.NewGuid().ToString("N");
					players[uuid] = new Player();
					dos.writeStringShort(uuid);
					break;
				case 2:
					LoginUser(PlayerOf(ResponseHandler.readStringShort(dis)), dos);
					break;
				case 3:
					Player claimer = PlayerOf(ResponseHandler.readStringShort(dis));
					int awardType = dis.readInt();
					string awardId = ResponseHandler.readStringShort(dis);
					dos.writeInt(ClaimAward(claimer, awardType, awardId));
					dos.writeStringShort(awardId);
					break;
				case 4:
					ResponseHandler.readStringShort(dis);
					dis.readByte();
					dos.writeStringShort(GameServerData.GameVersion);
					dos.writeShort(GameServerData.Files.Count);
					foreach (string fileName in GameServerData.Files.Keys) dos.writeStringShort(fileName);
					break;
				case 5:
					string content;
					string name = ResponseHandler.readStringShort(dis);
					GameServerData.Files.TryGetValue(name, out content);
					dos.writeStringShort(name);
					dos.writeUTFInt(content ?? "");
					break;
				case 6:
					ShowMails(PlayerOf(ResponseHandler.readStringShort(dis)), dos);
					break;
				case 7:
					long lookId = dis.readLong();
					Player reader = PlayerOf(ResponseHandler.readStringShort(dis));
					bool known = GameServerData.MailById(lookId) != null;
					if (known) reader.readMails.Add(lookId);
					dos.writeLong(lookId);
					dos.writeByte(known ? 1 : 0);
					break;
				case 8:
					long getId = dis.readLong();
					GetMail(getId, PlayerOf(ResponseHandler.readStringShort(dis)), dos);
					break;
				// 9 answers 1 while the player has not taken the activity's current round; 10
				// records it taken.
				case 9:
				case 10:
					Player taker = PlayerOf(ResponseHandler.readStringShort(dis));
					int aid = dis.readInt();
					string round;
					string taken;
					int state = 0;
					if (GameServerData.Rounds.TryGetValue(aid, out round))
					{
						taker.takenRounds.TryGetValue(aid, out taken);
						if (protocolID == 10) taker.takenRounds[aid] = round;
						state = protocolID == 10 || taken != round ? 1 : 0;
					}
					dos.writeInt(aid);
					dos.writeInt(state);
					break;
				default:
					return null;
			}
			string text = JsonSerializer.Serialize(players, json);
			if (file != null && text != saved)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllText(file, saved = text);
			}
		}
		return dos.toByteArray();
	}

	// A player's login is counted once a day. The state string has a char per award day.
	private static void LoginUser(Player player, ByteArrayDataOutputStream dos)
	{
		if (player.lastLoginDay != DateTime.Today)
		{
			player.lastLoginDay = DateTime.Today;
			player.loginDays++;
		}
		var states = new char[GameServerData.LoginAwardIds.Length];
		for (var i = 0; i < states.Length; i++)
		{
			states[i] = player.claimedAwards.Contains(GameServerData.LoginAwardIds[i]) ? '1' : '0';
		}
		dos.writeInt(player.loginDays);
		dos.writeStringShort(new string(states));
	}

	// 1 granted, -1 bad parameters, -2 not enough login days, -3 already claimed, -4 activity not
	// open. Award type 1 is a login-day award; its id is the day number.
	private static int ClaimAward(Player player, int awardType, string awardId)
	{
		int day = Array.IndexOf(GameServerData.LoginAwardIds, awardId) + 1;
		if (awardType != 1 || day == 0) return -1;
		if (!GameServerData.IsLoginAwardOpen(DateTime.Now)) return -4;
		if (player.claimedAwards.Contains(awardId)) return -3;
		if (player.loginDays < day) return -2;
		player.claimedAwards.Add(awardId);
		return 1;
	}

	// Lists the mails still unread or with an unclaimed attachment.
	private static void ShowMails(Player player, ByteArrayDataOutputStream dos)
	{
		var remaining = new List<GameServerData.Mail>();
		foreach (GameServerData.Mail mail in GameServerData.Mails)
		{
			bool done = player.readMails.Contains(mail.Id) && (mail.Items.Length == 0 || player.gotMails.Contains(mail.Id));
			if (!done) remaining.Add(mail);
		}
		dos.writeShort(remaining.Count);
		foreach (GameServerData.Mail mail in remaining)
		{
			dos.writeLong(mail.Id);
			dos.writeStringShort(mail.Title);
			dos.writeUTFInt(mail.Content);
			dos.writeByte(player.readMails.Contains(mail.Id) ? 1 : 0);
			dos.writeByte(player.gotMails.Contains(mail.Id) ? 1 : 0);
			WriteItems(mail.Items, dos);
		}
	}

	// Grants a mail's attachment once; a refused claim grants no items.
	private static void GetMail(long id, Player player, ByteArrayDataOutputStream dos)
	{
		GameServerData.Mail mail = GameServerData.MailById(id);
		dos.writeLong(id);
		if (mail == null || player.gotMails.Contains(id))
		{
			WriteItems(new int[0][], dos);
			return;
		}
		player.gotMails.Add(id);
		player.readMails.Add(id);
		WriteItems(mail.Items, dos);
	}

	private static void WriteItems(int[][] items, ByteArrayDataOutputStream dos)
	{
		dos.writeShort(items.Length);
		foreach (int[] item in items)
		{
			dos.writeInt(item[0]);
			dos.writeInt(item[1]);
			dos.writeInt(item[2]);
		}
	}
}
