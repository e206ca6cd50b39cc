// Stand-in for the DOTween tween library (DG.Tweening): linear tweens advanced by the host's frame step.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        internal Action<float> apply;
        internal float duration, elapsed;
        internal TweenCallback onComplete;
        internal bool over;

        // Moves the value to where it is at fraction t of the way; at the end it runs OnComplete.
        internal void Advance(float dt)
        {
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(t);
            if (t >= 1) Finish();
        }

        internal void Finish()
        {
            over = true;
            running.Remove(this);
            onComplete?.Invoke();
        }

        internal static void UpdateAll(float dt)
        {
            foreach (Tween tween in running.ToArray())
                if (!tween.over) tween.Advance(dt);
        }
    }

    public class Tweener : Tween
    {
        internal static Tweener Start(Vector3 from, Vector3 to, float duration, Action<Vector3> set)
        {
            // Always linear here; DOTween's default ease is OutQuad, so the values in between
            // differ.
            var tweener = new Tweener { duration = duration, apply = t => set(from + (to - from) * t) };
            running.Add(tweener);
            return tweener;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 end, float duration) =>
            Tweener.Start(target.position, end, duration, v => target.position = v);

        public static Tweener DOLocalMove(this Transform target, Vector3 end, float duration) =>
            Tweener.Start(target.localPosition, end, duration, v => target.localPosition = v);

        public static Tweener DORotate(this Transform target, Vector3 end, float duration) =>
            Tweener.Start(target.rotation.eulerAngles, end, duration, v => target.rotation = Quaternion.Euler(v));

        public static Tweener DOLocalRotate(this Transform target, Vector3 end, float duration) =>
            Tweener.Start(target.localRotation.eulerAngles, end, duration, v => target.localRotation = Quaternion.Euler(v));

        public static Tweener DOScale(this Transform target, Vector3 end, float duration) =>
            Tweener.Start(target.localScale, end, duration, v => target.localScale = v);
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        // Null-safe; a finished or killed tween ignores it. With complete the value jumps to its end and OnComplete runs.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.over) return;
            if (complete)
            {
                t.apply(1);
                t.Finish();
                return;
            }
            t.over = true;
            Tween.running.Remove(t);
        }
    }
}
