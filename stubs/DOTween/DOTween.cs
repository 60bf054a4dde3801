// Replacement for DOTween (DG.Tweening): the DOTween entry points and the manager that steps tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            TweenManager.Add(sequence);
            return sequence;
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            var tweener = new ValueTweener<float>(null, () => startValue, setter, endValue, duration, Lerp.Float, v => v);
            tweener.SetStartValue(startValue);
            TweenManager.Add(tweener);
            return tweener;
        }

        /// <summary>
        /// DOTween also has a KillAll overload that takes targets or ids to leave running; this
        /// stub offers only the plain form.
        /// </summary>
        public static int KillAll(bool complete = false)
        {
            return TweenManager.KillAll(complete);
        }
    }

    internal static class TweenManager
    {
        private static readonly List<Tween> active = new List<Tween>();
        private static DOTweenRunner runner;

        public static void Add(Tween tween)
        {
            EnsureRunner();
            active.Add(tween);
        }

        // A tween placed in a sequence is played by the sequence from then on.
        public static void Adopt(Tween tween)
        {
            tween.nested = true;
            tween.elapsed = 0f;
            active.Remove(tween);
        }

        public static void Update(float deltaTime)
        {
            foreach (var tween in active.ToArray())
            {
                if (tween.killed) continue;
                if (tween.TargetDestroyed())
                {
                    tween.MarkKilled();
                    continue;
                }
                try
                {
                    tween.GotoElapsed(tween.elapsed + deltaTime);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                    tween.MarkKilled();
                }
                if (tween.completed)
                {
                    tween.MarkKilled();
                }
            }
            active.RemoveAll(t => t.killed);
        }

        public static int KillTarget(object target, bool complete)
        {
            var count = 0;
            foreach (var tween in active.ToArray())
            {
                if (tween.killed || !ReferenceEquals(tween.target, target)) continue;
                tween.Kill(complete);
                count++;
            }
            return count;
        }

        public static int CompleteTarget(object target)
        {
            var count = 0;
            foreach (var tween in active.ToArray())
            {
                if (tween.killed || tween.completed || !ReferenceEquals(tween.target, target)) continue;
                tween.Complete();
                tween.MarkKilled();
                count++;
            }
            return count;
        }

        public static int KillAll(bool complete)
        {
            var count = 0;
            foreach (var tween in active.ToArray())
            {
                if (tween.killed) continue;
                tween.Kill(complete);
                count++;
            }
            active.Clear();
            return count;
        }

        internal static void RunnerDestroyed(DOTweenRunner destroyed)
        {
            if (!ReferenceEquals(destroyed, runner)) return;
            runner = null;
            foreach (var tween in active)
            {
                tween.killed = true;
            }
            active.Clear();
        }

        private static void EnsureRunner()
        {
            if (runner != null) return;
            var host = new GameObject("[DOTween]");
            host.hideFlags = HideFlags.HideInHierarchy;
            UnityEngine.Object.DontDestroyOnLoad(host);
            runner = host.AddComponent<DOTweenRunner>();
        }
    }

    internal static class Lerp
    {
        public static float Float(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        public static Vector2 Vectors2(Vector2 a, Vector2 b, float t)
        {
            return a + (b - a) * t;
        }

        public static Vector3 Vectors3(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }
    }

    public sealed class DOTweenRunner : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }

        private void OnDestroy()
        {
            TweenManager.RunnerDestroyed(this);
        }
    }
}
