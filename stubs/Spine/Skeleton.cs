// Stand-in for the Spine runtime's skeleton classes (namespace Spine): SkeletonData, Skeleton, Bone
// and BoneData. With no art, a skeleton has no bones and its data holds the animations asked for.
using System.Collections.Generic;

namespace Spine
{
	public class SkeletonData
	{
		/// <summary>How long each animation runs, with no art to give its length.</summary>
		public const float AnimationLength = 1f;

		internal List<Animation> animations = new List<Animation>();

		public List<Animation> Animations { get { return animations; } }

		/// <summary>The animation of that name (made, with the fixed length, when first asked).</summary>
		internal Animation FindAnimation(string name)
		{
			Animation animation = animations.Find(a => a.name == name);
			if (animation == null)
			{
				animation = new Animation(name, AnimationLength);
				animations.Add(animation);
			}
			return animation;
		}
	}

	public class BoneData
	{
		internal float x, y, rotation, scaleX = 1, scaleY = 1;
	}

	public class Bone
	{
		internal BoneData data;
		internal float x, y, rotation, scaleX, scaleY;

		public Bone(BoneData data)
		{
			this.data = data;
			SetToSetupPose();
		}

		public void SetToSetupPose()
		{
			x = data.x;
			y = data.y;
			rotation = data.rotation;
			scaleX = data.scaleX;
			scaleY = data.scaleY;
		}
	}

	public class Skeleton
	{
		internal SkeletonData data;
		internal List<Bone> bones = new List<Bone>();

		public Skeleton(SkeletonData data)
		{
			this.data = data;
		}

		public SkeletonData Data { get { return data; } }
		public float R { get; set; } = 1;
		public float G { get; set; } = 1;
		public float B { get; set; } = 1;
		public float A { get; set; } = 1;

		public void SetToSetupPose()
		{
			foreach (Bone bone in bones) bone.SetToSetupPose();
		}
	}
}
