// Stand-in for 2D Toolkit's tk2dClippedSprite: a sprite drawn only inside ClipRect (0..1 of its
// area, from the lower left).
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
	[SerializeField] private Rect _clipRect = new Rect(0, 0, 1, 1);

	public Rect ClipRect
	{
		get { return _clipRect; }
		set { _clipRect = value; }
	}
}
