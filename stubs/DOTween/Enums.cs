// Stand-in for DOTween (DG.Tweening): the ease, path type and path mode choices the code passes.
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		InCirc,
		InOutQuint,
	}

	public enum PathType
	{
		Linear,
	}

	/// <summary>How a path tween turns its target to face the way; with Ignore it does not.</summary>
	public enum PathMode
	{
		Ignore,
		Full3D,
	}

	public delegate void TweenCallback();

	internal static class EaseCurve
	{
		/// <summary>Maps the linear progress t (0..1) through the ease.</summary>
		public static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return -t * (t - 2);
				case Ease.InCirc: return 1 - Mathf.Sqrt(1 - t * t);
				case Ease.InOutQuint:
					if (t < 0.5f) return 16 * t * t * t * t * t;
					float u = -2 * t + 2;
					return 1 - u * u * u * u * u / 2;
				default: return t;
			}
		}
	}
}
