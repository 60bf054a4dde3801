// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with run-time listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        private List<Delegate> listeners = new List<Delegate>();

        private List<Delegate> Listeners
        {
            get { return listeners ??= new List<Delegate>(); }
        }

        // Number of run-time listeners (AddListener), for hosts and tests.
        public int GetListenerCount()
        {
            return Listeners.Count;
        }

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        protected void AddDelegate(Delegate d)
        {
            if (d != null)
            {
                Listeners.Add(d);
            }
        }

        protected void RemoveDelegate(Delegate d)
        {
            if (d == null)
            {
                return;
            }
            // Only the last matching entry is removed here, so a listener added twice still runs
            // once after one RemoveListener; Unity removes every matching run-time listener in one
            // call.
            int i = Listeners.FindLastIndex(x => x.Equals(d));
            if (i >= 0)
            {
                Listeners.RemoveAt(i);
            }
        }

        // Calls each listener in the order added; an exception ends the call as in Unity.
        protected void InvokeDelegates(Action<Delegate> call)
        {
            foreach (Delegate d in Listeners.ToArray())
            {
                call(d);
            }
        }

    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveDelegate(call);
        }

        public void Invoke()
        {
            InvokeDelegates(d => ((UnityAction)d)());
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveDelegate(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokeDelegates(d => ((UnityAction<T0>)d)(arg0));
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction<T0, T1> call)
        {
            RemoveDelegate(call);
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokeDelegates(d => ((UnityAction<T0, T1>)d)(arg0, arg1));
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction<T0, T1, T2> call)
        {
            RemoveDelegate(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            InvokeDelegates(d => ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2));
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction<T0, T1, T2, T3> call)
        {
            RemoveDelegate(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            InvokeDelegates(d => ((UnityAction<T0, T1, T2, T3>)d)(arg0, arg1, arg2, arg3));
        }
    }
}
