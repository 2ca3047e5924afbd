// The start: does what the Unity player does for this game (see ../shared/DESIGN.md, "The start").
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
