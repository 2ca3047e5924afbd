using System;
using System.IO;
using System.Linq;
using T.Network;
using UnityEngine;
using Xunit;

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
		FreshProcess();
		if (seed != null) { EngineHost.Reset(DataDir); seed(); }
		Launch.Start(DataDir, scene);
		host = new CommandHost(log);
	}

	// Quits and starts the game again on the same data folder, as a new process would.
	public void Relaunch(string scene)
	{
		FreshProcess();
		Launch.Start(DataDir, scene);
	}

	// What a previous launch in this process left in the game's statics, which a new process would
	// not have.
	static void FreshProcess()
	{
		// Answers still due run game handlers on the reader thread (one reads TUuid.UUID to ask
		// again), so they are handled before the statics go.
		net.Http.AwaitAnswers();
		TUuid.UUID = null;
		TVersion.NetSuccess = TVersion.VersionSuccess = false;
		TMailManager._Mails = null;
		tutorialPfb.isShowingTutorial = tutorialPfb.IsShowingCanCloseTutorial = false;
		machinePfb.isShowingRandomYfMachine = mainMenu.isPlayerFlagMoving = false;
		DraggingControl.isAllowTapBtnInBigLvScene = true;
		DraggingControl.theDragStateType = DraggingControl.DragStateType.WaitToStartDrag;
		drawerMenu.IsDrawerShowing = drawerMenu.IsDrawerChangingState = false;
		vipInputRewardControl.isShowingVipInputRewardMenuSign = false;
		iapControl.isWaittingAddIapReward = buySpecialBagMenu.isShowingBuySpecialBagMenu = false;
		AndroidPlatformInterface.payAnswersPaid = false;
		AndroidPlatformInterface.giftCodeRewards = null;
	}

	// Runs the commands and returns what they printed (log lines included).
	public string Run(params string[] commands)
	{
		int start = log.GetStringBuilder().Length;
		foreach (string c in commands) host.Execute(c);
		return log.ToString().Substring(start);
	}

	// Runs game time, up to 15 s of it, until the condition holds.
	public static void Until(GameSession s, Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 75, "timed out");
			s.Run("wait 0.2");
		}
	}

	public static bool Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		return go != null && go.activeInHierarchy;
	}

	// A cell's screen point, as the screen listing gives it.
	public static string Drag(params (int row, int col)[] cells)
	{
		return "drag " + string.Join(" ", cells.Select(c => (57 + 85 * c.col) + " " + (722 - 85 * c.row)));
	}

	// Everything printed since the launch.
	public string Output { get { return log.ToString(); } }

	public void Dispose()
	{
		EngineHost.Reset(null);
		Console.SetOut(console);
		// Requests still due have the server stand-in write its file in the data folder.
		net.Http.AwaitAnswers();
		if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
	}
}
