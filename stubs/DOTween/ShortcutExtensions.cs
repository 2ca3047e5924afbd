// Stand-in for DOTween's Transform shortcuts (DG.Tweening.ShortcutExtensions): the DO… calls the
// code makes on transforms.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.position;
				return p => target.position = Vector3.Lerp(from, endValue, p);
			});
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				return p => target.localPosition = Vector3.Lerp(from, endValue, p);
			});
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, duration, () =>
			{
				float from = target.localPosition.x;
				return p =>
				{
					Vector3 v = target.localPosition;
					v.x = from + (endValue - from) * p;
					if (snapping) v.x = Mathf.Round(v.x);
					target.localPosition = v;
				};
			});
		}

		/// <summary>
		/// Moves through the waypoints (world positions) from where the target is, in straight
		/// lines at an even speed over the whole path.
		/// </summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
			PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3[] points = new Vector3[path.Length + 1];
				points[0] = target.position;
				Array.Copy(path, 0, points, 1, path.Length);
				float[] lengths = new float[points.Length];
				for (int i = 1; i < points.Length; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
				float total = lengths[points.Length - 1];
				return p =>
				{
					float d = total * p;
					int i = 1;
					while (i < points.Length - 1 && lengths[i] < d) i++;
					float segment = lengths[i] - lengths[i - 1];
					target.position = segment > 0
						? Vector3.Lerp(points[i - 1], points[i], (d - lengths[i - 1]) / segment)
						: points[i];
				};
			});
		}

		/// <summary>Shakes the local position by up to strength, vibrato times, dying away; ends where it began.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				return p => target.localPosition = from + strength * Shake(p, vibrato);
			}).SetEase(Ease.Linear);
		}

		/// <summary>
		/// Shakes the local scale by up to strength, vibrato times, dying away; ends where it began.
		/// The shake is the same each time: randomness is not applied, so runs repeat exactly.
		/// </summary>
		public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				return p => target.localScale = from + Vector3.one * (strength * Shake(p, vibrato));
			}).SetEase(Ease.Linear);
		}

		/// <summary>Kills the target's tweens without completing them; returns how many.</summary>
		public static int DOKill(this Transform target)
		{
			return DOTween.Kill(target);
		}

		private static float Shake(float p, int vibrato)
		{
			return Mathf.Sin(p * vibrato * Mathf.PI) * (1 - p);
		}
	}
}
