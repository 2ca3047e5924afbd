// Stands in for Unity's UnityEngine.Camera: orthographic cameras and their screen/world
// conversions over the whole screen.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				return Engine.behaviours.OfType<Camera>().FirstOrDefault(c => c.live && c.go.tag == "MainCamera");
			}
		}
		// The camera rendering right now; the stand-in draws nothing, so there never is one.
		public static Camera current { get { return null; } }

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * orthographicSize * aspect, (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
	}
}
