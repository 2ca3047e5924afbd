// Stands in for Unity's physics queries: Physics.Raycast against the world-space bounds of box
// colliders, with layers and layer masks.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		// The box's eight corners in world space, enclosed.
		public override Bounds bounds
		{
			get
			{
				Vector3 h = size * 0.5f;
				var b = new Bounds(transform.TransformPoint(center - h), Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z)));
				return b;
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		// The project's layers (its tag manager): Unity's built-in ones, then the game's own.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "VB", "BlackBG", "HeroDock", "Night" };
		public static int NameToLayer(string name) { return System.Array.IndexOf(names, name); }
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
			return mask;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
		/// <summary>
		/// Each box is tested by the axis-aligned box around its rotated corners, and a ray
		/// starting inside a collider hits it at distance 0; Unity tests the oriented box and
		/// ignores colliders that contain the ray's origin.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = RaycastAll(ray, maxDistance, layerMask).FirstOrDefault();
			return hitInfo.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			return RaycastAll(new Ray(origin, direction), maxDistance, layerMask).Length > 0;
		}

		// Every enabled collider on an active object of the mask's layers, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.inScene || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.comps)
					if (c is Collider col && col.enabled && col.bounds.IntersectRay(ray, out float d) && d <= maxDistance)
						hits.Add(new RaycastHit { collider = col, distance = d, point = ray.GetPoint(d) });
			}
			// Hits come back nearest first here, while Unity's RaycastAll gives them in no set
			// order.
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}
