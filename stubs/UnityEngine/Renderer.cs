// Stands in for Unity's UnityEngine.Renderer, MeshRenderer and Material: with no drawing, they keep
// what the code sets.
namespace UnityEngine
{
	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public abstract class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		// The renderer's own material, made on first use as Unity copies the shared one.
		public Material material { get { return mat ?? (mat = new Material { name = name + " (Instance)" }); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }
}
