// Stands in for Unity's UnityEngine.Time, driven by EngineHost.Frame in simulated time.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static float delta;
		internal static int frames;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
	}
}
