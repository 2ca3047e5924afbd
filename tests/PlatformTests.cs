using UnityEngine;
using Xunit;

// Platform and test screens (jobs 31-34).
[Collection("Engine")]
public class PlatformTests
{
	// Job 31: a platform JSON message handed to PlatformMessage.handleMessage reaches
	// unityPlatformMessageHandle and sets the result the menus poll.
	static PlatformMessage Receiver()
	{
		EngineHost.Reset(null);
		unityPlatformMessageHandle.InitSelf();
		return new GameObject("PlatformMessage").AddComponent<PlatformMessage>();
	}

	[Theory]
	[InlineData("true", unityPlatformMessageHandle.UnityPlatformPayResultType.PaySuccess)]
	[InlineData("false", unityPlatformMessageHandle.UnityPlatformPayResultType.PayFail)]
	public void PayMessageSetsThePayResultIapControlPolls(string b, unityPlatformMessageHandle.UnityPlatformPayResultType expected)
	{
		PlatformMessage receiver = Receiver();
		unityPlatformMessageHandle.payResultType = unityPlatformMessageHandle.UnityPlatformPayResultType.None;
		receiver.handleMessage("{\"action\":\"pay\",\"className\":\"PaymentListener\",\"methodName\":\"payNotify\",\"b\":\"" + b + "\",\"order\":\"o1\"}");
		Assert.Equal(expected, unityPlatformMessageHandle.payResultType);
	}

	[Fact]
	public void GiftCodeAndShareMessagesSetTheirResults()
	{
		PlatformMessage receiver = Receiver();
		receiver.handleMessage("{\"action\":\"inputRewardKey\",\"className\":\"RewardListener\",\"methodName\":\"inputRewardNotify\",\"arg0\":\"true\",\"arg1\":\"1*2*3\"}");
		Assert.Equal(unityPlatformMessageHandle.UnityPlatformInputRewardType.Success, unityPlatformMessageHandle.inputRewardResultType);
		Assert.Equal("1*2*3", unityPlatformMessageHandle.vipRewardsStr);
		receiver.handleMessage("{\"action\":\"inputRewardKey\",\"className\":\"RewardListener\",\"methodName\":\"inputRewardNotify\",\"arg0\":\"false\",\"arg1\":\"1*2*3\"}");
		Assert.Equal(unityPlatformMessageHandle.UnityPlatformInputRewardType.Fail, unityPlatformMessageHandle.inputRewardResultType);
		Assert.Equal("", unityPlatformMessageHandle.vipRewardsStr);
		receiver.handleMessage("{\"action\":\"share\",\"className\":\"DialogListener\",\"methodName\":\"cancel\",\"msg\":\"m\",\"imgURL\":\"\"}");
		Assert.Equal(unityPlatformMessageHandle.UnityPlatformShareAchievementResultType.Fail, unityPlatformMessageHandle.shareAchievementResultType);
	}

	// Job 32: the tamper test screen's "B tt1" raises the protected value, which TPlayerPrefs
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

	// Job 34: the debug info screen fills its lines, hides them and shows them again.
	[Fact]
	public void DebugInfoScreenShowsAndHidesItsLines()
	{
		using var session = new GameSession("debug");
		Assert.Contains("UIDebugInf/text01: text \"Fanqie level = 1\"", session.Run("tap DisplayDebugInf01", "screen"));
		string hidden = session.Run("tap HideText", "screen");
		Assert.DoesNotContain("UIDebugInf/text", hidden);
		Assert.Contains("UIDebugInf/text08: text \"Lajiao level = 1\"", session.Run("tap DspText", "screen"));
	}

	// Job 33: each button of the platform test screen reaches the platform.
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
