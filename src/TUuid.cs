using UnityEngine;

/// <summary>
/// The device id the server gave this player. ResponseHandler stores it when UUIDAck arrives, on the
/// reader thread; Check(), on the main thread, keeps it in the saved game and takes it from there.
/// </summary>
public class TUuid
{
	public static string UUID;

	/// <summary>
	/// True while there is no id yet, so one must be asked for.
	/// </summary>
	public static bool Check()
	{
		if (string.IsNullOrEmpty(UUID))
		{
			UUID = PlayerPrefs.GetString("uuid_dx");
		}
		else if (PlayerPrefs.GetString("uuid_dx") != UUID)
		{
			PlayerPrefs.SetString("uuid_dx", UUID);
		}
		return string.IsNullOrEmpty(UUID);
	}

	public static void NetUUID()
	{
		TNet.RegsitUUID();
	}
}
