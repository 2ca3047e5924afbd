/// <summary>
/// The device id the server gave this player. ResponseHandler stores it when UUIDAck arrives.
/// </summary>
public class TUuid
{
	public static string UUID;

	/// <summary>
	/// True while there is no id yet, so one must be asked for.
	/// </summary>
	public static bool Check()
	{
		return string.IsNullOrEmpty(UUID);
	}

	public static void NetUUID()
	{
		TNet.RegsitUUID();
	}
}
