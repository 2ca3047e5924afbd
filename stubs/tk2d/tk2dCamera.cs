// Stand-in for 2D Toolkit's tk2dCamera: the scene's 2D camera, on an object with a Camera.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	private static tk2dCamera inst;

	/// <summary>The first tk2dCamera of the loaded scene (null once it is destroyed).</summary>
	public static tk2dCamera Instance
	{
		get { return inst; }
	}

	/// <summary>The camera that draws this tk2dCamera's view to the screen: its own.</summary>
	public Camera ScreenCamera
	{
		get { return GetComponent<Camera>(); }
	}

	void Awake()
	{
		if (inst == null) inst = this;
	}
}
