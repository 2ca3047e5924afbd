using UnityEngine;
using Xunit;

// Platform and test screens.
[Collection("Engine")]
public class PlatformTests
{
	// A platform JSON message, sent to the launch's PlatformMessage object as the native side
	// sends it, reaches unityPlatformMessageHandle and sets the result the menus poll.
	static void Send(string json)
	{
		GameObject.Find("PlatformMessage").SendMessage("handleMessage", json);
	}

	[Theory]
	[InlineData("true", unityPlatformMessageHandle.UnityPlatformPayResultType.PaySuccess)]
	[InlineData("false", unityPlatformMessageHandle.UnityPlatformPayResultType.PayFail)]
	public void PayMessageSetsThePayResultIapControlPolls(string b, unityPlatformMessageHandle.UnityPlatformPayResultType expected)
	{
		using var session = new GameSession("debug");
		unityPlatformMessageHandle.payResultType = unityPlatformMessageHandle.UnityPlatformPayResultType.None;
		Send("{\"action\":\"pay\",\"className\":\"PaymentListener\",\"methodName\":\"payNotify\",\"b\":\"" + b + "\",\"order\":\"o1\"}");
		Assert.Equal(expected, unityPlatformMessageHandle.payResultType);
	}

	[Fact]
	public void GiftCodeAndShareMessagesSetTheirResults()
	{
		using var session = new GameSession("debug");
		Send("{\"action\":\"inputRewardKey\",\"className\":\"RewardListener\",\"methodName\":\"inputRewardNotify\",\"arg0\":\"true\",\"arg1\":\"1*2*3\"}");
		Assert.Equal(unityPlatformMessageHandle.UnityPlatformInputRewardType.Success, unityPlatformMessageHandle.inputRewardResultType);
		Assert.Equal("1*2*3", unityPlatformMessageHandle.vipRewardsStr);
		Send("{\"action\":\"inputRewardKey\",\"className\":\"RewardListener\",\"methodName\":\"inputRewardNotify\",\"arg0\":\"false\",\"arg1\":\"1*2*3\"}");
		Assert.Equal(unityPlatformMessageHandle.UnityPlatformInputRewardType.Fail, unityPlatformMessageHandle.inputRewardResultType);
		Assert.Equal("", unityPlatformMessageHandle.vipRewardsStr);
		Send("{\"action\":\"share\",\"className\":\"DialogListener\",\"methodName\":\"cancel\",\"msg\":\"m\",\"imgURL\":\"\"}");
		Assert.Equal(unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.Fail, unityPlatformMessageHandle.shareAchievementResultType);
	}

	// The tamper test screen's "B tt1" raises the protected value, which TPlayerPrefs
	// writes and reads back.
	[Fact]
	public void TamperScreenBumpsTheProtectedValueThroughTPlayerPrefs()
	{
		using var session = new GameSession("debug");
		string printed = session.Run("tap B tt1", "tap B tt1", "screen");
		Assert.Contains("tt1 : 2", printed);
		Assert.Contains("labels: 0 | 0 | 2 | 0", printed);
		Assert.Equal(2, (int)T.Cheat.Type.TPlayerPrefs.GetInt("TT1"));
	}

	// In level 1 the debug overlay's page 1 shows the heroes' levels, page 2 the level,
	// refreshed as play goes on; its lines hide and show again.
	[Fact]
	public void DebugInfoOverlayShowsTheRunningLevel()
	{
		using var session = PlayJobsTests.Level(1);
		Assert.Contains("UIDebugInf/text01: text \"Fanqie level = 1\"", session.Run("tap DisplayDebugInf01", "screen"));
		string page2 = session.Run("tap DisplayDebugInf02", "screen");
		Assert.Contains("UIDebugInf/text01: text \"level = 1\"", page2);
		Assert.Contains("UIDebugInf/text04: text \"now score = 0\"", page2);
		string played = session.Run("drag 227 127 312 127 397 127", "wait 3", "screen");
		Assert.True(ScoreManage.Instance.NowScore > 0);
		Assert.Contains("UIDebugInf/text04: text \"now score = " + ScoreManage.Instance.NowScore + "\"", played);
		Assert.DoesNotContain("UIDebugInf/text", session.Run("tap HideText", "screen"));
		Assert.Contains("UIDebugInf/text04: text \"now score = ", session.Run("tap DspText", "screen"));
	}

	// Each button of the platform test screen reaches the platform.
	[Fact]
	public void PlatformScreenButtonsReachThePlatform()
	{
		using var session = new GameSession("debug");
		string printed = session.Run("tap print", "tap isPriceEnable", "tap pay( int id, string order,  int promotion)", "tap isRewardEnable()");
		Assert.Contains("AndroidPlatformInterface:测试一下", printed);
		Assert.Contains("AndroidPlatformInterface:isPriceEnable", printed);
		Assert.Contains("AndroidPlatformInterface:pay 1 order order", printed);
		Assert.Contains("AndroidPlatformInterface:isRewardEnable", printed);
	}
}
