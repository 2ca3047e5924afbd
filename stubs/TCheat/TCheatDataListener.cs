// Stand-in for the T.Cheat library's tamper listener (T.Cheat.Listener.TCheatDataListener).
using System;
using System.Collections.Generic;
using System.Threading;

namespace T.Cheat.Listener
{
	/// <summary>
	/// Told by TInt/TFloat when a value's check copy no longer matches; calls every listener added.
	/// </summary>
	public class TCheatDataListener
	{
		public static readonly TCheatDataListener Instance = new TCheatDataListener();

		private readonly List<Action> listeners = new List<Action>();
		private static int keys;

		public void AddListen(Action listener)
		{
			listeners.Add(listener);
		}

		internal void Cheated()
		{
			foreach (Action listener in listeners.ToArray()) listener();
		}

		/// <summary>A fresh non-zero mask for each stored value.</summary>
		internal static int NextKey()
		{
			return unchecked(Interlocked.Increment(ref keys) * (int)0x9E3779B1) | 1;
		}
	}
}
