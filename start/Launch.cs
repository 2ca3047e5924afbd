// The launch: what the Unity player and the game's first scene do before the player can act.
using UnityEngine;

public static class Launch
{
	public static void Start(string dataDir, string scene)
	{
		EngineHost.Reset(dataDir);
		Builders.Register();
		EngineHost.ComponentPlaced = Placeholders.Fill;
		EngineHost.BlankComponent = Placeholders.Give;
		EngineHost.AfterFrame = net.Http.AwaitAnswers;
		// Nothing in the code calls it; the player's native side would, before any SDK reply.
		unityPlatformMessageHandle.InitSelf();
		// The object the native side answers through, by its name; kept across scene loads.
		Object.DontDestroyOnLoad(new GameObject("PlatformMessage").AddComponent<PlatformMessage>());
		// The game's server: the stand-in in this process, or the one the setting SECURITY_LOGIN_URL names.
		string loginUrl = System.Environment.GetEnvironmentVariable("SECURITY_LOGIN_URL");
		NetConfig.LOGIN_URL = string.IsNullOrEmpty(loginUrl) ? GameServer.Start(dataDir) : loginUrl;
		Application.LoadLevel(scene);
		EngineHost.Frame();   // the load happens at the end of this frame
		EngineHost.Frame();   // Start, then the first Update
	}
}
