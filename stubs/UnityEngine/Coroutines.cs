// Stand-in for UnityEngine (engine host): coroutines, yield instructions and Invoke scheduling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float waitUntil = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0f)
                {
                    waitUntil = Time.realtimeSinceStartup + waitTime;
                }
                bool wait = Time.realtimeSinceStartup < waitUntil;
                if (!wait)
                {
                    waitUntil = -1f;
                }
                return wait;
            }
        }

        public override void Reset()
        {
            waitUntil = -1f;
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private bool done;
        private Action<AsyncOperation> completedHandlers;

        public bool isDone
        {
            get { return done; }
        }

        public float progress { get; protected internal set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (done)
                {
                    value?.Invoke(this);
                }
                else
                {
                    completedHandlers += value;
                }
            }
            remove { completedHandlers -= value; }
        }

        // Marks the operation finished and calls the completed handlers (on the calling thread).
        protected internal void Complete()
        {
            if (done)
            {
                return;
            }
            done = true;
            progress = 1f;
            Action<AsyncOperation> handlers = completedHandlers;
            completedHandlers = null;
            handlers?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal Coroutine parent;
        internal bool done;
        internal object waitingFor;
        internal int readyFrame;
        internal float readyTime;

        internal Coroutine()
        {
        }
    }

    internal static class Scheduler
    {
        private sealed class InvokeEntry
        {
            internal MonoBehaviour Target;
            internal string Method;
            internal float Time;
            internal float Rate;
            internal long Order;
        }

        private static readonly List<Coroutine> running = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static long invokeOrder;

        internal static void Reset()
        {
            running.Clear();
            invokes.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, Coroutine parent, string methodName)
        {
            if (!Object.IsAlive(owner))
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, parent = parent, methodName = methodName };
            running.Add(c);
            Step(c);
            return c;
        }

        // Runs the routine until its next yield, and records what it waits for.
        private static void Step(Coroutine c)
        {
            // A nested routine that ends at once lets the caller go on in the same frame; the cap keeps a
            // loop of such routines from spinning forever inside one frame.
            for (int spins = 0; !c.done; spins++)
            {
                bool more;
                try
                {
                    more = c.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, c.owner);
                    more = false;
                }
                if (!more || !Object.IsAlive(c.owner))
                {
                    Finish(c);
                    return;
                }
                if (c.done)
                {
                    return;
                }
                object y = c.routine.Current;
                c.waitingFor = y;
                c.readyFrame = Time.frameCount + 1;
                c.readyTime = 0f;
                if (y is WaitForSeconds w)
                {
                    c.readyTime = Time.time + w.seconds;
                }
                else if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    Coroutine child = Start(c.owner, nested, c, null);
                    if ((child == null || child.done) && spins < 1000)
                    {
                        continue;
                    }
                    c.waitingFor = child;
                }
                return;
            }
        }

        private static void Finish(Coroutine c)
        {
            if (c.done)
            {
                return;
            }
            c.done = true;
            running.Remove(c);
            foreach (Coroutine waiter in running.Where(r => !r.done && r.waitingFor == c).ToArray())
            {
                Step(waiter);
            }
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            object y = c.waitingFor;
            if (y is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (Time.frameCount < c.readyFrame)
            {
                return false;
            }
            switch (y)
            {
                case null:
                    return true;
                case WaitForSeconds _:
                    return Time.time >= c.readyTime;
                case Coroutine other:
                    return other.done;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                case AsyncOperation op:
                    return op.isDone;
                // A Task is waited on until it completes. Unity's coroutines have no such case:
                // they treat a yielded Task like any other unknown value and resume on the next
                // frame.
                case Task task:
                    return task.IsCompleted;
                default:
                    return true;
            }
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (!Object.IsAlive(c.owner))
                {
                    Stop(c);
                    continue;
                }
                if (Ready(c, endOfFrame))
                {
                    Step(c);
                }
            }
        }

        private static void Stop(Coroutine c)
        {
            if (c.done)
            {
                return;
            }
            c.done = true;
            running.Remove(c);
            foreach (Coroutine child in running.Where(r => r.parent == c).ToArray())
            {
                Stop(child);
            }
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in running.Where(r => r.owner == owner && !r.done).ToArray())
            {
                if (match(c))
                {
                    Stop(c);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            Stop(owner, c => true);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            if (Messages.Find(target.GetType(), method, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { Target = target, Method = method, Time = Time.time + Math.Max(0f, time), Rate = rate, Order = invokeOrder++ });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.Target == target && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(i => i.Target == target && (method == null || i.Method == method));
        }

        internal static void RunInvokes()
        {
            for (int guard = 0; guard < 10000; guard++)
            {
                InvokeEntry next = invokes.Where(i => i.Time <= Time.time).OrderBy(i => i.Time).ThenBy(i => i.Order).FirstOrDefault();
                if (next == null)
                {
                    return;
                }
                if (!Object.IsAlive(next.Target))
                {
                    invokes.Remove(next);
                    continue;
                }
                if (next.Rate > 0f)
                {
                    next.Time += next.Rate;
                    next.Order = invokeOrder++;
                }
                else
                {
                    invokes.Remove(next);
                }
                Messages.Send(next.Target, next.Method);
            }
        }
    }
}
