using UnityEngine;

/// <summary>
/// The darkness over a night level: a mask texture with one lit hole at its centre, drawn at half
/// its size, so sliding the texture offset moves the hole over the board. Positions are in mask
/// units from the mask's top-left corner, y downward; the mask is 609 by 694 (see
/// NightManage.MoveFire). The texture is clamped, so with the hole slid out of view it is dark
/// all over.
/// </summary>
public class MoveUvMask : MonoBehaviour
{
	const float maskWidth = 609f;
	const float maskHeight = 694f;

	private Material mat;

	void Awake()
	{
		mat = GetComponent<Renderer>().material;
		ClearMask();
	}

	/// <summary>
	/// Centres the hole on pos. The shown half starts at the offset, so the hole at texture
	/// coordinate 0.5 appears at (0.5 - offset) / 0.5 of the mask: pos (0, 0) is offset (0.5, 0),
	/// the mask's centre (304.5, 347) is offset (0.25, 0.25).
	/// </summary>
	public void Move(Vector2 pos)
	{
		mat.mainTextureOffset = new Vector2(0.5f - 0.5f * pos.x / maskWidth, 0.5f * pos.y / maskHeight);
	}

	/// <summary>
	/// Pins the hole on a board cell.
	/// </summary>
	public void FixedMask(int row, int col)
	{
		Vector3 pos = GridsManage.Instance.GetMapPos(row, col);
		Move(new Vector2(pos.x - (transform.position.x - maskWidth * 0.5f), transform.position.y + maskHeight * 0.5f - pos.y));
	}

	/// <summary>
	/// Slides the hole out of view.
	/// </summary>
	public void ClearMask()
	{
		mat.mainTextureOffset = new Vector2(1f, 1f);
	}
}
