using UnityEngine;
using System;
using LitJson;

public class PlatformMessage : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Takes one string so the native side can send its JSON reply here. It is passed on unchanged
	/// to the current handler.
	/// </summary>
	public void handleMessage (String msg)
	{
		PlatformMessageHandle.getInstance ().handle (msg);
	}
}
