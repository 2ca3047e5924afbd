/*
 * Provides one shared gateway for platform services. A static constructor installs an
 * AndroidPlatformInterface as the instance that getInstance returns. The virtual methods here are
 * defaults that log their name and return fixed values. pay, inputRewardKey and share each build a
 * JSON message with action, className and methodName fields and pass it straight to
 * PlatformMessageHandle.handle, which parses it and calls the matching notify hook before the
 * method returns. getOrderID is not virtual, so every subclass uses this version.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/**
 * 平台接口
 */
public class PlatformInterface
{
	private static PlatformInterface instance;
	/// <summary>
	/// Runs once before the class is first used, so getInstance returns the
	/// AndroidPlatformInterface created here rather than a base instance.
	/// </summary>
	static PlatformInterface ()
	{
		instance = new AndroidPlatformInterface ();
	}
	public static PlatformInterface getInstance ()
	{
		return instance;	
	}

	public virtual String print (String str)
	{
		Debug.Log (getPlatform () + ":" + str);
		return str;
	}

	public virtual String getPlatform ()
	{
		return "PlatformInterface";
	}

	public virtual Boolean isPriceEnable (String price)
	{
		Debug.Log (getPlatform () + ":isPriceEnable");
		return true;
	}

	/// <summary>
	/// The arguments do not reach the message: it always reports success for the literal order
	/// text, so handle calls paynotify(true, "orderID") before pay returns.
	/// </summary>
	public virtual void pay (int id, String order, int promotion)
	{
		Debug.Log (getPlatform () + ":pay");
		JsonData json = new JsonData ();
		json["action"] = "pay";
		json["className"] = "PaymentListener";
		json["methodName"] = "payNotify";
		json["b"] = "true";
		json["order"] = "orderID";
		String str = json.ToJson ();
		PlatformMessageHandle.getInstance ().handle (str);
	}

	/// <summary>
	/// The default Guid text is 36 characters with four hyphens. Each pass of the loop removes one
	/// hyphen, leaving 32 hex digits.
	/// </summary>
	public String getOrderID ()
	{
		Debug.Log (getPlatform () + ":getOrderID");
		String str = System.Guid.NewGuid ().ToString ();
		while (str.Contains("-")) {
			str = str.Remove (str.IndexOf ("-"), 1);
		}
		return str;
	}

	public virtual Boolean isRewardEnable ()
	{
		Debug.Log (getPlatform () + ":isRewardEnable");
		return false;
	}

	/// <summary>
	/// The message makes handle call inputRewardNotify(true, "message") during this call.
	/// </summary>
	public virtual void inputRewardKey ()
	{
		Debug.Log (getPlatform () + ":inputRewardKey");
		JsonData json = new JsonData ();
		json["action"] = "inputRewardKey";
		json["className"] = "RewardListener";
		json["methodName"] = "inputRewardNotify";
		json["arg0"] = "true";
		json["arg1"] = "message";
		String str = json.ToJson ();
		PlatformMessageHandle.getInstance ().handle (str);
	}

	public virtual void collectUserData (String eventName, String[] params1)
	{
		Debug.Log (getPlatform () + ":collectUserData");
	}

	public virtual long  getServerTime ()
	{
		Debug.Log (getPlatform () + ":getServerTime");
		// Ticks are 100 ns units, so dividing the difference by 10000 gives milliseconds since
		// 1970-01-01 08:00 on the local clock. For example, 08:00:01 that day gives 10,000,000
		// ticks and returns 1000.
		return (decimal.ToInt64 (decimal.Divide (
			DateTime.Now.Ticks - new DateTime (1970, 1, 1, 8, 0, 0).Ticks, 10000)));
	}

	public virtual int isAndgameSound ()
	{
		return -1;
	}

	public virtual Boolean isMoreGame ()
	{
		Debug.Log (getPlatform () + ":isMoreGame");
		return false;
	}

	public virtual void clickMoreGame ()
	{
		Debug.Log (getPlatform () + ":clickMoreGame");
	}

	public virtual Boolean isChannelExit ()
	{
		Debug.Log (getPlatform () + ":isChannelExit");
		return false;
	}

	public virtual void channelExit ()
	{
		Debug.Log (getPlatform () + ":channelExit");
	}

	public virtual void advertise (int id)
	{
		Debug.Log (getPlatform () + ":advertise");
	}

	public virtual Boolean useWavRepaceOgg ()
	{
		Debug.Log (getPlatform () + ":useWavRepaceOgg");
		return false;
	}

	public virtual Boolean useExitButton ()
	{
		Debug.Log (getPlatform () + ":useExitButton");
		return true;
	}

	public virtual Boolean isRankEnable ()
	{
		Debug.Log (getPlatform () + ":isRankEnable");
		return false;	
	}

	public virtual void updateRank (int id, int score)
	{
		Debug.Log (getPlatform () + ":updateRank");
	}

	public virtual void showRank ()
	{
		Debug.Log (getPlatform () + ":showRank");
	}

	/// <summary>
	/// msg and imgURL are written as their own names rather than the argument values. handle then
	/// sees methodName confirm and calls DialogNotify(true, "msg", "imgURL").
	/// </summary>
	public virtual void share (String msg, String imgURL)
	{
		Debug.Log (getPlatform () + ":share");
		JsonData json = new JsonData ();
		json["action"] = "share";
		json["className"] = "DialogListener";
		json["methodName"] = "confirm";
		json["msg"] = "msg";
		json["imgURL"] = "imgURL";
		String str = json.ToJson ();
		PlatformMessageHandle.getInstance ().handle (str);
	}
	
	public virtual Boolean isShareEnable ()
	{
		Debug.Log (getPlatform () + ":isShareEnable");
		return true;
	}

	public virtual void login ()
	{
		Debug.Log (getPlatform () + ":login");
	}

	public virtual void exit ()
	{
		Debug.Log (getPlatform () + ":exit");
	}

	public virtual void activeTalkingDataAppcpa ()
	{
		Debug.Log (getPlatform () + ":activeTalkingDataAppcpa");
	}

	public virtual void kaiwangye (String url)
	{
		Debug.Log (getPlatform () + ":kaiwangye");	
	}

	public virtual Boolean isKaiwangyeEnable ()
	{
		Debug.Log (getPlatform () + ":isKaiwangyeEnable");
		return false;	
	}

	/// <summary>
	/// Returns a zero-length array rather than null, so callers can loop over the result without a
	/// null check.
	/// </summary>
	public virtual int[][] getPrizeList (String index)
	{
		Debug.Log (getPlatform () + ":getPrizeList");
		int[][] prizeList = new int[0][];
		return prizeList;
	}

	public virtual void kaipinglun ()
	{
		Debug.Log (getPlatform () + ":kaipinglun");	
	}

	public virtual void buy360 ()
	{
		Debug.Log (getPlatform () + ":buy360");	
	}

	public virtual void uploadChengjiu (int type, int index)
	{
		Debug.Log (getPlatform () + ":uploadChengjiu");	
	}

	public virtual int getFunctionCode (int id, String[] param)
	{
		Debug.Log (getPlatform () + ":getFunctionCode");	
		return 0;
	}

	public virtual void setNotification ()
	{
		Debug.Log (getPlatform () + "setNotification");	
	}
}
