// Stand-in for 2D Toolkit's tk2dCameraAnchor: keeps its object at a point of a camera's view
// (AnchorPoint) shifted by AnchorOffsetPixels, while enabled.
using UnityEngine;

public class tk2dCameraAnchor : MonoBehaviour
{
	[SerializeField] private Camera _anchorCamera;
	[SerializeField] private tk2dBaseSprite.Anchor _anchorPoint = tk2dBaseSprite.Anchor.UpperLeft;
	[SerializeField] private Vector2 _anchorOffsetPixels;

	public Camera AnchorCamera
	{
		get { return _anchorCamera; }
		set { _anchorCamera = value; }
	}

	public tk2dBaseSprite.Anchor AnchorPoint
	{
		get { return _anchorPoint; }
		set { _anchorPoint = value; }
	}

	public Vector2 AnchorOffsetPixels
	{
		get { return _anchorOffsetPixels; }
		set { _anchorOffsetPixels = value; }
	}

	void Start()
	{
		UpdateTransform();
	}

	void Update()
	{
		UpdateTransform();
	}

	private void UpdateTransform()
	{
		Camera cam = _anchorCamera;
		if (cam == null) return;
		int point = (int)_anchorPoint;
		// The enum runs lower/middle/upper rows of left/center/right columns.
		float x = Screen.width * (point % 3) * 0.5f + _anchorOffsetPixels.x;
		float y = Screen.height * (point / 3) * 0.5f + _anchorOffsetPixels.y;
		Vector3 pos = cam.ScreenToWorldPoint(new Vector3(x, y, 0));
		pos.z = transform.position.z;
		if (transform.position != pos) transform.position = pos;
	}
}
