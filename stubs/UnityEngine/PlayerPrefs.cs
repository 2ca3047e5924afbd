// Stands in for Unity's UnityEngine.PlayerPrefs: ints, floats and strings by key, kept in
// PlayerPrefs.json in the data folder given to EngineHost.Reset (in memory only without one).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store = new Store();
		static string file;

		internal static void Load(string dataDir)
		{
			file = dataDir == null ? null : Path.Combine(dataDir, "PlayerPrefs.json");
			store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
		}

		public static void Save()
		{
			if (file == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}

		static void Remove(string key) { store.ints.Remove(key); store.floats.Remove(key); store.strings.Remove(key); }

		/// <summary>
		/// Every set writes the file at once, while Unity keeps changes in memory until Save or a
		/// normal quit.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); store.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Remove(key); store.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Remove(key); store.strings[key] = value; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return store.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		/// <summary>
		/// Also written at once, unlike Unity.
		/// </summary>
		public static void DeleteAll() { store = new Store(); Save(); }
	}
}
