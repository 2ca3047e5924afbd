/*
 * Draws a wire sphere of radius in the editor: blue on the object named Bow, green otherwise.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour {

	public float radius;

	void OnDrawGizmos () {
		if (gameObject.name == "Bow")
			{ 
			Gizmos.color = Color.blue;
			}
		
		else
			{
			Gizmos.color = Color.green;
			}
			
		Gizmos.DrawWireSphere (transform.position, radius);
	}
}
