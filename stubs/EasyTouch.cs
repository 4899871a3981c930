// Stand-in for the EasyTouch gesture plug-in: simple taps, fed by the host's EasyTouch.tap.
using UnityEngine;

public class Gesture
{
	public Vector2 position;
	public Vector2 deltaPosition;

	public bool IsInRect(Rect rect, bool guiRect) { return rect.Contains(position); }
}

public static class EasyTouch
{
	public delegate void SimpleTapHandler(Gesture gesture);

	public static event SimpleTapHandler On_SimpleTap;

	// Host-facing: a tap at a screen point, seen by every On_SimpleTap subscriber.
	public static void tap(Vector2 point)
	{
		UICamera.lastEventPosition = point;
		SimpleTapHandler handlers = On_SimpleTap;
		if (handlers != null) handlers(new Gesture { position = point, deltaPosition = new Vector2(0f, 0f) });
	}
}
