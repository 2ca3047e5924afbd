// Stand-in for the T.Cheat library's TPlayerPrefs: PlayerPrefs that take and give protected values.
using UnityEngine;

namespace T.Cheat.Type
{
	public static class TPlayerPrefs
	{
		public static void SetInt(string key, TInt value) { PlayerPrefs.SetInt(key, value); }
		public static TInt GetInt(string key) { return PlayerPrefs.GetInt(key); }
		public static void SetFloat(string key, TFloat value) { PlayerPrefs.SetFloat(key, value); }
		public static TFloat GetFloat(string key) { return PlayerPrefs.GetFloat(key); }
	}
}
