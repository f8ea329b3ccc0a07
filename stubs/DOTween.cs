// Replacement for the tween library (namespace DG.Tweening): DOMoveX and DOMoveY move a
// transform's position in a straight line over the duration, in the engine's scaled time, then
// call OnComplete. A tween whose object was destroyed stops; DOKill stops an object's tweens.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        internal Transform target;
        internal bool moveY;
        internal float from, to, duration, elapsed;
        internal TweenCallback onComplete;

        internal static void Reset()
        {
            running.Clear();
        }

        internal static Tweener Start(Transform target, bool moveY, float endValue, float duration)
        {
            Tweener t = new Tweener { target = target, moveY = moveY, to = endValue, duration = duration };
            t.from = moveY ? target.position.y : target.position.x;
            running.Add(t);
            return t;
        }

        internal static void Kill(Transform target)
        {
            running.RemoveAll(t => t.target == target);
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.target == null)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                // Frames of 0.02 s add up a little short in float, so the end gets the timers' tolerance.
                float k = t.elapsed + 1e-4f >= t.duration ? 1f : t.elapsed / t.duration;
                Vector3 p = t.target.position;
                float value = t.from + (t.to - t.from) * k;
                t.target.position = t.moveY ? new Vector3(p.x, value, p.z) : new Vector3(value, p.y, p.z);
                if (k >= 1f)
                {
                    running.Remove(t);
                    try
                    {
                        t.onComplete?.Invoke();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception in OnComplete: " + e.GetType().Name + ": " + e.Message);
                    }
                }
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Tween.Start(target, false, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Tween.Start(target, true, endValue, duration);
        }

        public static void DOKill(this Transform target)
        {
            Tween.Kill(target);
        }
    }
}
