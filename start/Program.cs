// The start: does what the Unity player does for this game (see ../shared/DESIGN.md, "The start").
// Usage: Security [--data DIR] [--scene mainMenu|debug] [--script FILE]
using System;
using System.IO;

public static class Program
{
	const string Usage = "usage: Security [--data DIR] [--scene mainMenu|debug] [--script FILE]";

	public static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".security");
		string scene = "mainMenu", script = null;
		for (int i = 0; i < args.Length; i++)
		{
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i])
			{
				case "--data": data = value; i++; break;
				case "--scene": scene = value; i++; break;
				case "--script": script = value; i++; break;
				default: Console.Error.WriteLine(Usage); return 2;
			}
			if (value == null) { Console.Error.WriteLine("missing value after " + args[i - 1]); return 2; }
		}
		if (scene != "mainMenu" && scene != "debug") { Console.Error.WriteLine(Usage); return 2; }
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		Launch.Start(data, scene);
		new CommandHost(Console.Out).Run(input, script != null || Console.IsInputRedirected);
		return 0;
	}
}
