/*
 * Drives the hero Animator through three bool flags. Each Play method sets one flag to true, and
 * BeginIdle clears all three.
 */
using UnityEngine;
public class HeroAnimatorControl : MonoBehaviour
{
	public Animator _a;

	private void Awake()
	{
		_a = GetComponent<Animator>();
	}

	private void BeginIdle()
	{
		_a.SetBool("blnSkill1", false);
		_a.SetBool("blnSkill2", false);
		_a.SetBool("blnHH", false);
	}

	public void PlaySkill1()
	{
		_a.SetBool("blnSkill1", true);
	}

	public void PlaySkill2()
	{
		_a.SetBool("blnSkill2", true);
	}

	public void PlayHH()
	{
		_a.SetBool("blnHH", true);
	}
}
