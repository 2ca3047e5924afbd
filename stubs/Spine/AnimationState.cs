// Stand-in for the Spine runtime's AnimationState and TrackEntry (namespace Spine): the animations
// playing on each track, advanced by SkeletonAnimation each frame, with the Complete event.
using System.Collections.Generic;

namespace Spine
{
	public class TrackEntry
	{
		internal Animation animation;
		internal bool loop;
		internal float time;

		/// <summary>Seconds since the animation was set (past its end when it loops).</summary>
		public float Time { get { return time; } }
		/// <summary>The animation's length.</summary>
		public float EndTime { get { return animation.duration; } }
	}

	public class AnimationState
	{
		/// <summary>loopCount is how many times the animation has now run to its end.</summary>
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

		/// <summary>Raised each time a track's animation reaches its end (each loop when looping).</summary>
		public event CompleteDelegate Complete;

		private readonly SkeletonData data;
		private readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState(SkeletonData data)
		{
			this.data = data;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			while (tracks.Count <= trackIndex) tracks.Add(null);
			TrackEntry entry = new TrackEntry { animation = data.FindAnimation(animationName), loop = loop };
			tracks[trackIndex] = entry;
			return entry;
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex < tracks.Count) tracks[trackIndex] = null;
		}

		/// <summary>The track's entry, or null when nothing plays on it.</summary>
		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		/// <summary>Advances every track; an animation that ends (once, or each loop) raises Complete.
		/// One that does not loop then holds its last pose.</summary>
		public void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				float end = entry.animation.duration, last = entry.time;
				entry.time += delta;
				bool completed = entry.loop
					? end > 0 && (int)(entry.time / end) > (int)(last / end)
					: last < end && entry.time >= end;
				if (completed && Complete != null) Complete(this, i, end > 0 ? (int)(entry.time / end) : 1);
			}
		}
	}
}
