/*
 * At start, replaces the assigned gas effect prefab with a new instance parented under this
 * object.
 */
using UnityEngine;
public class Gas : MonoBehaviour
{
	public tk2dSprite stone;

	public GameObject gasEffect;

	private void Start()
	{
		gasEffect = Object.Instantiate(gasEffect) as GameObject;
		gasEffect.transform.parent = base.transform;
	}
}
