// Stand-in for the TouchKit gesture plug-in: pan recognizers, fed by the host's TouchKit.pan.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TKPanRecognizer
{
	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public event Action<TKPanRecognizer> gestureCompleteEvent;
	public Vector2 deltaTranslation;

	internal void Recognized() { if (gestureRecognizedEvent != null) gestureRecognizedEvent(this); }

	internal void Complete() { if (gestureCompleteEvent != null) gestureCompleteEvent(this); }
}

public static class TouchKit
{
	static readonly List<TKPanRecognizer> recognizers = new List<TKPanRecognizer>();

	public static void addGestureRecognizer(TKPanRecognizer recognizer) { recognizers.Add(recognizer); }

	public static void removeAllGestureRecognizers() { recognizers.Clear(); }

	// Host-facing: a drag from one screen point to another. The first recognized event comes at
	// `from` with no translation (that is where the scripts pick up what is under the finger), then
	// each of `steps` moves runs one engine frame and raises recognized at the next point, and the
	// drag completes at `to`. UICamera.lastEventPosition follows the finger throughout.
	public static void pan(Vector2 from, Vector2 to, int steps)
	{
		if (steps < 1) steps = 1;
		Vector2 last = from;
		UICamera.lastEventPosition = from;
		foreach (TKPanRecognizer r in recognizers.ToArray()) { r.deltaTranslation = new Vector2(0f, 0f); r.Recognized(); }
		for (int i = 1; i <= steps; i++)
		{
			Host.Frame(0.02f);
			float k = (float)i / steps;
			Vector2 point = new Vector2(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k);
			Vector2 delta = new Vector2(point.x - last.x, point.y - last.y);
			last = point;
			UICamera.lastEventPosition = point;
			foreach (TKPanRecognizer r in recognizers.ToArray()) { r.deltaTranslation = delta; r.Recognized(); }
		}
		UICamera.lastEventPosition = to;
		foreach (TKPanRecognizer r in recognizers.ToArray()) r.Complete();
	}
}
