// Stand-in for 2D Toolkit's tk2dButton. A press sends messageName to targetObject by SendMessage,
// as the plug-in does. The scene builders set targetObject and messageName, and the start's
// `tap NAME` presses through Tap.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	/// <summary>The camera the button is seen and picked through.</summary>
	public Camera viewCamera;
	public GameObject targetObject;
	public string messageName = "";

	/// <summary>Presses the button: the target gets the message.</summary>
	public void DoDownEvent()
	{
		if (targetObject != null) targetObject.SendMessage(messageName);
	}

	/// <summary>A player's tap: does nothing and answers false while the button or its object is
	/// disabled or inactive, otherwise presses it.</summary>
	public bool Tap()
	{
		if (!enabled || !gameObject.activeInHierarchy) return false;
		DoDownEvent();
		return true;
	}
}
