// Stands in for Unity's UnityEngine.Input (one finger and keys), fed by the host
// through EngineHost.TouchDown/TouchMove/TouchUp/PressKey, one change a frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27, Home = 278 }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		internal struct Change { public TouchPhase kind; public Vector2 pos; }
		internal static readonly Queue<Change> pending = new Queue<Change>();
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool touching;
		static Touch touch;

		/// <summary>
		/// The flag is kept but changes nothing here, since this stub reports at most one touch; in
		/// Unity, clearing it limits input to one touch.
		/// </summary>
		public static bool multiTouchEnabled { get; set; } = true;

		internal static void Clear()
		{
			pending.Clear(); pendingKeys.Clear(); keysDown.Clear();
			touching = false; touch = new Touch();
			multiTouchEnabled = true;
		}

		internal static void NextFrame()
		{
			keysDown = new HashSet<KeyCode>(pendingKeys);
			pendingKeys.Clear();
			if (touching && touch.phase == TouchPhase.Ended) touching = false;
			touch.deltaPosition = Vector2.zero;
			if (pending.Count == 0)
			{
				if (touching) touch.phase = TouchPhase.Stationary;
				return;
			}
			Change c = pending.Dequeue();
			if (c.kind == TouchPhase.Began && !touching)
			{
				touching = true;
				touch = new Touch { fingerId = 0, position = c.pos, phase = TouchPhase.Began };
			}
			else if (c.kind != TouchPhase.Ended && touching)
			{
				touch.deltaPosition = c.pos - touch.position;
				touch.position = c.pos;
				touch.phase = TouchPhase.Moved;
			}
			else if (c.kind == TouchPhase.Ended && touching) touch.phase = TouchPhase.Ended;
		}

		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch[] touches { get { return touching ? new[] { touch } : new Touch[0]; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
