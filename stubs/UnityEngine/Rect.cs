// Stands in for Unity's UnityEngine.Rect, Bounds and Ray.
using System;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public void Encapsulate(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
			hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
			center = (lo + hi) * 0.5f; extents = (hi - lo) * 0.5f;
		}
		// Slab test: the distance along the ray to the box, when it meets it.
		public bool IntersectRay(Ray ray, out float distance)
		{
			double tMin = double.NegativeInfinity, tMax = double.PositiveInfinity;
			Vector3 lo = min, hi = max;
			for (int i = 0; i < 3; i++)
			{
				double o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-9)
				{
					if (o < lo[i] || o > hi[i]) { distance = 0; return false; }
					continue;
				}
				double t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
				if (t1 > t2) { double t = t1; t1 = t2; t2 = t; }
				tMin = Math.Max(tMin, t1); tMax = Math.Min(tMax, t2);
			}
			if (tMax < tMin || tMax < 0) { distance = 0; return false; }
			distance = (float)Math.Max(tMin, 0);
			return true;
		}
	}

	public struct Ray
	{
		Vector3 dir;
		public Vector3 origin;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}
}
