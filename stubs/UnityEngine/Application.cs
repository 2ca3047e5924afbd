// Stands in for Unity's UnityEngine.Application: scene loads through the host's scene builders
// (EngineHost.SceneBuilders), done at the end of the frame; Quit; the platform.
namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11 }

	public static class Application
	{
		internal static string levelName = "";
		internal static int levelIndex;

		public static string loadedLevelName { get { return levelName; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (!EngineHost.SceneBuilders.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			var op = new AsyncOperation();
			Engine.levelQueue.Add(new System.Collections.Generic.KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		public static void Quit()
		{
			Engine.quit = true;
			PlayerPrefs.Save();
		}
	}
}
