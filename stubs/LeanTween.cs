// Stand-in for the LeanTween plug-in: tweens of position, local position, rotation, scale and
// alpha, advanced each frame by the engine stand-in. They end exactly on the target; a tween of a
// destroyed object is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens here are entries in one static list: each shortcut records a start value, a target, a
/// duration and a setter, and Step adds the elapsed time, eases the fraction and applies it,
/// finishing exactly on the target.
/// </summary>
public enum LeanTweenType
{
	/// <summary>
	/// Only seven ease types exist here, where LeanTween's own enum has many more, such as
	/// easeInCubic.
	/// </summary>
	linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInBack, easeOutBack, easeOutBounce
}

public class LTDescr
{
	internal GameObject target;
	internal Vector3 from, to;
	internal Action<Vector3> apply;
	internal float duration, passed;
	internal LeanTweenType ease;

	public LTDescr setEase(LeanTweenType type)
	{
		ease = type;
		return this;
	}

	/// <summary>Moves the tween on; true when it has reached its target.</summary>
	internal bool Step(float deltaTime)
	{
		passed += deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(1, passed / duration);
		apply(t >= 1 ? to : from + (to - from) * Ease(ease, t));
		return t >= 1;
	}

	static float Ease(LeanTweenType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeOutQuad: return t * (2 - t);
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
			case LeanTweenType.easeOutBack: return 1 + (s + 1) * (t - 1) * (t - 1) * (t - 1) + s * (t - 1) * (t - 1);
			case LeanTweenType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			default: return t;
		}
	}
}

public static class LeanTween
{
	internal static List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
	{
		var tween = new LTDescr { target = target, from = from, to = to, duration = time, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr move(GameObject target, Vector3 to, float time) => Add(target, target.transform.position, to, time, v => target.transform.position = v);
	public static LTDescr moveLocal(GameObject target, Vector3 to, float time) => Add(target, target.transform.localPosition, to, time, v => target.transform.localPosition = v);
	public static LTDescr rotate(GameObject target, Vector3 to, float time) => Add(target, target.transform.eulerAngles, to, time, v => target.transform.eulerAngles = v);
	public static LTDescr scale(GameObject target, Vector3 to, float time) => Add(target, target.transform.localScale, to, time, v => target.transform.localScale = v);

	/// <summary>Fades the alpha of the object's renderer material.</summary>
	public static LTDescr alpha(GameObject target, float to, float time)
	{
		var material = target.GetComponent<Renderer>().material;
		return Add(target, new Vector3(material.color.a, 0), new Vector3(to, 0), time, v => material.color.a = v.x);
	}

	public static void cancel(GameObject target) => tweens.RemoveAll(t => ReferenceEquals(t.target, target));
}
