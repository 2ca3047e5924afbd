using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The line drawn under the finger while tiles are linked. Points are tile positions in the
/// board's local space; one segment, a copy of linePb, joins each point to the next.
/// </summary>
public class LineManage : MonoBehaviour
{
	public GameObject linePb;

	// The segments are drawn just in front of the tiles.
	private const float lineZ = -2f;

	private List<Vector3> points = new List<Vector3>();

	private List<GameObject> lines = new List<GameObject>();

	public void StartDrawLine(Vector3 pos)
	{
		ClearnLine();
		points.Add(pos);
	}

	public void AddLinePoint(Vector3 pos)
	{
		if (points.Count > 0)
		{
			Vector3 from = points[points.Count - 1];
			GameObject line = GetLine(lines.Count);
			// A segment sits halfway between its points, turned along them and stretched to their
			// distance in cells.
			line.transform.localPosition = new Vector3((from.x + pos.x) * 0.5f, (from.y + pos.y) * 0.5f, lineZ);
			line.transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(pos.y - from.y, pos.x - from.x) * Mathf.Rad2Deg);
			line.transform.localScale = new Vector3(Vector2.Distance(from, pos) / GridsManage.Instance.GridWide, 1f, 1f);
			line.SetActive(true);
			lines.Add(line);
		}
		points.Add(pos);
	}

	/// <summary>
	/// Takes back the last step of the line; pos is the tile the finger went back to, which is now
	/// the end of the line.
	/// </summary>
	public void RemoveLinePoint(Vector3 pos)
	{
		if (points.Count > 1)
		{
			points.RemoveAt(points.Count - 1);
			GameObject line = lines[lines.Count - 1];
			lines.RemoveAt(lines.Count - 1);
			line.SetActive(false);
			pool.Add(line);
		}
	}

	public void ClearnLine()
	{
		for (int i = 0; i < lines.Count; i++)
		{
			lines[i].SetActive(false);
			pool.Add(lines[i]);
		}
		lines.Clear();
		points.Clear();
	}

	// Hidden segments are kept and reused.
	private List<GameObject> pool = new List<GameObject>();

	private GameObject GetLine(int index)
	{
		if (pool.Count > 0)
		{
			GameObject line = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
			return line;
		}
		GameObject obj = Object.Instantiate(linePb) as GameObject;
		obj.transform.parent = transform;
		obj.name = "line_" + index;
		return obj;
	}
}
