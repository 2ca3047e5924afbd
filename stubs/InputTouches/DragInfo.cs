// Stand-in for Input.Touches' DragInfo: what a drag event carries.
using UnityEngine;

public class DragInfo
{
	/// <summary>Screen position of the finger (or mouse).</summary>
	public Vector2 pos;

	public DragInfo(Vector2 pos)
	{
		this.pos = pos;
	}
}
