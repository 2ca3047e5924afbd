using System;
using System.IO;
using UnityEngine;

// Shared by the tests: a fresh engine in a temp data folder, launched as the start does, driven by
// the start's typed commands. Use it inside [Collection("Engine")] classes.
public sealed class GameSession : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly CommandHost host;

	public string DataDir { get; } = Path.Combine(Path.GetTempPath(), "security-test-" + Guid.NewGuid().ToString("N"));

	// seed: writes a saved game (PlayerPrefs) into the fresh data folder before the launch.
	public GameSession(string scene, Action seed = null)
	{
		Console.SetOut(log);
		if (seed != null) { EngineHost.Reset(DataDir); seed(); }
		Launch.Start(DataDir, scene);
		host = new CommandHost(log);
	}

	// Runs the commands and returns what they printed (log lines included).
	public string Run(params string[] commands)
	{
		int start = log.GetStringBuilder().Length;
		foreach (string c in commands) host.Execute(c);
		return log.ToString().Substring(start);
	}

	// Everything printed since the launch.
	public string Output { get { return log.ToString(); } }

	public void Dispose()
	{
		EngineHost.Reset(null);
		Console.SetOut(console);
		if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
	}
}
