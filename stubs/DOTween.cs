// Stand-in for DOTween (DG.Tweening), which can't be had here: the tweens that the scripts start,
// moving their value evenly over the duration on Engine's frame loop.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Ends, without its callback, when its target is destroyed.
	/// </summary>
	public class Tweener
	{
		private readonly Component target;

		private readonly float duration;

		private readonly Action<float> apply;

		private float elapsed;

		private TweenCallback onComplete;

		public Tweener(Component target, float duration, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			Engine.tweens.Add(step);
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		private bool step()
		{
			if (target == null)
			{
				return true;
			}
			elapsed += Engine.deltaTime;
			float t = Math.Min(1f, elapsed / duration);
			apply(t);
			if (t < 1f)
			{
				return false;
			}
			Engine.Guard(() =>
			{
				onComplete?.Invoke();
				return true;
			});
			return true;
		}
	}

	public static class ShortcutExtensions
	{
		private static float lerp(float from, float to, float t)
		{
			return from + (to - from) * t;
		}

		/// <summary>
		/// In this stub both X moves ignore snapping, whereas DOTween rounds the tweened value to
		/// whole numbers when it is true.
		/// </summary>
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			Vector3 from = target.localPosition;
			return new Tweener(target, duration, t => target.localPosition = new Vector3(lerp(from.x, endValue, t), from.y, from.z));
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			Vector3 from = target.position;
			return new Tweener(target, duration, t => target.position = new Vector3(lerp(from.x, endValue, t), from.y, from.z));
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return new Tweener(target, duration, t => target.localScale = new Vector3(lerp(from.x, endValue.x, t), lerp(from.y, endValue.y, t), lerp(from.z, endValue.z, t)));
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			float from = target.alpha;
			return new Tweener(target, duration, t => target.alpha = lerp(from, endValue, t));
		}
	}
}
