/*
 * Extension methods that rebuild a whole Vector3 and assign it back, because position and
 * localPosition return struct copies whose components cannot be set one at a time.
 */
using UnityEngine;

/// <summary>
/// Sets or reads one or two coordinates of a transform's world or local position, keeping the others.
/// </summary>
public static class TransformExtension
{
	public static void SetPositionXY(this Transform t, float x, float y)
	{
		t.position = new Vector3(x, y, t.position.z);
	}

	public static void SetPositionZ(this Transform t, float z)
	{
		// The position is read once into p, so both kept components come from the same read.
		Vector3 p = t.position;
		t.position = new Vector3(p.x, p.y, z);
	}

	public static float GetPositionZ(this Transform t)
	{
		return t.position.z;
	}

	/// <summary>
	/// These local variants set the position relative to the parent's transform, not the world one.
	/// </summary>
	public static void SetLocalPositionXY(this Transform t, float x, float y)
	{
		t.localPosition = new Vector3(x, y, t.localPosition.z);
	}

	public static void SetLocalPositionY(this Transform t, float y)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(p.x, y, p.z);
	}

	public static void SetLocalPositionZ(this Transform t, float z)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(p.x, p.y, z);
	}

	public static float GetLocalPositionY(this Transform t)
	{
		return t.localPosition.y;
	}
}
