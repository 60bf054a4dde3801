// Replacement for RSG promises: IPromise, IPromise<T>, Promise and Promise<T> with Then, Catch, Finally and Done.
using System;
using System.Collections.Generic;

namespace RSG
{
    public enum PromiseState
    {
        Pending,
        Rejected,
        Resolved
    }

    /// <summary>
    /// Only these members exist; RSG's IPromise also has Progress, ThenAll, ThenRace and WithName,
    /// which code built against this stub cannot call.
    /// </summary>
    public interface IPromise
    {
        PromiseState CurState { get; }

        IPromise Then(Action onResolved);

        IPromise Then(Action onResolved, Action<Exception> onRejected);

        IPromise Then(Func<IPromise> onResolved);

        IPromise<TConverted> Then<TConverted>(Func<IPromise<TConverted>> onResolved);

        IPromise Catch(Action<Exception> onRejected);

        IPromise Finally(Action onComplete);

        void Done(Action onResolved, Action<Exception> onRejected);

        void Done(Action onResolved);

        void Done();
    }

    public interface IPromise<PromisedT>
    {
        PromiseState CurState { get; }

        IPromise Then(Action<PromisedT> onResolved);

        IPromise Then(Action<PromisedT> onResolved, Action<Exception> onRejected);

        IPromise Then(Func<PromisedT, IPromise> onResolved);

        IPromise<TConverted> Then<TConverted>(Func<PromisedT, IPromise<TConverted>> onResolved);

        IPromise<PromisedT> Catch(Action<Exception> onRejected);

        IPromise<PromisedT> Finally(Action onComplete);

        void Done(Action<PromisedT> onResolved, Action<Exception> onRejected);

        void Done(Action<PromisedT> onResolved);

        void Done();
    }

    public interface IPendingPromise
    {
        void Resolve();

        void Reject(Exception ex);
    }

    public interface IPendingPromise<PromisedT>
    {
        void Resolve(PromisedT value);

        void Reject(Exception ex);
    }

    // Shared settle-and-notify logic: handlers added before settling run when it settles, handlers
    // added afterwards run at once; each runs exactly once.
    public abstract class PromiseCore<TValue>
    {
        /// <summary>
        /// Settling and adding handlers are guarded by a lock, unlike RSG's promises, which do no
        /// synchronization.
        /// </summary>
        private readonly object gate = new object();
        private List<Action> waiting = new List<Action>();
        private TValue value;
        private Exception rejection;

        public PromiseState CurState { get; private set; }

        protected void Settle(PromiseState state, TValue result, Exception error)
        {
            List<Action> toRun;
            lock (gate)
            {
                if (CurState != PromiseState.Pending)
                {
                    // Settling twice throws InvalidOperationException here, where RSG throws its
                    // own PromiseStateException.
                    throw new InvalidOperationException("Promise is already " + CurState + ".");
                }
                value = result;
                rejection = error;
                CurState = state;
                toRun = waiting;
                waiting = null;
            }
            foreach (var action in toRun)
            {
                action();
            }
        }

        protected void OnSettled(Action<TValue> onResolved, Action<Exception> onRejected)
        {
            Action run = () =>
            {
                if (CurState == PromiseState.Resolved)
                {
                    onResolved(value);
                }
                else
                {
                    onRejected(rejection);
                }
            };
            lock (gate)
            {
                if (CurState == PromiseState.Pending)
                {
                    waiting.Add(run);
                    return;
                }
            }
            run();
        }

        // Chains a step returning a non-generic promise: the step's exception rejects the result.
        protected IPromise ChainVoid(Func<TValue, IPromise> onResolved, Func<Exception, IPromise> onRejected)
        {
            var result = new Promise();
            OnSettled(v => Forward(() => onResolved(v), result), e =>
            {
                if (onRejected == null)
                {
                    result.Reject(e);
                }
                else
                {
                    Forward(() => onRejected(e), result);
                }
            });
            return result;
        }

        protected IPromise<TConverted> ChainValue<TConverted>(Func<TValue, IPromise<TConverted>> onResolved)
        {
            var result = new Promise<TConverted>();
            OnSettled(v =>
            {
                IPromise<TConverted> next;
                try
                {
                    next = onResolved(v);
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                if (next == null)
                {
                    result.Reject(new InvalidOperationException("Then callback returned a null promise."));
                    return;
                }
                next.Then(result.Resolve, result.Reject);
            }, result.Reject);
            return result;
        }

        protected void DoneCore(Action<TValue> onResolved, Action<Exception> onRejected)
        {
            OnSettled(v =>
            {
                try
                {
                    onResolved?.Invoke(v);
                }
                catch (Exception ex)
                {
                    Promise.PropagateUnhandledException(this, ex);
                }
            }, e =>
            {
                if (onRejected == null)
                {
                    Promise.PropagateUnhandledException(this, e);
                    return;
                }
                try
                {
                    onRejected(e);
                }
                catch (Exception ex)
                {
                    Promise.PropagateUnhandledException(this, ex);
                }
            });
        }

        private static void Forward(Func<IPromise> step, Promise result)
        {
            IPromise next;
            try
            {
                next = step();
            }
            catch (Exception ex)
            {
                result.Reject(ex);
                return;
            }
            if (next == null)
            {
                result.Resolve();
                return;
            }
            next.Then(result.Resolve, result.Reject);
        }
    }

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Unlike RSG's Promise, there are no static All, Race or Sequence helpers and no progress
    /// reporting.
    /// </summary>
    public class Promise : PromiseCore<bool>, IPromise, IPendingPromise
    {
        // Raised for a rejection that reaches Done without a handler.
        public static event EventHandler<ExceptionEventArgs> UnhandledException;

