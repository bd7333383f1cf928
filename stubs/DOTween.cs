// Stand-in for the DOTween tweening library (DG.Tweening): tweens that move their value over the
// engine's frames, with loops, delay, speed-based duration, OnComplete, ids and Kill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public delegate void TweenCallback();

    public class Tween
    {
        internal UnityEngine.Object target;
        internal object id;
        internal float duration, delay, elapsed;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal bool speedBased, started, killed;
        internal Action begin, increment;
        internal Action<float> apply;
        internal TweenCallback onComplete;
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tween To<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, float> distance)
        {
            var tween = new Tween { target = target, duration = duration };
            T from = default, to = end;
            tween.begin = () =>
            {
                from = get();
                if (tween.speedBased) tween.duration = distance(from, to) / duration;
            };
            tween.apply = k => set(lerp(from, to, k));
            tween.increment = () => (from, to) = (to, lerp(from, to, 2));
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Kills the tweens with this id or target; null kills them all.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            // The complete argument is ignored in this stub, so a killed tween never jumps to its
            // end or calls OnComplete, as DOTween does when complete is true.
            List<Tween> killed = tweens.Where(t => targetOrId == null || Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)).ToList();
            foreach (Tween t in killed) t.killed = true;
            tweens.RemoveAll(killed.Contains);
            return killed.Count;
        }

        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToList())
            {
                if (t.killed || !t.target) { tweens.Remove(t); continue; }
                if (t.delay > 0) { t.delay -= dt; continue; }
                if (!t.started) { t.started = true; t.begin(); }
                t.elapsed += dt;
                float k = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                t.apply(t.loopType == LoopType.Yoyo && t.loopsDone % 2 == 1 ? 1 - k : k);
                if (k < 1) continue;
                t.loopsDone++;
                t.elapsed = 0;
                if (t.loops >= 0 && t.loopsDone >= t.loops)
                {
                    tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
                else if (t.loopType == LoopType.Incremental) t.increment();
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub, so positions are never rounded to whole
        /// numbers, as DOTween rounds them when it is true.
        /// </summary>
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.LerpUnclamped, Vector3.Distance);

        /// <summary>Turns through the Euler angles, beyond 360 degrees as they are given.</summary>
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Vector3.LerpUnclamped, Vector3.Distance);

        public static Tween DOColor(this Image target, Color endValue, float duration) =>
            DOTween.To(target, () => target.color, c => target.color = c, endValue, duration, Color.LerpUnclamped, (a, b) => 1);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { t.speedBased = isSpeedBased; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
