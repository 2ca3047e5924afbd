// The scenes and the Resources prefabs of the Unity project, by the names the code loads them with.
// Each builder creates the objects with the project's components on them; Placeholders fills what
// a builder leaves unset.
using UnityEngine;

public static class Builders
{
	public static void Register()
	{
		EngineHost.SceneBuilders["debug"] = DebugScene.Build;
		MainMenuScene.Register();
		LoadingScene.Register();
		MainScene.Register();
	}
}
