/// <summary>
/// What every activity has: its description and its open and end times. The activities are read
/// from the server's JSON files, whose fields carry these names.
/// </summary>
public class TActivityBean
{
	public class TTime
	{
		public int _year;
		public int _month;
		public int _day;
		public int _hour;
		public int _minute;
		public int _second;
	}

	public string Des = "";
	public TTime STime = new TTime();
	public TTime ETime = new TTime();
}
