// Stands in for the Android platform layer (the phone SDK behind PlatformInterface): billing, gift
// codes, share, ads, more games, channel exit and rank. Replies go as the SDK's JSON messages do:
// SendMessage("handleMessage", json) to the launch's kept object named PlatformMessage. Billing
// answers unpaid and gift codes are refused; only a test's own call may set payAnswersPaid or
// giftCodeRewards.
using System;
using LitJson;
using UnityEngine;

public class AndroidPlatformInterface : PlatformInterface
{
	/// <summary>Nothing in the program sets this: a test may, to have pay answer paid.</summary>
	public static bool payAnswersPaid;
	/// <summary>Nothing in the program sets this: a test may give an "id*type*num|…" string for a gift code to grant.</summary>
	public static string giftCodeRewards;

	public override String getPlatform ()
	{
		return "AndroidPlatformInterface";
	}

	public override void pay (int id, String order, int promotion)
	{
		Debug.Log (getPlatform () + ":pay " + id + " order " + order + (payAnswersPaid ? " (answered paid)" : " (answered unpaid)"));
		JsonData json = new JsonData ();
		json["action"] = "pay";
		json["className"] = "PaymentListener";
		json["methodName"] = "payNotify";
		json["b"] = payAnswersPaid ? "true" : "false";
		json["order"] = order;
		GameObject.Find ("PlatformMessage").SendMessage ("handleMessage", json.ToJson ());
	}

	public override Boolean isRewardEnable ()
	{
		Debug.Log (getPlatform () + ":isRewardEnable");
		return true;
	}

	public override void inputRewardKey ()
	{
		Debug.Log (getPlatform () + ":inputRewardKey" + (giftCodeRewards == null ? " (code refused)" : " (code grants " + giftCodeRewards + ")"));
		JsonData json = new JsonData ();
		json["action"] = "inputRewardKey";
		json["className"] = "RewardListener";
		json["methodName"] = "inputRewardNotify";
		json["arg0"] = giftCodeRewards == null ? "false" : "true";
		json["arg1"] = giftCodeRewards ?? "";
		GameObject.Find ("PlatformMessage").SendMessage ("handleMessage", json.ToJson ());
	}

	// The player confirms the share dialog.
	public override void share (String msg, String imgURL)
	{
		Debug.Log (getPlatform () + ":share " + msg);
		JsonData json = new JsonData ();
		json["action"] = "share";
		json["className"] = "DialogListener";
		json["methodName"] = "confirm";
		json["msg"] = msg;
		json["imgURL"] = imgURL;
		GameObject.Find ("PlatformMessage").SendMessage ("handleMessage", json.ToJson ());
	}

	/// <summary>CorSpecification's function codes (about, contact us, trial bag, logo): the channel
	/// offers each, through its partner LIHUAN (1).</summary>
	public override int getFunctionCode (int id, String[] param)
	{
		Debug.Log (getPlatform () + ":getFunctionCode " + id);
		return 1;
	}

	public override Boolean isMoreGame ()
	{
		Debug.Log (getPlatform () + ":isMoreGame");
		return true;
	}

	public override void clickMoreGame ()
	{
		Debug.Log (getPlatform () + ":clickMoreGame: more games not available");
	}

	public override void channelExit ()
	{
		Debug.Log (getPlatform () + ":channelExit: not available");
	}

	public override void advertise (int id)
	{
		Debug.Log (getPlatform () + ":advertise " + id + ": not available");
	}

	public override void showRank ()
	{
		Debug.Log (getPlatform () + ":showRank: not available");
	}
}
