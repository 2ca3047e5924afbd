// Stand-in for Input.Touches' IT_Gesture: static touch, mouse and drag events, raised each frame
// from the engine's Input by a hidden component on an "[IT_Gesture]" object kept across scenes.
using UnityEngine;

public static class IT_Gesture
{
	public delegate void TouchHandler(Vector2 pos);
	public delegate void DraggingStartHandler(DragInfo dragInfo);
	public delegate void DraggingHandler(DragInfo dragInfo);
	public delegate void DraggingEndHandler(DragInfo dragInfo);

	private static TouchHandler touchDown, touch, touchUp, mouse1Down, mouse1, mouse1Up;
	private static DraggingStartHandler draggingStart;
	private static DraggingHandler dragging;
	private static DraggingEndHandler draggingEnd;

	// Each finger's down, hold and up (Input.touches).
	public static event TouchHandler onTouchDownE { add { Hook(); touchDown += value; } remove { touchDown -= value; } }
	public static event TouchHandler onTouchE { add { Hook(); touch += value; } remove { touch -= value; } }
	public static event TouchHandler onTouchUpE { add { Hook(); touchUp += value; } remove { touchUp -= value; } }
	// The left mouse button's down, hold and up, while no finger touches. The engine's mouse is its
	// finger, which comes as touches, so these are never raised.
	public static event TouchHandler onMouse1DownE { add { Hook(); mouse1Down += value; } remove { mouse1Down -= value; } }
	public static event TouchHandler onMouse1E { add { Hook(); mouse1 += value; } remove { mouse1 -= value; } }
	public static event TouchHandler onMouse1UpE { add { Hook(); mouse1Up += value; } remove { mouse1Up -= value; } }
	// A drag of the first finger: start (at the press point) once it moves, then each move, then
	// the release.
	public static event DraggingStartHandler onDraggingStartE { add { Hook(); draggingStart += value; } remove { draggingStart -= value; } }
	public static event DraggingHandler onDraggingE { add { Hook(); dragging += value; } remove { dragging -= value; } }
	public static event DraggingEndHandler onDraggingEndE { add { Hook(); draggingEnd += value; } remove { draggingEnd -= value; } }

	private static IT_GestureHook hook;
	private static bool pressed, isDragging;
	private static Vector2 downPos, lastPos;

	/// <summary>The touch of this finger id, or a blank touch (finger id 0) when none has it.</summary>
	public static Touch GetTouch(int fingerId)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);
			if (t.fingerId == fingerId) return t;
		}
		return new Touch();
	}

	private static void Hook()
	{
		// Made on first use, and again if the engine was reset (which destroys it); the listeners
		// and the finger of the old game go with it.
		if (hook != null) return;
		touchDown = touch = touchUp = mouse1Down = mouse1 = mouse1Up = null;
		draggingStart = null;
		dragging = null;
		draggingEnd = null;
		pressed = isDragging = false;
		GameObject go = new GameObject("[IT_Gesture]");
		Object.DontDestroyOnLoad(go);
		hook = go.AddComponent<IT_GestureHook>();
	}

	internal static void Detect()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);
			if (t.phase == TouchPhase.Began) Raise(touchDown, t.position);
			else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) Raise(touchUp, t.position);
			else Raise(touch, t.position);
		}
		if (Input.touchCount == 0) return;
		Touch first = Input.GetTouch(0);
		Drag(first.phase == TouchPhase.Began, first.phase == TouchPhase.Ended || first.phase == TouchPhase.Canceled, first.position);
	}

	private static void Drag(bool down, bool up, Vector2 pos)
	{
		if (down)
		{
			pressed = true;
			downPos = lastPos = pos;
		}
		else if (up)
		{
			if (isDragging && draggingEnd != null) draggingEnd(new DragInfo(pos));
			pressed = isDragging = false;
		}
		else if (pressed && pos != lastPos)
		{
			if (!isDragging)
			{
				isDragging = true;
				if (draggingStart != null) draggingStart(new DragInfo(downPos));
			}
			if (dragging != null) dragging(new DragInfo(pos));
			lastPos = pos;
		}
	}

	private static void Raise(TouchHandler handler, Vector2 pos)
	{
		if (handler != null) handler(pos);
	}
}

/// <summary>IT_Gesture's frame hook.</summary>
public class IT_GestureHook : MonoBehaviour
{
	void Update()
	{
		IT_Gesture.Detect();
	}
}
