using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using T.Network;
using UnityEngine;
using Xunit;

// Jobs 1, 15 and 16 against the in-process server stand-in, through TNet and the managers. Answers
// come on the net reader thread, so the tests wait in real time for the flags the handlers set.
[Collection("Engine")]
public class NetworkTests : IDisposable
{
	readonly string dataDir = Path.Combine(Path.GetTempPath(), "NetworkTests-" + Guid.NewGuid().ToString("N"));

	public NetworkTests()
	{
		EngineHost.Reset(dataDir);
		NetConfig.LOGIN_URL = GameServer.Start();
		NetConfig.ver = "0.01";
		TUuid.UUID = null;
	}

	public void Dispose()
	{
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}

	static void WaitFor(Func<bool> done)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!done())
		{
			Assert.True(DateTime.UtcNow < end, "no answer from the server");
			Thread.Sleep(5);
		}
	}

	// The version check as mainMenu starts it; true once TLoacleFileMananger reports it over.
	static void CheckVersion()
	{
		bool over = false;
		TLoacleFileMananger.ResponseHandle onOver = () => over = true;
		TLoacleFileMananger.Response += onOver;
		TVersion.NetSuccess = false;
		TVersion.NetVersion();
		WaitFor(() => over);
		TLoacleFileMananger.Response -= onOver;
	}

	static void Register()
	{
		TUuid.NetUUID();
		WaitFor(() => !TUuid.Check());
	}

	// The activity manager as mainMenu creates it, once its InitFinishResponse has come.
	static TActivityManager CreateActivityManager()
	{
		bool initFinished = false;
		TActivityManager.InitFinishHandle onInit = () => initFinished = true;
		TActivityManager.InitFinishResponse += onInit;
		var manager = new GameObject("TActivityManagerPfb").AddComponent<TActivityManager>();
		EngineHost.Frame();
		TActivityManager.InitFinishResponse -= onInit;
		Assert.True(initFinished);
		return manager;
	}

	[Fact]
	public void VersionCheckDownloadsTheDataFilesAndTheUuidIsRegistered()
	{
		CheckVersion();
		Assert.True(TVersion.NetSuccess);
		Assert.True(TVersion.VersionSuccess);
		Assert.Contains("\"Awards\"", TLoacleFileMananger.GetFile("LoginAward.json"));

		NetConfig.ver = "0.00";
		CheckVersion();
		Assert.True(TVersion.NetSuccess);
		Assert.False(TVersion.VersionSuccess);

		Assert.True(TUuid.Check());
		Register();
		Assert.False(TUuid.Check());
	}

	[Fact]
	public void MailIsListedReadAndClaimedOnce()
	{
		Register();
		int lists = 0, looks = 0, gets = 0;
		MailGetMsgAck lastGet = null;
		TMailManager.MailResponseHandle onList = () => lists++, onLook = () => looks++, onGet = () => gets++;
		ResponseHandler.NetRespHandle onAck = msg => { if (msg is MailGetMsgAck) lastGet = (MailGetMsgAck)msg; };
		TMailManager.ShowMailsResponse += onList;
		TMailManager.LookMailResponse += onLook;
		TMailManager.GetMailItemResponse += onGet;
		ResponseHandler.NetRespEvent += onAck;
		try
		{
			TMailManager.NetShowMails();
			WaitFor(() => lists == 1);
			long giftId = -1;
			foreach (long id in TMailManager._Mails.Keys)
			{
				if (TMailManager._Mails[id]._isHaveItem) giftId = id;
			}
			TMail gift = TMailManager.GetMailById(giftId);
			Assert.Equal(0, gift._isRead);
			Assert.Equal(0, gift._isGet);

			TMailManager.NetLookMail(giftId);
			WaitFor(() => looks == 1);
			Assert.Equal(1, gift._isRead);

			TMailManager.NetGetMail(giftId);
			WaitFor(() => gets == 1);
			Assert.Equal(1, gift._isGet);
			Assert.Equal(gift._items.Count, lastGet.getArraySize());

			TMailManager.NetGetMail(giftId);
			WaitFor(() => gets == 2);
			Assert.Equal(0, lastGet.getArraySize());

			// A read mail with its attachment claimed is no longer listed.
			TMailManager.NetShowMails();
			WaitFor(() => lists == 2);
			Assert.False(TMailManager._Mails.ContainsKey(giftId));
		}
		finally
		{
			TMailManager.ShowMailsResponse -= onList;
			TMailManager.LookMailResponse -= onLook;
			TMailManager.GetMailItemResponse -= onGet;
			ResponseHandler.NetRespEvent -= onAck;
		}
	}

	[Fact]
	public void LoginDayAwardIsClaimedOnceThenRefused()
	{
		CheckVersion();
		Register();
		LoginAwardActivity activity = CreateActivityManager().GetLoginAwardActivity();
		bool loggedIn = false;
		int state = 0;
		string awardId = null;
		TLoginAward.LoginResponseHandle onLogin = () => loggedIn = true;
		TLoginAward.AwardResponseHandle onAward = (s, id) => { awardId = id; state = s; };
		TLoginAward.LoginResponse += onLogin;
		TLoginAward.Response += onAward;
		try
		{
			TLoginAward.NetLoginUser();
			WaitFor(() => loggedIn);
			Assert.Equal(1, activity.LoginData);
			Assert.False(activity.GetAward(1).State);

			TLoginAward.NetAward("1");
			WaitFor(() => state != 0);
			Assert.Equal(1, state);
			Assert.Equal("1", awardId);
			Assert.True(activity.GetAward(1).State);

			state = 0;
			TLoginAward.NetAward("1");
			WaitFor(() => state != 0);
			Assert.Equal(-3, state);

			// Day 2 needs a second login day.
			state = 0;
			TLoginAward.NetAward("2");
			WaitFor(() => state != 0);
			Assert.Equal(-2, state);
			Assert.False(activity.GetAward(2).State);
		}
		finally
		{
			TLoginAward.LoginResponse -= onLogin;
			TLoginAward.Response -= onAward;
		}
	}

	[Fact]
	public void ActivityListComesFromTheServerAndANewRoundIsReportedOnce()
	{
		CheckVersion();
		Register();
		TActivityManager manager = CreateActivityManager();
		DateTime now = DateTime.Now;
		foreach (TActivityBean activity in new TActivityBean[] { manager.GetLoginAwardActivity(), manager.GetDailyMissionActivity(),
			manager.GetLimitPacketActivity(), manager.GetLimitShopMarketActivity() })
		{
			TActivityBean.TTime s = activity.STime, e = activity.ETime;
			Assert.InRange(now, new DateTime(s._year, s._month, s._day, s._hour, s._minute, s._second),
				new DateTime(e._year, e._month, e._day, e._hour, e._minute, e._second));
		}
		Assert.Equal("7", manager.GetLoginAwardActivity().GetAward(7).AwardID);
		Assert.Null(manager.GetLoginAwardActivity().GetAward(8));
		Assert.Equal(new[] { 3, 20 }, new[] { manager.GetLimitPacketActivity().GetPacketItem(1).RMB, manager.GetLimitPacketActivity().GetPacketItem(2).RMB });
		Assert.Equal(2, manager.GetDailyMissionActivity().GetExchange(8).Type);
		Assert.Equal(75, manager.GetLimitShopMarketActivity().GetShopItem(1).Percent);

		int aid = 0, astate = -1;
		TUpdateActivity.UpdateActivityHandle onUpdate = (a, s2) => { aid = a; astate = s2; };
		TUpdateActivity.UpdateActivityResponse += onUpdate;
		try
		{
			TUpdateActivity.NetIsNeedUpdateActivity(2);
			WaitFor(() => astate != -1);
			Assert.Equal((2, 1), (aid, astate));

			astate = -1;
			TUpdateActivity.NetIsNeedUpdateActivity(2);
			WaitFor(() => astate != -1);
			Assert.Equal((2, 0), (aid, astate));
		}
		finally
		{
			TUpdateActivity.UpdateActivityResponse -= onUpdate;
		}
	}

	[Fact]
	public void AServerThatDoesNotAnswerGivesTheErrorPath()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		NetConfig.LOGIN_URL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		TUuid.UUID = "someone";
		int errors = 0;
		bool noNetResponse = false;
		ResponseHandler.NetRespHandle onResp = msg => { if (msg == null) errors++; };
		TLoginAward.NoNetResponseHandle onNoNet = () => noNetResponse = true;
		ResponseHandler.NetRespEvent += onResp;
		TLoginAward.GetRewardErrorWithNoNetResponse += onNoNet;
		try
		{
			TLoginAward.NetAward("1");
			WaitFor(() => noNetResponse);
			Assert.Equal(1, errors);
		}
		finally
		{
			ResponseHandler.NetRespEvent -= onResp;
			TLoginAward.GetRewardErrorWithNoNetResponse -= onNoNet;
		}
	}
}
