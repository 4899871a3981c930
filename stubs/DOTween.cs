// Stand-in for DOTween (DG.Tweening): DOLocalMove tweens moved linearly by the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		static readonly List<Tweener> running = new List<Tweener>();
		static bool hooked;

		readonly Transform target;
		readonly Vector3 to;
		readonly float duration;
		Vector3 from;
		float elapsed;
		bool started;
		TweenCallback onPlay, onComplete;

		internal Tweener(Transform target, Vector3 to, float duration)
		{
			this.target = target;
			this.to = to;
			this.duration = duration;
			if (!hooked) { Host.Tick += TickAll; hooked = true; }
			running.Add(this);
		}

		public Tweener OnPlay(TweenCallback action) { onPlay = action; return this; }

		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		static void TickAll()
		{
			foreach (Tweener t in running.ToArray())
				if (!t.Step()) running.Remove(t);
		}

		// One frame: false once the tween is done or its object is gone.
		bool Step()
		{
			if (target == null || target.gameObject == null) return false;
			if (!started)
			{
				started = true;
				from = target.localPosition;
				if (onPlay != null) onPlay();
				if (target == null) return false;
			}
			elapsed += Time.deltaTime;
			float k = elapsed + 1e-5f >= duration ? 1f : elapsed / duration;
			target.localPosition = from + (to - from) * k;
			if (k < 1f) return true;
			if (onComplete != null) onComplete();
			return false;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration)
		{
			return new Tweener(transform, endValue, duration);
		}
	}
}
