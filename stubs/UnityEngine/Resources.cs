// Stands in for Unity's UnityEngine.Resources: Load asks the host's prefab builders
// (EngineHost.PrefabBuilders) and keeps what they built; an unknown name gives null.
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadPrefab(path); }
	}
}
