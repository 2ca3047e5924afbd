/*
 * Anchors every direct child of the play background to the tk2d screen camera; each child needs a
 * tk2dCameraAnchor.
 */
using UnityEngine;

public class PlayBG : MonoBehaviour {
    private static PlayBG inst;
    public static PlayBG Instance
    {
        get { return inst; }
    }
    private PlayBG()
    {
        inst = this;
    }

	void Start () 
	{
        foreach (Transform item in transform)
        {
            item.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
        }
	}
	
}
