/*
 * Wraps the SkeletonAnimation on the same GameObject to play named animations on track 0, attach
 * one-shot completion callbacks, read the track's progress and tint the whole skeleton. Awake
 * caches the component, and several entry points fetch it on demand in case they run before Awake.
 * Completion callbacks go through OnNextComplete, which keeps at most one pending handler, so a
 * new request replaces the old one.
 */
using UnityEngine;
using System;
using Spine;

public class SpineAnimation : MonoBehaviour
{
	private SkeletonAnimation _animation;
	private Spine.AnimationState.CompleteDelegate _completeHandler;
	void Awake ()
	{
		_animation = GetComponent <SkeletonAnimation>();
	}
	
	public void Play (string anim, bool loop, bool isReset = true)
	{
		if (isReset) {
			Reset ();
		}
		
		_animation.state.SetAnimation (0, anim, loop);
	}
	
	public void Play (string anim, bool isReset = true)
	{
		if (_animation == null) {
			_animation = GetComponent <SkeletonAnimation> ();
		}
		Play (anim, _animation.loop, isReset);
	}
	
	public void PlayCallBack (string anim,string callBackAnim,bool callBackAnimLoop, bool isReset, bool CallBackisReset)
	{
		if (_animation == null) {
			_animation = GetComponent <SkeletonAnimation> ();
		}
		
		// The handler is subscribed before the animation starts. The animation is set non-looping,
		// so its end raises Complete and hands track 0 to the follow-up animation.
		OnNextComplete (CallBackisReset, delegate {
			_animation.state.SetAnimation (0, callBackAnim, callBackAnimLoop);
		});

		
		if (isReset) {
			_animation.Reset ();
		}
		_animation.state.SetAnimation (0, anim, false);
	}
	
	public void PlayCallBackAction (string anim,Action callbackAction, bool callBackAnimLoop, bool isReset, bool CallBackisReset)
	{
		if (_animation == null) {
			_animation = GetComponent <SkeletonAnimation> ();
		}
		
		OnNextComplete (CallBackisReset, callbackAction);

		
		if (isReset) {
			_animation.Reset ();
		}
		_animation.state.SetAnimation (0, anim, false);
	}
	
	/// <summary>
	/// Runs callback once, at the next completion, after resetting the skeleton when
	/// CallBackisReset is set. Each call replaces the pending handler, and the handler removes
	/// itself once it has run.
	/// </summary>
	void OnNextComplete (bool CallBackisReset, Action callback)
	{
		if (_completeHandler != null) {
			_animation.state.Complete -= _completeHandler;
		}
		// Declared first so the delegate can refer to itself when it unsubscribes.
		Spine.AnimationState.CompleteDelegate handler = null;
		handler = delegate(Spine.AnimationState state, int trackIndex, int loop) {
			// Unsubscribing and clearing the field before running callback lets the callback
			// register a fresh handler that is not then cleared.
			_animation.state.Complete -= handler;
			if (_completeHandler == handler) {
				_completeHandler = null;
			}
			if(CallBackisReset){
				_animation.Reset();
			}
			callback();
		};
		_completeHandler = handler;
		_animation.state.Complete += handler;
	}
	
	public void setLoop (bool loop)
	{
		_animation.loop = loop;
	}
	
	public void Pause ()
	{
	}
	
	public void Stop ()
	{
		_animation.state.ClearTrack (0);
	}
	
	public int GetClipCount ()
	{
		return  _animation.skeleton.Data.Animations.Count;
	}
	
	public void Reset ()
	{
		// Builds the skeleton if the component has none yet, so the setup pose can be applied.
		if (_animation.skeleton == null) {
			_animation.Reset ();
		}
		_animation.skeleton.SetToSetupPose ();
	}
	
	public float GetPercentage ()
	{
		TrackEntry te = _animation.state.GetCurrent (0);
		if (te == null) {
			return 1;
		}
		// Returns seconds into the current loop, not a fraction. Time 3.5 with EndTime 1.5 gives
		// 0.5, and an empty track 0 gives 1.
		return te.Time % te.EndTime;
	}
	
	//返回播放次数
	public int GetLoopTimes (int index)
	{
		TrackEntry te = _animation.state.GetCurrent (0); 
		if (te == null) {
			return -1;
		}
		// Returns completed passes, truncated: the same 3.5 and 1.5 give 2.
		return (int)(te.Time / te.EndTime);
	}
	
	public float GetCurrentClipLength ()
	{
		return _animation.state.GetCurrent (0).EndTime;
	}
	
	public Spine.AnimationState GetState(){
		return _animation.state;
	}
	
	public void ChangeColor (float r, float g, float b, float a)
	{
		_animation.skeleton.R = r;
		_animation.skeleton.G = g;
		_animation.skeleton.B = b;
		_animation.skeleton.A = a;
	}
	
	public void ResetColor ()
	{
		// Setting every channel to 1 removes any tint set by ChangeColor.
		_animation.skeleton.R = 1f ;
		_animation.skeleton.G = 1f ;
		_animation.skeleton.B = 1f ;
		_animation.skeleton.A = 1f ;
	}
	
}
