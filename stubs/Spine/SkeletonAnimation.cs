// Stand-in for spine-unity's SkeletonAnimation: the component that holds a skeleton and its
// AnimationState and advances the state each frame of game time.
using Spine;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	/// <summary>The loop setting SpineAnimation.Play uses when it is given none.</summary>
	public bool loop;

	public Spine.AnimationState state;
	public Skeleton skeleton;
	private SkeletonData skeletonData;

	void Awake()
	{
		Reset();
	}

	/// <summary>Builds the skeleton afresh in setup pose. The state, with its tracks and
	/// listeners, is kept (made on first use). Data and state are not serialized, so a copy made by
	/// Instantiate gets its own.</summary>
	public void Reset()
	{
		if (skeletonData == null) skeletonData = new SkeletonData();
		if (state == null) state = new Spine.AnimationState(skeletonData);
		skeleton = new Skeleton(skeletonData);
	}

	void Update()
	{
		state.Update(Time.deltaTime);
	}
}
