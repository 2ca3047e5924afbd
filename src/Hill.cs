/*
 * Plays the hill animation for a sprite it sets to Gasing, stops SpriteManage touch, then after
 * 0.6 s plays the gas effect and a teaching step.
 */
using UnityEngine;

public class Hill : MonoBehaviour {
	
	public tk2dSpriteAnimator hillAnimation;
	private GameObject objVT;
	
	private void Awake()
	{
		hillAnimation = GetComponent<tk2dSpriteAnimator>();				
	}
	
	public void CreateGas(GameObject obj)
	{
		SpriteManage.Instance.EndTouch();
		obj.GetComponent<VTSprite>().CurrentState = VTSprite.VTState.Gasing;
		hillAnimation.Play();
		Invoke("FireGas",0.6f);
		objVT = obj;
	}
	
	private void FireGas()
	{
		EffectManage.Instance.PlayGasEffect(transform.position,objVT,1f);
		TeachManage.Instance.DisplayTeach86();
	}
}
