using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shakes the camera it sits on, for the big hero skills.
/// </summary>
public class CameraShake : MonoBehaviour
{
	private static CameraShake inst;

	public static CameraShake Instance
	{
		get { return inst; }
	}

	private CameraShake()
	{
		inst = this;
	}

	private Vector3 restPos;

	private void Start()
	{
		restPos = transform.localPosition;
	}

	/// <summary>
	/// Half a second of shaking; a shake already running is stopped first and the camera goes back
	/// to its place at the end.
	/// </summary>
	public void Shake()
	{
		transform.DOKill();
		transform.localPosition = restPos;
		transform.DOShakePosition(0.5f, new Vector3(10f, 10f, 0f), 30).OnComplete(ShakeEnd);
	}

	private void ShakeEnd()
	{
		transform.localPosition = restPos;
	}
}
