/*
 * Starts the default clip on all four assigned objects at once. Each object needs an Animation
 * component.
 */
using UnityEngine;
public class HR_EggplantA_power1 : MonoBehaviour
{
	public GameObject animationObj01;

	public GameObject animationObj02;

	public GameObject animationObj03;

	public GameObject animationObj04;

	public void PlayAnimation()
	{
		animationObj01.GetComponent<Animation>().Play();
		animationObj02.GetComponent<Animation>().Play();
		animationObj03.GetComponent<Animation>().Play();
		animationObj04.GetComponent<Animation>().Play();
	}
}
