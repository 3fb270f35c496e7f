// Stand-in for LeanTween: moveLocalX and moveLocalY really move the object's localPosition over
// the time, with the ease, after the delay, on scaled time or (setUseEstimatedTime) unscaled time,
// and then call the completion.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutCubic, easeInCubic, easeInOutQuad }

public class LTDescr
{
	internal GameObject target;
	internal int axis;
	internal float to, from, duration, delay, passed;
	internal bool started, unscaled;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { unscaled = useEstimatedTime; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	internal float Eased(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case LeanTweenType.easeInCubic: return t * t * t;
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
			default: return t;
		}
	}
}

public static class LeanTween
{
	/// <summary>
	/// Tweens move only when PlayerLoop.Frame calls Tick, which comes after every script's Update,
	/// the due Invokes and the coroutines; the library instead drives them from the Update of a
	/// hidden object of its own.
	/// </summary>
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return Add(gameObject, 0, to, time); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return Add(gameObject, 1, to, time); }

	static LTDescr Add(GameObject gameObject, int axis, float to, float time)
	{
		LTDescr tween = new LTDescr { target = gameObject, axis = axis, to = to, duration = time };
		tweens.Add(tween);
		return tween;
	}

	internal static void Clear() { tweens.Clear(); }

	// Called by the frame driver each frame.
	internal static void Tick(float scaledDelta, float unscaledDelta)
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (tween.target == null)
			{
				tweens.Remove(tween);
				continue;
			}
			float delta = tween.unscaled ? unscaledDelta : scaledDelta;
			if (tween.delay > 0f)
			{
				tween.delay -= delta;
				continue;
			}
			Vector3 local = tween.target.transform.localPosition;
			if (!tween.started)
			{
				tween.started = true;
				tween.from = tween.axis == 0 ? local.x : local.y;
			}
			tween.passed += delta;
			float t = tween.duration <= 0f ? 1f : Math.Min(1f, tween.passed / tween.duration);
			float value = tween.from + (tween.to - tween.from) * tween.Eased(t);
			if (tween.axis == 0) local.x = value; else local.y = value;
			tween.target.transform.localPosition = local;
			if (t >= 1f)
			{
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}
}
