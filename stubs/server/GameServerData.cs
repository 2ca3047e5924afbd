// Part of the game server's stand-in (GameServer.cs): its own small data. The game version, the
// mails, and the four activities (open from the day before the server starts for a month) as the
// JSON data files the client downloads, whose fields are those of the client's activity classes.
// Reward items are (item id, type, number), with the game's reward ids (GameDate.AddAndStoreReward,
// iapControl's 40x props): 101 gems, 402 bomb, 401 radar, 403 extra steps, 404 swap; type 100
// gems, 400 prop.
using System;
using System.Collections.Generic;

public static class GameServerData
{
	public class Mail
	{
		public long Id;
		public string Title;
		public string Content;
		public int[][] Items;
	}

	public const string GameVersion = "0.01";

	public static readonly Mail[] Mails =
	{
		new Mail { Id = 1001, Title = "Welcome", Content = "Welcome to the vegetable garden! Link three or more of a kind to clear them.", Items = new int[0][] },
		new Mail { Id = 1002, Title = "A gift of gems", Content = "Thank you for playing. Here are some gems for your journey.", Items = new[] { new[] { 101, 100, 20 } } },
		new Mail { Id = 1003, Title = "Tools to start", Content = "A bomb and a radar to help with the hard levels.", Items = new[] { new[] { 402, 400, 2 }, new[] { 401, 400, 1 } } },
	};

	public static readonly string[] LoginAwardIds = { "1", "2", "3", "4", "5", "6", "7" };

	// File name -> JSON text, and activity number -> its current round, set by Open.
	public static Dictionary<string, string> Files;
	public static Dictionary<int, string> Rounds;

	private static DateTime openTime;
	private static DateTime endTime;

	public static Mail MailById(long id)
	{
		foreach (Mail mail in Mails)
		{
			if (mail.Id == id) return mail;
		}
		return null;
	}

	public static bool IsLoginAwardOpen(DateTime now)
	{
		return now >= openTime && now <= endTime;
	}

	public static void Open(DateTime start)
	{
		openTime = start.Date.AddDays(-1);
		endTime = openTime.AddDays(31).AddSeconds(-1);
		string times = $$"""
			"STime":{{Time(openTime)}},"ETime":{{Time(endTime)}}
			""";
		Rounds = new Dictionary<int, string>();
		for (var aid = 1; aid <= 4; aid++) Rounds[aid] = openTime.ToString("yyyy-MM-dd");
		Files = new Dictionary<string, string>();
		Files["LimitPacket.json"] = $$"""
			{"Des":"Limited packets: great value bundles, this month only.",{{times}},"Packets":[
			{"Id":1,"RMB":3,"ItemList":[{"Id":101,"Type":100,"Num":30},{"Id":402,"Type":400,"Num":1}]},
			{"Id":2,"RMB":20,"ItemList":[{"Id":101,"Type":100,"Num":200},{"Id":401,"Type":400,"Num":3},{"Id":404,"Type":400,"Num":3}]}]}
			""";
		Files["DailyMission.json"] = $$"""
			{"Des":"Vegetable adventure: win tokens in the event level and exchange them for rewards.",{{times}},"Exchanges":[
			{"Id":1,"Type":1,"Num":30,"ExchangeItemList":[{"Id":402,"Num":1}]},
			{"Id":2,"Type":1,"Num":60,"ExchangeItemList":[{"Id":401,"Num":1}]},
			{"Id":3,"Type":1,"Num":90,"ExchangeItemList":[{"Id":404,"Num":2}]},
			{"Id":4,"Type":1,"Num":150,"ExchangeItemList":[{"Id":101,"Num":30}]},
			{"Id":5,"Type":2,"Num":10,"ExchangeItemList":[{"Id":403,"Num":1}]},
			{"Id":6,"Type":2,"Num":20,"ExchangeItemList":[{"Id":402,"Num":1}]},
			{"Id":7,"Type":2,"Num":30,"ExchangeItemList":[{"Id":401,"Num":1}]},
			{"Id":8,"Type":2,"Num":50,"ExchangeItemList":[{"Id":101,"Num":10}]}]}
			""";
		Files["LoginAward.json"] = $$"""
			{"Des":"Log in every day of the event: each day opens another reward.",{{times}},"Awards":[
			{"AwardID":"1","Awards":[{"Id":101,"Type":100,"Num":10}]},
			{"AwardID":"2","Awards":[{"Id":402,"Type":400,"Num":1}]},
			{"AwardID":"3","Awards":[{"Id":101,"Type":100,"Num":20}]},
			{"AwardID":"4","Awards":[{"Id":401,"Type":400,"Num":1}]},
			{"AwardID":"5","Awards":[{"Id":403,"Type":400,"Num":2}]},
			{"AwardID":"6","Awards":[{"Id":404,"Type":400,"Num":2}]},
			{"AwardID":"7","Awards":[{"Id":101,"Type":100,"Num":50},{"Id":402,"Type":400,"Num":2}]}]}
			""";
		Files["LimitShop.json"] = $$"""
			{"Des":"Limited shop: props at a discount for gems.",{{times}},"Items":[
			{"Id":1,"Percent":75,"ItemList":[{"Id":402,"Type":400,"Num":3}]},
			{"Id":2,"Percent":80,"ItemList":[{"Id":401,"Type":400,"Num":2}]},
			{"Id":3,"Percent":100,"ItemList":[{"Id":403,"Type":400,"Num":5}]}]}
			""";
	}

	private static string Time(DateTime t)
	{
		return $$"""{"_year":{{t.Year}},"_month":{{t.Month}},"_day":{{t.Day}},"_hour":{{t.Hour}},"_minute":{{t.Minute}},"_second":{{t.Second}}}""";
	}
}
