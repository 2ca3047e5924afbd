// Stand-in for DOTween's Tweener (DG.Tweening): one running tween and its settings.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Moves one value of its target from where it is when the tween starts (its first update, as
	/// in DOTween) to the end value over duration seconds of game time.
	/// </summary>
	public class Tweener
	{
		/// <summary>Called once when the tween has played all its loops, or is killed with complete.</summary>
		public TweenCallback onComplete;

		internal Transform target;
		internal float duration;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;
		internal bool killed;
		private readonly Func<Action<float>> startUp;
		private Action<float> apply;
		private float elapsed;
		private int loopsDone;

		internal Tweener(Transform target, float duration, Func<Action<float>> startUp)
		{
			this.target = target;
			this.duration = duration;
			this.startUp = startUp;
			DOTween.Add(this);
		}

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		/// <summary>Plays the tween this many times, each from its start (-1: for ever).</summary>
		public Tweener SetLoops(int loops)
		{
			this.loops = loops;
			return this;
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		/// <summary>Sends the target to the end value and runs the completion callback.</summary>
		internal void Complete()
		{
			if (apply == null) apply = startUp();
			apply(1);
			if (onComplete != null) onComplete();
		}

		/// <summary>Advances by deltaTime; returns true when the tween has finished.</summary>
		internal bool Advance(float deltaTime)
		{
			if (apply == null) apply = startUp();
			if (duration <= 0)
			{
				apply(1);
				return true;
			}
			elapsed += deltaTime;
			while (elapsed >= duration)
			{
				if (loops >= 0 && loopsDone + 1 >= loops)
				{
					apply(1);
					return true;
				}
				loopsDone++;
				elapsed -= duration;
			}
			apply(EaseCurve.Evaluate(ease, elapsed / duration));
			return false;
		}
	}
}
