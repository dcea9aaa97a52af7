// Stand-in for FingerGestures: a small working replacement written from its callers, not the
// plug-in's own code. The host hands it touches at screen points; each passes GlobalTouchFilter
// first, and only an allowed one raises its drag, pinch or tap event.
using UnityEngine;

public static class FingerGestures
{
	public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);
	public delegate void TapEventHandler(Vector2 fingerPos);

	public static GlobalTouchFilterDelegate GlobalTouchFilter;

	public static event DragMoveEventHandler OnDragMove;
	public static event PinchMoveEventHandler OnPinchMove;
	public static event TapEventHandler OnTap;

	static bool Allowed(int fingerIndex, Vector2 position)
	{
		return GlobalTouchFilter == null || GlobalTouchFilter(fingerIndex, position);
	}

	/// <summary>A finger put down at start and moved by delta.</summary>
	public static void Drag(Vector2 start, Vector2 delta)
	{
		if (Allowed(0, start) && OnDragMove != null)
			OnDragMove(new Vector2(start.x + delta.x, start.y + delta.y), delta);
	}

	/// <summary>Two fingers about center; delta is how far they spread apart (closer if negative).</summary>
	public static void Pinch(Vector2 center, float delta)
	{
		Vector2 one = new Vector2(center.x - 50f, center.y), two = new Vector2(center.x + 50f, center.y);
		if (Allowed(0, one) && Allowed(1, two) && OnPinchMove != null)
			OnPinchMove(one, two, delta);
	}

	public static void Tap(Vector2 position)
	{
		if (Allowed(0, position) && OnTap != null)
			OnTap(position);
	}

	internal static void Reset()
	{
		GlobalTouchFilter = null;
		OnDragMove = null;
		OnPinchMove = null;
		OnTap = null;
	}
}
