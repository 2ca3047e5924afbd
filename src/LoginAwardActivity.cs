/// <summary>
/// The login-award activity: one award per login day. LoginData is the number of days the server
/// has counted the player logging in.
/// </summary>
public class LoginAwardActivity : TActivityBean
{
	public int LoginData;
	public LoginAward[] Awards = new LoginAward[0];

	/// <summary>
	/// The award for a day, 1-based; null past the last day.
	/// </summary>
	public LoginAward GetAward(int day)
	{
		return day >= 1 && day <= Awards.Length ? Awards[day - 1] : null;
	}
}
