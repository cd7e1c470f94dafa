// Small working replacement of the DOTween tween library (DG.Tweening): the tweens the scripts
// start, moving transforms over the engine stand-in's scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InQuad, OutQuad, InOutQuad }

	public enum LoopType { Yoyo }

	public enum RotateMode { Fast }

	public delegate void TweenCallback ();

	public class Tween
	{
		internal Transform target;
		internal float duration, elapsed;
		internal Action<float> apply;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;
		internal TweenCallback onComplete;

		public Tween SetEase (Ease ease)
		{
			this.ease = ease;
			return this;
		}

		// Yoyo: odd loops run back, so there and back counts as two loops.
		public Tween SetLoops (int loops, LoopType loopType)
		{
			this.loops = loops;
			return this;
		}

		public Tween OnComplete (TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		// Advances the tween; true once its last loop has ended.
		internal bool Step (float deltaTime)
		{
			elapsed = Math.Min (elapsed + deltaTime, duration * loops);
			int loop = Math.Min ((int)(elapsed / duration), loops - 1);
			float t = (elapsed - loop * duration) / duration;
			if (loop % 2 == 1)
				t = 1 - t;
			switch (ease) {
			case Ease.InQuad:
				t = t * t;
				break;
			case Ease.OutQuad:
				t = t * (2 - t);
				break;
			case Ease.InOutQuad:
				t = t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
				break;
			}
			apply (t);
			return elapsed >= duration * loops;
		}
	}

	public static class DOTween
	{
		static List<Tween> tweens = new List<Tween> ();
		static GameObject runner;

		static DOTween ()
		{
			Host.resetting += tweens.Clear;
		}

		// Each tween starts from its target's value now; one kept object runs them all.
		internal static Tween Add (Transform target, float duration, Action<float> apply)
		{
			if (runner == null) {
				runner = new GameObject ("[DOTween]");
				runner.AddComponent<Runner> ();
				UnityEngine.Object.DontDestroyOnLoad (runner);
			}
			Tween tween = new Tween { target = target, duration = duration, apply = apply };
			tweens.Add (tween);
			return tween;
		}

		// Every running tween jumps to its end and calls back.
		public static void CompleteAll ()
		{
			Update (float.PositiveInfinity);
		}

		// A tween whose target was destroyed stops without calling back.
		internal static void Update (float deltaTime)
		{
			foreach (Tween tween in tweens.ToArray ()) {
				if (!tweens.Contains (tween))
					continue;
				if (tween.target == null) {
					tweens.Remove (tween);
				} else if (tween.Step (deltaTime)) {
					tweens.Remove (tween);
					if (tween.onComplete != null)
						tween.onComplete ();
				}
			}
		}
	}

	class Runner : MonoBehaviour
	{
		void Update ()
		{
			DOTween.Update (Time.deltaTime);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMoveX (this Transform target, float endValue, float duration)
		{
			float from = target.position.x;
			return DOTween.Add (target, duration, t => target.position = new Vector3 (from + (endValue - from) * t, target.position.y, target.position.z));
		}

		public static Tween DOMoveY (this Transform target, float endValue, float duration)
		{
			float from = target.position.y;
			return DOTween.Add (target, duration, t => target.position = new Vector3 (target.position.x, from + (endValue - from) * t, target.position.z));
		}

		public static Tween DOLocalMoveX (this Transform target, float endValue, float duration)
		{
			float from = target.localPosition.x;
			return DOTween.Add (target, duration, t => target.localPosition.x = from + (endValue - from) * t);
		}

		public static Tween DOLocalMoveY (this Transform target, float endValue, float duration)
		{
			float from = target.localPosition.y;
			return DOTween.Add (target, duration, t => target.localPosition.y = from + (endValue - from) * t);
		}

		public static Tween DORotate (this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			Vector3 from = target.rotation.eulerAngles;
			return DOTween.Add (target, duration, t => target.rotation = new Quaternion { eulerAngles = from + (endValue - from) * t });
		}

		// Shakes around the start position, less and less, and ends on it.
		public static Tween DOShakePosition (this Transform target, float duration, float strength, int vibrato, float randomness)
		{
			Vector3 from = target.position;
			return DOTween.Add (target, duration, t => target.position = from + new Vector3 (UnityEngine.Random.Range (-1f, 1f), UnityEngine.Random.Range (-1f, 1f)) * strength * (1 - t));
		}

		// Arcs up by jumpPower numJumps times and lands on endValue.
		public static Tween DOLocalJump (this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Vector3 from = target.localPosition;
			return DOTween.Add (target, duration, t => target.localPosition = from + (endValue - from) * t + Vector3.up * jumpPower * Mathf.Sin (Mathf.PI * (t * numJumps % 1)));
		}
	}
}
