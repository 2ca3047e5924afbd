// The "debug" scene: the first commit's test screens, one object each.
using UnityEngine;

public static class DebugScene
{
	public static void Build()
	{
		new GameObject("TCheatTestor").AddComponent<TCheatTestor>();
		new GameObject("PlatformInterfaceTest").AddComponent<PlatformInterfaceTest>();
		// Its nine text lines come as placeholders; a button for each message it answers.
		var debugInf = new GameObject("UIDebugInf");
		debugInf.AddComponent<UIDebugInf>();
		foreach (string message in new[] { "DspText", "HideText", "DisplayDebugInf01", "DisplayDebugInf02", "DisplayDebugInf03", "DisplayDebugInf04", "ButtonPress01", "ButtonPress02", "ButtonPress03", "ButtonPress04" })
		{
			var button = new GameObject(message).AddComponent<tk2dButton>();
			button.transform.parent = debugInf.transform;
			button.targetObject = debugInf;
			button.messageName = message;
		}
	}
}
