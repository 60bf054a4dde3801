// Replacement for DOTween (DG.Tweening): Tween, Tweener and Sequence, played on the engine's frame clock.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal Ease ease;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal TweenCallback onComplete;

        // Time since the tween was started, delay included.
        internal float elapsed;
        internal bool started;
        internal bool completed;
        internal bool killed;
        internal bool nested;

        internal Tween(Ease defaultEase)
        {
            ease = defaultEase;
        }

        internal void Kill(bool complete)
        {
            if (killed) return;
            if (complete)
            {
                Complete();
            }
            MarkKilled();
        }

        internal void Complete()
        {
            if (killed || completed) return;
            if (loops >= 0 || nested)
            {
                GotoElapsed(FullDuration);
                return;
            }

            // An endless loop stops at the end of its current round.
            if (!started)
            {
                started = true;
                Startup();
            }
            var duration = LoopDuration;
            var played = Math.Max(0f, elapsed - delay);
            var round = duration > 0f ? (int)MathF.Floor(played / duration) : 0;
            Render(round, duration, duration);
            completed = true;
            onComplete?.Invoke();
        }

        internal void MarkKilled()
        {
            if (killed) return;
            killed = true;
        }

        internal abstract float LoopDuration { get; }

        // Length of the tween inside a sequence: delay plus all loops (an endless loop counts once).
        internal float FullDuration
        {
            get { return delay + LoopDuration * (loops < 0 ? 1 : loops); }
        }

        internal virtual bool TargetDestroyed()
        {
            return target is UnityEngine.Object unityObject && unityObject == null;
        }

        // Moves the tween to the given time since its start (delay included), applying values and
        // firing callbacks that fall due.
        internal void GotoElapsed(float time)
        {
            if (killed) return;
            elapsed = time;
            if (time < delay) return;
            if (!started)
            {
                started = true;
                Startup();
            }

            var played = time - delay;
            var duration = LoopDuration;
            var effectiveLoops = nested && loops < 0 ? 1 : loops;
            var finished = false;
            int round;
            float position;
            if (duration <= 0f)
            {
                round = Math.Max(0, effectiveLoops - 1);
                position = 0f;
                finished = effectiveLoops >= 0;
            }
            else if (effectiveLoops >= 0 && played >= duration * effectiveLoops)
            {
                round = effectiveLoops - 1;
                position = duration;
                finished = true;
            }
            else
            {
                round = (int)MathF.Floor(played / duration);
                position = played - round * duration;
            }

            Render(round, position, duration);
            if (finished && !completed && !killed)
            {
                completed = true;
                onComplete?.Invoke();
            }
        }

        internal abstract void Startup();

        internal abstract void Render(int round, float position, float duration);
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() : base(Ease.OutQuad)
        {
        }

        internal override void Render(int round, float position, float duration)
        {
            if (TargetDestroyed()) return;
            var linear = duration > 0f ? position / duration : 1f;
            if (loopType == LoopType.Yoyo && round % 2 == 1)
            {
                linear = 1f - linear;
            }
            var eased = EaseCurves.Evaluate(ease, linear);
            if (loopType == LoopType.Incremental)
            {
                eased += round;
            }
            Apply(eased);
        }

        internal abstract void Apply(float progress);

        internal abstract void SetStartFrom(float value);
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly Func<float, T> fromFloat;
        private readonly float duration;
        private readonly T endValue;
        private T startValue;
        private bool hasStartValue;

        internal ValueTweener(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<float, T> fromFloat)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.fromFloat = fromFloat;
        }

        internal override float LoopDuration
        {
            get { return duration; }
        }

        internal void SetStartValue(T value)
        {
            startValue = value;
            hasStartValue = true;
        }

        internal override void SetStartFrom(float value)
        {
            if (fromFloat == null)
            {
                throw new NotSupportedException("From(float) does not fit a tween of " + typeof(T).Name);
            }
            SetStartValue(fromFloat(value));
            if (!TargetDestroyed())
            {
                setter(startValue);
            }
        }

        internal override void Startup()
        {
            if (!hasStartValue && !TargetDestroyed())
            {
                startValue = getter();
                hasStartValue = true;
            }
        }

        internal override void Apply(float progress)
        {
            setter(lerp(startValue, endValue, progress));
        }
    }

    internal sealed class RotateTweener : Tweener
    {
        private readonly UnityEngine.Transform transform;
        private readonly UnityEngine.Vector3 endValue;
        private readonly RotateMode mode;
        private readonly float duration;
        private UnityEngine.Vector3 startEuler;
        private UnityEngine.Vector3 endEuler;
        private UnityEngine.Quaternion startRotation;

        internal RotateTweener(UnityEngine.Transform transform, UnityEngine.Vector3 endValue, float duration, RotateMode mode)
        {
            target = transform;
            this.transform = transform;
            this.endValue = endValue;
            this.duration = duration;
            this.mode = mode;
        }

        internal override float LoopDuration
        {
            get { return duration; }
        }

        internal override void SetStartFrom(float value)
        {
            throw new NotSupportedException("From(float) does not fit a rotation tween");
        }

        internal override void Startup()
        {
            if (TargetDestroyed()) return;
            startRotation = transform.rotation;
            startEuler = transform.eulerAngles;
            endEuler = endValue;
            if (mode == RotateMode.Fast)
            {
                // Each axis takes the shorter way round.
                endEuler = new UnityEngine.Vector3(
                    startEuler.x + ShortestDelta(startEuler.x, endValue.x),
                    startEuler.y + ShortestDelta(startEuler.y, endValue.y),
                    startEuler.z + ShortestDelta(startEuler.z, endValue.z));
            }
        }

        internal override void Apply(float progress)
        {
            switch (mode)
            {
                case RotateMode.WorldAxisAdd:
                    transform.rotation = UnityEngine.Quaternion.Euler(endValue * progress) * startRotation;
                    break;
                case RotateMode.LocalAxisAdd:
                    transform.rotation = startRotation * UnityEngine.Quaternion.Euler(endValue * progress);
                    break;
                default:
                    transform.eulerAngles = startEuler + (endEuler - startEuler) * progress;
                    break;
            }
        }

        private static float ShortestDelta(float from, float to)
        {
            var delta = (to - from) % 360f;
            if (delta > 180f) delta -= 360f;
            if (delta < -180f) delta += 360f;
            return delta;
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private const float TimeEpsilon = 1e-5f;

        private readonly List<Item> items = new List<Item>();
        private float duration;
        private float lastAppendStart;

        internal Sequence() : base(Ease.Linear)
        {
        }

        internal override float LoopDuration
        {
            get { return duration; }
        }

        public Sequence Append(Tween tween)
        {
            lastAppendStart = duration;
            return Insert(duration, tween);
        }

        /// <summary>
        /// Join here starts at the position of the last Append only; in DOTween, Insert also moves
        /// the point that a later Join uses.
        /// </summary>
        public Sequence Join(Tween tween)
        {
            return Insert(lastAppendStart, tween);
        }

        public Sequence Insert(float atPosition, Tween tween)
        {
            if (tween == null || tween.nested || tween.killed) return this;
            TweenManager.Adopt(tween);
            AddItem(new Item { start = atPosition, tween = tween });
            duration = Math.Max(duration, atPosition + tween.FullDuration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return InsertCallback(duration, callback);
        }

        /// <summary>
        /// Private in this stub, while DOTween lets callers use InsertCallback on a Sequence
        /// directly.
        /// </summary>
        private Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            if (callback == null) return this;
            AddItem(new Item { start = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
            return this;
        }

        private void AddItem(Item item)
        {
            // Items stay ordered by start time; equal times keep the order they were added in.
            var index = items.Count;
            while (index > 0 && items[index - 1].start > item.start)
            {
                index--;
            }
            items.Insert(index, item);
        }

        internal override void Startup()
        {
        }

        internal override void Render(int round, float position, float loopDuration)
        {
            var atEnd = position >= loopDuration;
            var eased = atEnd || loopDuration <= 0f
                ? position
                : EaseCurves.Evaluate(ease, position / loopDuration) * loopDuration;
            foreach (var item in items.ToArray())
            {
                if (killed) return;
                if (item.callback != null)
                {
                    if (!item.fired && eased >= item.start)
                    {
                        item.fired = true;
                        item.callback();
                    }
                    continue;
                }

                var child = item.tween;
                if (child.killed || child.completed) continue;
                var local = eased - item.start;
                if (local < 0f && !child.started) continue;
                if (child.TargetDestroyed())
                {
                    child.MarkKilled();
                    continue;
                }
                // Float sums can leave a child a hair short of its end where the next one starts.
                if (atEnd || local >= child.FullDuration - TimeEpsilon)
                {
                    local = Math.Max(local, child.FullDuration);
                }
                child.GotoElapsed(Math.Max(0f, local));
            }
        }
    }
}
