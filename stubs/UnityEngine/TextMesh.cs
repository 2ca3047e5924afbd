// Stands in for Unity's UnityEngine.TextMesh: the text a player reads, and its colour.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}
