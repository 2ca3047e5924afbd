// Stands in for Unity's immediate-mode GUI as OnGUI screens use it: each pass records its buttons
// and labels for the host, and a button the host tapped (EngineHost.TapGuiButton) returns true.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.guiButtons.Add(text);
			if (Engine.guiTap != text) return false;
			Engine.guiTap = null;
			return true;
		}
		public static void Label(Rect position, string text) { Engine.guiLabels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.guiLabels.Add(text); }
	}

	// Editor drawing: the stand-in has no scene view, so only the colour is kept.
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
