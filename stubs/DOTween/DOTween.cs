// Stand-in for DOTween (DG.Tweening): tweens and sequences advanced every frame in scaled time by a
// hidden updater object, with the eases the game names, loops, callbacks and Kill. A tween's start
// value is read when it first runs; with defaultAutoPlay = None nothing runs before Play/DOPlay.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, InCirc, OutBounce }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }
	public enum AutoPlay { None, AutoPlaySequences, AutoPlayTweeners, All }
	public delegate void TweenCallback();

	public static class DOTween
	{
		public static AutoPlay defaultAutoPlay = AutoPlay.All;
		internal static readonly List<Tween> active = new List<Tween>();
		static GameObject updater;

		public static void Init() { EnsureUpdater(); }

		public static Sequence Sequence()
		{
			var s = new Sequence();
			Add(s, defaultAutoPlay == AutoPlay.All || defaultAutoPlay == AutoPlay.AutoPlaySequences);
			return s;
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Tweener.Make(() => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t, null);
		}

		internal static void Add(Tween t, bool autoPlay)
		{
			EnsureUpdater();
			t.isPlaying = autoPlay;
			active.Add(t);
		}

		static void EnsureUpdater()
		{
			if (updater != null) return;
			updater = new GameObject("[DOTween]");
			updater.AddComponent<DOTweenComponent>();
			UnityEngine.Object.DontDestroyOnLoad(updater);
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in active.ToArray())
			{
				if (t.isPlaying && t.active) t.Goto(t.elapsed + dt);
			}
		}
	}

	/// <summary>The object that advances every tween each frame.</summary>
	public class DOTweenComponent : MonoBehaviour
	{
		void Update() { DOTween.Update(Time.deltaTime); }
	}

	public abstract class Tween
	{
		internal float duration;
		internal float elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease;
		internal bool isPlaying;
		internal bool active = true;
		internal bool started;
		internal bool completed;
		internal object target;
		internal TweenCallback onComplete;

		internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

		/// <summary>Moves to a time, applies the eased value, and completes and kills at the end.</summary>
		internal void Goto(float time)
		{
			if (completed) return;
			float prev = elapsed;
			elapsed = Math.Min(time, FullDuration);
			if (!started) { started = true; Startup(); }
			float local = duration <= 0 ? 1 : elapsed;
			int loop = 0;
			if (duration > 0)
			{
				loop = (int)(elapsed / duration);
				local = elapsed - loop * duration;
				if (loops >= 0 && loop >= loops) { loop = loops - 1; local = duration; }
			}
			float t = duration <= 0 ? 1 : local / duration;
			if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
			Apply(t, prev, elapsed);
			if (elapsed >= FullDuration)
			{
				completed = true;
				active = false;
				DOTween.active.Remove(this);
				onComplete?.Invoke();
			}
		}

		internal virtual void Startup() { }
		internal abstract void Apply(float t, float prevTime, float time);

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InQuad: return t * t;
				case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
				case Ease.InCirc: return 1 - (float)Math.Sqrt(1 - t * t);
				case Ease.OutBounce:
					if (t < 1 / 2.75f) return 7.5625f * t * t;
					if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
					if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
					t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
				default: return 1 - (1 - t) * (1 - t);
			}
		}
	}

	public class Tweener : Tween
	{
		Action startup;
		Action<float> apply;

		internal static Tweener Make<T>(Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, object target)
		{
			var tw = new Tweener { duration = duration, ease = Ease.OutQuad, target = target };
			T start = default(T);
			tw.startup = () => start = get();
			tw.apply = t => set(lerp(start, end, Evaluate(tw.ease, t)));
			DOTween.Add(tw, DOTween.defaultAutoPlay == AutoPlay.All || DOTween.defaultAutoPlay == AutoPlay.AutoPlayTweeners);
			return tw;
		}

		internal override void Startup() { startup(); }
		internal override void Apply(float t, float prevTime, float time) { apply(t); }
	}

	public sealed class Sequence : Tween
	{
		class Item { public float at; public Tween tween; public TweenCallback callback; }
		readonly List<Item> items = new List<Item>();
		float lastAppendAt;
		bool appliedOnce;

		internal Sequence() { ease = Ease.Linear; }

		internal Sequence Add(float at, Tween tween)
		{
			DOTween.active.Remove(tween);
			items.Add(new Item { at = at, tween = tween });
			duration = Math.Max(duration, at + tween.FullDuration);
			return this;
		}

		public Sequence Append(Tween t) { lastAppendAt = duration; return Add(duration, t); }
		public Sequence Join(Tween t) => Add(lastAppendAt, t);
		public Sequence AppendInterval(float interval) { duration += interval; return this; }
		public Sequence InsertCallback(float at, TweenCallback callback)
		{
			items.Add(new Item { at = at, callback = callback });
			duration = Math.Max(duration, at);
			return this;
		}

		/// <summary>Each part runs at its own place; a callback fires when time passes its place.</summary>
		internal override void Apply(float t, float prevTime, float time)
		{
			// The sequence's own ease is never applied: Goto hands over the raw fraction and now
			// scales it linearly. So SetEase on a Sequence changes nothing in this stub, while
			// DOTween eases the whole sequence timeline with it.
			float now = t * duration;
			float before = Math.Min(prevTime, duration);
			bool first = !appliedOnce;
			appliedOnce = true;
			foreach (Item i in items)
			{
				if (i.callback != null)
				{
					// On a looping sequence a callback fires only in the first loop, unlike
					// DOTween, which fires it every loop. For example, with duration 2, loops 3
					// and a callback at 1: in loop two prevTime is 2.5, so before is 2, and 1 > 2
					// fails.
					if (i.at <= now && (i.at > before || first)) i.callback();
					continue;
				}
				// A finished part is never run again. From the second loop of a looping or yoyo
				// sequence its tweens keep their end values, whereas DOTween rewinds and replays
				// them each loop.
				if (now >= i.at && !i.tween.completed) i.tween.Goto(now - i.at);
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T Play<T>(this T t) where T : Tween { t.isPlaying = true; return t; }
		public static void Kill(this Tween t) { t.active = false; DOTween.active.Remove(t); }
	}

	public static class ShortcutExtensions
	{
		static Tweener Move(Transform tr, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			return Tweener.Make(get, set, end, duration, Vector3.LerpUnclamped, tr);
		}

		static Tweener Axis(Transform tr, bool local, int axis, float end, float duration)
		{
			Func<Vector3> get = () => local ? tr.localPosition : tr.position;
			Action<Vector3> set = v => { if (local) tr.localPosition = v; else tr.position = v; };
			return Tweener.Make(() => Get(get(), axis), v => set(With(get(), axis, v)), end, duration, (a, b, t) => a + (b - a) * t, tr);
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		static Vector3 With(Vector3 v, int axis, float f)
		{
			if (axis == 0) v.x = f; else if (axis == 1) v.y = f; else v.z = f;
			return v;
		}

		public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) => Move(t, () => t.localPosition, v => t.localPosition = v, end, duration);
		public static Tweener DOLocalMoveX(this Transform t, float end, float duration) => Axis(t, true, 0, end, duration);
		public static Tweener DOLocalMoveY(this Transform t, float end, float duration) => Axis(t, true, 1, end, duration);
		public static Tweener DOLocalMoveZ(this Transform t, float end, float duration) => Axis(t, true, 2, end, duration);
		public static Tweener DOMoveY(this Transform t, float end, float duration) => Axis(t, false, 1, end, duration);
		public static Tweener DOScale(this Transform t, Vector3 end, float duration) => Move(t, () => t.localScale, v => t.localScale = v, end, duration);
		public static Tweener DOScale(this Transform t, float end, float duration) => DOScale(t, new Vector3(end, end, end), duration);
		public static Tweener DOScaleX(this Transform t, float end, float duration) =>
			Tweener.Make(() => t.localScale.x, v => t.localScale = new Vector3(v, t.localScale.y, t.localScale.z), end, duration, (a, b, k) => a + (b - a) * k, t);
		public static Tweener DOScaleY(this Transform t, float end, float duration) =>
			Tweener.Make(() => t.localScale.y, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z), end, duration, (a, b, k) => a + (b - a) * k, t);

		/// <summary>The shortest way to the end rotation (RotateMode.Fast).</summary>
		public static Tweener DOLocalRotate(this Transform t, Vector3 endEuler, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Tweener.Make(() => t.localRotation, q => t.localRotation = q, Quaternion.Euler(endEuler), duration, Slerp, t);
		}

		static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f)
			{
				double th = Math.Acos(dot), s = Math.Sin(th);
				wa = (float)(Math.Sin((1 - t) * th) / s);
				wb = (float)(Math.Sin(t * th) / s);
			}
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		static Tweener Alpha(Func<float> get, Action<float> set, float end, float duration, object target) =>
			Tweener.Make(get, set, end, duration, (a, b, k) => a + (b - a) * k, target);

		public static Tweener DOFade(this CanvasGroup g, float end, float duration) => Alpha(() => g.alpha, a => g.alpha = a, end, duration, g);
		public static Tweener DOFade(this UnityEngine.UI.Graphic g, float end, float duration) =>
			Alpha(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration, g);
		public static Tweener DOFade(this Material m, float end, float duration) =>
			Alpha(() => m.color.a, a => m.color = new Color(m.color.r, m.color.g, m.color.b, a), end, duration, m);
		public static Tweener DOFade(this TMPro.TextMeshPro g, float end, float duration) =>
			Alpha(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration, g);

		/// <summary>Plays every tween whose target is this component; returns how many.</summary>
		public static int DOPlay(this Component target)
		{
			int n = 0;
			foreach (Tween t in DOTween.active.ToArray())
			{
				if (t.target == (object)target && !t.isPlaying) { t.isPlaying = true; n++; }
			}
			return n;
		}
	}
}
