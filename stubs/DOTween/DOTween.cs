// Stand-in for DOTween's static class (DG.Tweening.DOTween) and its frame hook: the running tweens,
// advanced each frame by a hidden component on a "[DOTween]" object kept across scenes.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		private static readonly List<Tweener> tweens = new List<Tweener>();
		private static DOTweenComponent hook;

		internal static void Add(Tweener tween)
		{
			// The hook is made on first use, and again if the engine was reset (which destroys it);
			// the tweens of the old game go with it.
			if (hook == null)
			{
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				hook = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(tween);
		}

		/// <summary>Kills every tween, without completion callbacks.</summary>
		public static void Clear(bool destroy = false)
		{
			foreach (Tweener t in tweens) t.killed = true;
			tweens.Clear();
		}

		/// <summary>True while a tween of this target is alive.</summary>
		public static bool IsTweening(object target)
		{
			foreach (Tweener t in tweens)
				if (!t.killed && (object)t.target == target) return true;
			return false;
		}

		/// <summary>
		/// Kills the target's tweens; with complete, each is first sent to its end and its
		/// completion callback runs. Returns how many.
		/// </summary>
		public static int Kill(object target, bool complete = false)
		{
			int n = 0;
			foreach (Tweener t in tweens.ToArray())
			{
				if (!t.killed && (object)t.target == target)
				{
					t.killed = true;
					n++;
					if (complete) t.Complete();
				}
			}
			tweens.RemoveAll(t => t.killed);
			return n;
		}

		internal static void Update(float deltaTime)
		{
			foreach (Tweener t in tweens.ToArray())
			{
				if (t.killed) continue;
				// A tween whose target was destroyed dies quietly.
				if (t.target == null)
				{
					t.killed = true;
					continue;
				}
				if (t.Advance(deltaTime))
				{
					t.killed = true;
					if (t.onComplete != null) t.onComplete();
				}
			}
			tweens.RemoveAll(t => t.killed);
		}
	}
}

namespace DG.Tweening.Core
{
	/// <summary>DOTween's frame hook.</summary>
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DG.Tweening.DOTween.Update(Time.deltaTime);
		}
	}
}
