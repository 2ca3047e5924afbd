// The scene "loading": shown between the map and a level; it goes on to GameDate.NextLevelName().
using UnityEngine;

static class LoadingScene
{
	public static void Register()
	{
		EngineHost.SceneBuilders["loading"] = Build;
	}

	static void Build()
	{
		GameObject camObj = new GameObject("tk2dCamera");
		camObj.tag = "MainCamera";
		camObj.AddComponent<Camera>().orthographicSize = Screen.height / 2f;
		camObj.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -10f);
		camObj.AddComponent<tk2dCamera>();
		new GameObject("loading").AddComponent<Loading>();
	}
}

// The loading screen's script: the music object carries on or changes (CrossSceneBGM's "loading"
// case), and the next scene loads.
public class Loading : MonoBehaviour
{
	void Start()
	{
		if (CrossSceneBGM.instance != null) CrossSceneBGM.instance.InitBGM();
		Application.LoadLevelAsync(GameDate.NextLevelName());
	}
}
