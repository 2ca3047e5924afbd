// The "debug" scene: the first commit's test screens, one object each.
using UnityEngine;

public static class DebugScene
{
	public static void Build()
	{
		new GameObject("TCheatTestor").AddComponent<TCheatTestor>();
		new GameObject("PlatformInterfaceTest").AddComponent<PlatformInterfaceTest>();
	}
}
