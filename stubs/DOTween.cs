// Stand-in for the DOTween plug-in (DG.Tweening): scale tweens that run over the engine's frames
// and call OnComplete at their end.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback();

	public class Tweener {
		internal Transform target;
		internal Vector3 from, to;
		internal float duration, elapsed;
		internal TweenCallback onComplete;

		public Tweener OnComplete(TweenCallback action) {
			onComplete = action;
			return this;
		}
	}

	public static class DOTween {
		internal static readonly List<Tweener> tweens = new List<Tweener>();

		internal static Tweener add(Transform target, Vector3 to, float duration) {
			var tween = new Tweener { target = target, from = target.localScale, to = to, duration = duration };
			tweens.Add(tween);
			return tween;
		}

		/// <summary>Moves every tween on by the frame's time; a finished one calls OnComplete.</summary>
		internal static void update(float deltaTime) {
			foreach (var tween in tweens.ToArray()) {
				if (!tweens.Contains(tween)) continue;
				if (tween.target == null) {
					tweens.Remove(tween);
					continue;
				}
				tween.elapsed += deltaTime;
				float t = tween.duration <= 0f ? 1f : Mathf.Clamp01(tween.elapsed / tween.duration);
				tween.target.localScale = Vector3.Lerp(tween.from, tween.to, t);
				if (t < 1f) continue;
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			return DOTween.add(target, endValue, duration);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration) {
			return DOTween.add(target, new Vector3(endValue, target.localScale.y, target.localScale.z), duration);
		}

		/// <summary>Stops the tweens of the target without completing them.</summary>
		public static int DOKill(this Transform target) {
			return DOTween.tweens.RemoveAll(t => t.target == target);
		}
	}
}
