/// <summary>
/// One day's award of the login-award activity. AwardID is the day number as text; State is true
/// once the player has claimed it.
/// </summary>
public class LoginAward
{
	public class Award
	{
		public int Id;
		public int Type;
		public int Num;
	}

	public string AwardID;
	public Award[] Awards;
	public bool State;
}
