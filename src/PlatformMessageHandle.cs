/*
 * Receives JSON text from PlatformInterface or from PlatformMessage.handleMessage, parses it, and
 * turns its action into a call on one of three virtual notify hooks. The base hooks are empty, so
 * only a subclass passed to setInstance receives the calls. If setInstance is never called,
 * getInstance lazily creates this base class.
 */
using System;
using UnityEngine;
using LitJson;

public class PlatformMessageHandle
{
	private static PlatformMessageHandle instance;

		public static String ls = string.Empty;
		
	public static void setInstance (PlatformMessageHandle handle)
	{
		instance = handle;
	}

	public static PlatformMessageHandle getInstance ()
	{
		if (instance == null) {
			instance = new PlatformMessageHandle ();
		}
		return instance;
	}

	/**
	 * json格式{"action":"*","className":"*","methodName":"*",...}
	 */
	public void handle (String msg)
	{
		Debug.Log ("PlatformMessageHandle:" + msg);
		// Stored before any checks, so ls holds the most recent raw text even when the message is
		// later dropped.
		ls = msg;
		// Parsing happens only when all three key names appear somewhere in the text. Other
		// messages are logged and ignored, as are unknown actions.
		if (msg.IndexOf ("action") != -1 && msg.IndexOf ("className") != -1 && msg.IndexOf ("methodName") != -1) {
			JsonData data = JsonMapper.ToObject (msg);
			String action = data ["action"].ToString ();
			Debug.Log ("action:" + action);
			String className = data ["className"].ToString ();
			Debug.Log ("className:" + className);
			String methodName = data ["methodName"].ToString ();
			Debug.Log ("methodName:" + methodName);
			if (action.Equals ("pay")) {
				// Any b value other than the exact text "true" reports failure.
				if (data ["b"].ToString ().Equals ("true")) {
					paynotify (true, data ["order"].ToString ());
				} else {
					paynotify (false, data ["order"].ToString ());
				}
			} else if (action.Equals ("inputRewardKey")) {
				if (data ["arg0"].ToString ().Equals ("true")) {
					inputRewardNotify (true, data ["arg1"].ToString ());
				} else {
					inputRewardNotify (false, data ["arg1"].ToString ());
				}
			} else if (action.Equals ("share")) {
				// Share messages with a methodName other than confirm or cancel call no hook.
				if (methodName.Equals ("confirm")) {
					DialogNotify (true, data ["msg"].ToString (), data ["imgURL"].ToString ());
				} else if (methodName.Equals ("cancel")) {
					DialogNotify (false, data ["msg"].ToString (), data ["imgURL"].ToString ());
				}//if
			}//if
		}//if

	}

	public virtual void paynotify (bool b, String order)
	{
		
	}

	public virtual void inputRewardNotify (bool arg0, String arg1)
	{
		
	}

	public virtual void DialogNotify (bool arg0, String arg1, String arg2)
	{
		
	}
}