        public Promise()
        {
        }

        public Promise(Action<Action, Action<Exception>> resolver)
        {
            try
            {
                resolver(Resolve, Reject);
            }
            catch (Exception ex)
            {
                // An exception thrown after the resolver has already settled the promise is
                // swallowed here, whereas RSG rejects unconditionally, which then throws because
                // the promise is no longer pending.
                if (CurState == PromiseState.Pending)
                {
                    Reject(ex);
                }
            }
        }

        public static IPromise Resolved()
        {
            var promise = new Promise();
            promise.Resolve();
            return promise;
        }

        public static IPromise Rejected(Exception ex)
        {
            var promise = new Promise();
            promise.Reject(ex);
            return promise;
        }

        internal static void PropagateUnhandledException(object sender, Exception ex)
        {
            var handler = UnhandledException;
            if (handler != null)
            {
                handler(sender, new ExceptionEventArgs(ex));
            }
        }

        public void Resolve()
        {
            Settle(PromiseState.Resolved, true, null);
        }

        public void Reject(Exception ex)
        {
            Settle(PromiseState.Rejected, false, ex ?? new Exception("Promise rejected without an exception."));
        }

        public IPromise Then(Action onResolved)
        {
            return ChainVoid(_ => { onResolved(); return null; }, null);
        }

        public IPromise Then(Action onResolved, Action<Exception> onRejected)
        {
            return ChainVoid(_ => { onResolved(); return null; }, e => { onRejected(e); return null; });
        }

        public IPromise Then(Func<IPromise> onResolved)
        {
            return ChainVoid(_ => onResolved(), null);
        }

        public IPromise<TConverted> Then<TConverted>(Func<IPromise<TConverted>> onResolved)
        {
            return ChainValue(_ => onResolved());
        }

        public IPromise Catch(Action<Exception> onRejected)
        {
            return ChainVoid(_ => null, e => { onRejected(e); return null; });
        }

        public IPromise Finally(Action onComplete)
        {
            var result = new Promise();
            OnSettled(_ => Complete(onComplete, result, null), e => Complete(onComplete, result, e));
            return result;
        }

        public void Done(Action onResolved, Action<Exception> onRejected)
        {
            DoneCore(_ => onResolved?.Invoke(), onRejected);
        }

        public void Done(Action onResolved)
        {
            DoneCore(_ => onResolved?.Invoke(), null);
        }

        public void Done()
        {
            DoneCore(null, null);
        }

        private static void Complete(Action onComplete, Promise result, Exception earlier)
        {
            try
            {
                onComplete();
            }
            catch (Exception ex)
            {
                result.Reject(ex);
                return;
            }
            if (earlier == null)
            {
                result.Resolve();
            }
            else
            {
                result.Reject(earlier);
            }
        }
    }

    public class Promise<PromisedT> : PromiseCore<PromisedT>, IPromise<PromisedT>, IPendingPromise<PromisedT>
    {
        public Promise()
        {
        }

        public Promise(Action<Action<PromisedT>, Action<Exception>> resolver)
        {
            try
            {
                resolver(Resolve, Reject);
            }
            catch (Exception ex)
            {
                // As in the non-generic constructor, an exception after settling is swallowed
                // rather than rejected as RSG does.
                if (CurState == PromiseState.Pending)
                {
                    Reject(ex);
                }
            }
        }

        public static IPromise<PromisedT> Resolved(PromisedT value)
        {
            var promise = new Promise<PromisedT>();
            promise.Resolve(value);
            return promise;
        }

        public static IPromise<PromisedT> Rejected(Exception ex)
        {
            var promise = new Promise<PromisedT>();
            promise.Reject(ex);
            return promise;
        }

        public void Resolve(PromisedT value)
        {
            Settle(PromiseState.Resolved, value, null);
        }

        public void Reject(Exception ex)
        {
            Settle(PromiseState.Rejected, default(PromisedT), ex ?? new Exception("Promise rejected without an exception."));
        }

        public IPromise Then(Action<PromisedT> onResolved)
        {
            return ChainVoid(v => { onResolved(v); return null; }, null);
        }

        public IPromise Then(Action<PromisedT> onResolved, Action<Exception> onRejected)
        {
            return ChainVoid(v => { onResolved(v); return null; }, e => { onRejected(e); return null; });
        }

        public IPromise Then(Func<PromisedT, IPromise> onResolved)
        {
            return ChainVoid(onResolved, null);
        }

        public IPromise<TConverted> Then<TConverted>(Func<PromisedT, IPromise<TConverted>> onResolved)
        {
            return ChainValue(onResolved);
        }

        public IPromise<PromisedT> Catch(Action<Exception> onRejected)
        {
            var result = new Promise<PromisedT>();
            OnSettled(result.Resolve, e =>
            {
                try
                {
                    onRejected(e);
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                result.Resolve(default(PromisedT));
            });
            return result;
        }

        public IPromise<PromisedT> Finally(Action onComplete)
        {
            var result = new Promise<PromisedT>();
            OnSettled(v =>
            {
                try
                {
                    onComplete();
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                result.Resolve(v);
            }, e =>
            {
                try
                {
                    onComplete();
                }
                catch (Exception ex)
                {
                    result.Reject(ex);
                    return;
                }
                result.Reject(e);
            });
            return result;
        }

        public void Done(Action<PromisedT> onResolved, Action<Exception> onRejected)
        {
            DoneCore(onResolved, onRejected);
        }

        public void Done(Action<PromisedT> onResolved)
        {
            DoneCore(onResolved, null);
        }

        public void Done()
        {
            DoneCore(null, null);
        }
    }
}
