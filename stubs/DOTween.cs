// Stand-in for the DOTween plug-in (DG.Tweening): the one shortcut the scripts call, run on the
// LeanTween stand-in's tween runner.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		InQuad
	}

	public class Tweener
	{
		internal LTDescr tween;

		public Tweener SetEase(Ease ease)
		{
			tween.setEase(Enum.Parse<LeanTweenType>("ease" + ease));
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, float endValue, float duration) => new Tweener { tween = LeanTween.scale(target.gameObject, new Vector3(endValue, endValue, endValue), duration) };
	}
}
