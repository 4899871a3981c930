// Stand-in for NGUI: tweens (UITweener, TweenPosition, TweenScale, TweenAlpha), advanced by their Update each frame.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay, duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor, startTime;
	int direction = 1;
	bool begun;

	// The first update only starts the clock (and the delay); the value then moves linearly from "from" to "to".
	void Update()
	{
		float delta = Time.deltaTime;
		if (!begun)
		{
			delta = 0;
			begun = true;
			startTime = Time.time + delay;
		}
		if (Time.time < startTime) return;
		factor += direction * (duration > 0 ? delta / duration : 1);
		bool finished = direction > 0 ? factor >= 1 : factor <= 0;
		factor = Mathf.Clamp01(factor);
		Sample(factor);
		if (!finished) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void Sample(float f);

	public void AddOnFinished(EventDelegate.Callback del) => EventDelegate.Add(onFinished, del);

	public void PlayReverse() => Play(false);
	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	// Reuses the tween of that kind on the object (or adds one) and restarts it; with no duration it jumps to the end.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.Get<T>() ?? go.AddComponent<T>();
		comp.begun = false;
		comp.duration = duration;
		comp.factor = 0;
		comp.direction = 1;
		comp.onFinished.Clear();
		comp.enabled = true;
		return comp;
	}

	protected T Settle<T>() where T : UITweener
	{
		if (duration <= 0)
		{
			Sample(1);
			enabled = false;
		}
		return (T)this;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get => transform.localPosition; set => transform.localPosition = value; }
	protected override void Sample(float f) => value = Vector3.LerpUnclamped(from, to, f);

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = Begin<TweenPosition>(go, duration);
		t.from = t.value;
		t.to = pos;
		return t.Settle<TweenPosition>();
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get => transform.localScale; set => transform.localScale = value; }
	protected override void Sample(float f) => value = Vector3.LerpUnclamped(from, to, f);

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale t = Begin<TweenScale>(go, duration);
		t.from = t.value;
		t.to = scale;
		return t.Settle<TweenScale>();
	}
}

// Fades the widget of its object, or else its panel.
public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	public float value
	{
		get
		{
			UIWidget w = gameObject.Get<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = gameObject.Get<UIPanel>();
			return p != null ? p.alpha : 1;
		}
		set
		{
			UIWidget w = gameObject.Get<UIWidget>();
			UIPanel p = gameObject.Get<UIPanel>();
			if (w != null) w.alpha = value;
			else if (p != null) p.alpha = value;
		}
	}

	protected override void Sample(float f) => value = Mathf.Lerp(from, to, f);

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha t = Begin<TweenAlpha>(go, duration);
		t.from = t.value;
		t.to = alpha;
		return t.Settle<TweenAlpha>();
	}
}
