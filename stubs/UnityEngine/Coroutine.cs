// Stands in for Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds and
// AsyncOperation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public float progress { get { return done ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		object waitOn;        // what the last yield returned
		double resumeAt;      // for WaitForSeconds
		int yieldFrame;       // a coroutine never resumes in the frame it yielded

		internal bool Ready
		{
			get
			{
				if (done || Time.frames == yieldFrame) return false;
				if (waitOn is WaitForSeconds) return Time.now >= resumeAt - 1e-6;
				if (waitOn is Coroutine c) return c.done;
				if (waitOn is AsyncOperation op) return op.done;
				return true;
			}
		}

		// Runs until the next yield that waits, or to the end.
		internal void Step()
		{
			while (!done)
			{
				if (owner.destroyed) { done = true; return; }
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (System.Exception e) { Engine.LogException(e); done = true; return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				if (y is Coroutine c && c.done) continue;
				if (y is AsyncOperation op && op.done) continue;
				waitOn = y;
				yieldFrame = Time.frames;
				if (y is WaitForSeconds w) resumeAt = Time.now + w.seconds;
				return;
			}
		}
	}
}
