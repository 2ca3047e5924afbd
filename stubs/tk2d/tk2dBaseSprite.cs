// Stand-in for 2D Toolkit's tk2dBaseSprite: the sprite base class (sprite id, name, colour, scale).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// With no art, the sprite collection is built from the names asked for: GetSpriteIdByName gives
/// each distinct name its own id, kept for the run, so spriteId and CurrentSprite.name can go back
/// and forth. Id 0 is the blank sprite a new component shows.
/// </summary>
public class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor
	{
		LowerLeft, LowerCenter, LowerRight,
		MiddleLeft, MiddleCenter, MiddleRight,
		UpperLeft, UpperCenter, UpperRight,
	}

	private static readonly List<tk2dSpriteDefinition> definitions = new List<tk2dSpriteDefinition> { new tk2dSpriteDefinition("") };
	private static readonly Dictionary<string, int> ids = new Dictionary<string, int> { { "", 0 } };

	[SerializeField] private int _spriteId;
	[SerializeField] private Color _color = Color.white;
	[SerializeField] private Vector3 _scale = Vector3.one;

	public int spriteId
	{
		get { return _spriteId; }
		set { _spriteId = Mathf.Clamp(value, 0, definitions.Count - 1); }
	}

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return definitions[_spriteId]; }
	}

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public Vector3 scale
	{
		get { return _scale; }
		set { _scale = value; }
	}

	public int GetSpriteIdByName(string name)
	{
		int id;
		if (!ids.TryGetValue(name, out id))
		{
			id = definitions.Count;
			definitions.Add(new tk2dSpriteDefinition(name));
			ids.Add(name, id);
		}
		return id;
	}
}
