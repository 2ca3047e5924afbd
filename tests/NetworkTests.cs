using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using T.Network;
using UnityEngine;
using Xunit;

// The game's network code against the in-process server stand-in: the activity list read through
// TNet and the managers, and ResponseHandler's error path when no server answers. Answers come on
// the net reader thread, so the tests wait until they are handled, then check what the handlers set.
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

	// Once every answer so far has been handled, what its handlers set must hold.
	static void WaitFor(Func<bool> done)
	{
		net.Http.AwaitAnswers();
		Assert.True(done(), "no answer from the server");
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
