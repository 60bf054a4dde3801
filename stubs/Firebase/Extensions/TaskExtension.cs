// Stand-in for Firebase.Extensions: ContinueWithOnMainThread runs the continuation through the engine's main-thread queue.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            return Schedule(task, () =>
            {
                continuation(task);
                return true;
            });
        }

        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            return Schedule(task, () =>
            {
                continuation(task);
                return true;
            });
        }

        public static Task<TResult> ContinueWithOnMainThread<TResult>(this Task task, Func<Task, TResult> continuation)
        {
            return Schedule(task, () => continuation(task));
        }

        public static Task<TResult> ContinueWithOnMainThread<T, TResult>(this Task<T> task, Func<Task<T>, TResult> continuation)
        {
            return Schedule(task, () => continuation(task));
        }

        // Waits for the task, then runs the step at the start of the next frame; the returned task
        // carries the step's result or exception (which is also logged).
        private static Task<TResult> Schedule<TResult>(Task task, Func<TResult> step)
        {
            var done = new TaskCompletionSource<TResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            task.ContinueWith(_ => EngineHost.Post(() =>
            {
                try
                {
                    done.SetResult(step());
                }
                catch (Exception ex)
                {
                    Debug.LogError("Exception in ContinueWithOnMainThread: " + ex);
                    done.SetException(ex);
                }
            }), TaskContinuationOptions.ExecuteSynchronously);
            return done.Task;
        }
    }
}
