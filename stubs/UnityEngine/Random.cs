// Stands in for Unity's UnityEngine.Random. Seeded on EngineHost.Reset, so runs repeat exactly.
namespace UnityEngine
{
	public static class Random
	{
		internal static System.Random rng = new System.Random(0);
		// Max is exclusive for ints, as in Unity; min is returned when max <= min.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		// Max is inclusive for floats.
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}
}
