// Stand-in for the Spine runtime's keyframed timelines (namespace Spine): the bases that the
// first commit's RotateTimeline and ScaleTimeline extend.
using System.Collections.Generic;

namespace Spine
{
	/// <summary>A timeline whose keys are joined by curves. With no art no curve data is loaded,
	/// so every curve is Spine's default, linear.</summary>
	public abstract class CurveTimeline
	{
		public CurveTimeline(int frameCount)
		{
		}

		/// <summary>Sets the bones (of skeleton) this timeline keys to their values at time.</summary>
		public abstract void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);

		/// <summary>The eased percent between keyframe frameIndex and the next.</summary>
		public float GetCurvePercent(int frameIndex, float percent)
		{
			return percent;
		}
	}

	/// <summary>frames holds [time, x, y] per keyframe; x and y are offsets from the bone's setup
	/// position.</summary>
	public class TranslateTimeline : CurveTimeline
	{
		internal int boneIndex;
		internal float[] frames;

		public TranslateTimeline(int frameCount)
			: base(frameCount)
		{
			frames = new float[frameCount * 3];
		}

		override public void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha)
		{
			if (time < frames[0]) return;
			Bone bone = skeleton.bones[boneIndex];
			float x, y;
			if (time >= frames[frames.Length - 3])
			{
				x = frames[frames.Length - 2];
				y = frames[frames.Length - 1];
			}
			else
			{
				int i = Animation.binarySearch(frames, time, 3);
				float percent = (time - frames[i - 3]) / (frames[i] - frames[i - 3]);
				percent = GetCurvePercent(i / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));
				x = frames[i - 2] + (frames[i + 1] - frames[i - 2]) * percent;
				y = frames[i - 1] + (frames[i + 2] - frames[i - 1]) * percent;
			}
			bone.x += (bone.data.x + x - bone.x) * alpha;
			bone.y += (bone.data.y + y - bone.y) * alpha;
		}
	}

	/// <summary>A user event keyed on an animation's timeline.</summary>
	public class Event
	{
	}
}
