// Stand-in for UnityEngine (engine host): the frame loop the host program drives, and its main-thread queue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        private static int mainThreadId = Thread.CurrentThread.ManagedThreadId;
        private static bool inFrame;

        // True once Application.Quit has been called; the host then ends its loop (and sends ApplicationQuit).
        public static bool QuitRequested { get; internal set; }

        // Exit code passed to Application.Quit(int).
        public static int QuitExitCode { get; internal set; }

        // True while called on the thread that runs frames.
        public static bool IsMainThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == mainThreadId; }
        }

        // Thread-safe: runs the action on the main thread at the start of the next frame.
        public static void Post(Action action)
        {
            if (action != null)
            {
                posted.Enqueue(action);
            }
        }

        // Number of posted actions still waiting for a frame.
        public static int PendingPosts
        {
            get { return posted.Count; }
        }

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            SceneManager.Register(name, buildIndex, build);
        }

        // Runs one frame: Start, posted work, Update, invokes, coroutines, LateUpdate,
        // end-of-frame coroutines, destroys and a pending scene load; advances Time first.
        // Posted work follows Start as in Unity, where it runs in a dispatcher's Update.
        public static void Frame(float deltaTime)
        {
            if (inFrame)
            {
                throw new InvalidOperationException("EngineHost.Frame called from inside a frame.");
            }
            inFrame = true;
            BecomeMainThread();
            try
            {
                Time.Advance(deltaTime);
                World.RunStarts();
                RunPosted();
                World.RunMessage("FixedUpdate");
                World.RunMessage("Update");
                Scheduler.RunInvokes();
                Scheduler.RunCoroutines(false);
                World.RunMessage("LateUpdate");
                Scheduler.RunCoroutines(true);
                World.FlushDestroys();
                SceneManager.RunPendingLoad();
                World.FlushDestroys();
                keysDown.Clear();
            }
            finally
            {
                inFrame = false;
            }
        }

        // Makes the calling thread the main thread: async code awaited there continues in a later frame, as in Unity.
        public static void BecomeMainThread()
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            if (!(SynchronizationContext.Current is MainThreadContext))
            {
                SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            }
        }

        // Creates objects as a scene load does: Awake/OnEnable run only after build returns, once all exist.
        public static void Build(Action build)
        {
            BecomeMainThread();
            World.Batch(build);
        }

        // Runs n frames of deltaTime seconds.
        public static void RunFrames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(deltaTime);
            }
        }

        // Runs frames of deltaTime until the condition holds or timeoutSeconds of game time pass; returns the condition.
        public static bool RunUntil(Func<bool> condition, float deltaTime, float timeoutSeconds)
        {
            float end = Time.unscaledTime + timeoutSeconds;
            while (!condition())
            {
                if (Time.unscaledTime >= end)
                {
                    return condition();
                }
                Frame(deltaTime);
            }
            return true;
        }

        // Loads a scene right away (outside a frame), as the first scene of a run.
        public static void LoadSceneNow(string sceneName)
        {
            BecomeMainThread();
            SceneManager.LoadScene(sceneName);
            SceneManager.RunPendingLoad();
        }

        public static void LoadSceneNow(int buildIndex)
        {
            BecomeMainThread();
            SceneManager.LoadScene(buildIndex);
            SceneManager.RunPendingLoad();
        }

        // Adds a component whose fields the caller sets before Awake/OnEnable run (as a scene does).
        public static T AddComponent<T>(GameObject gameObject, Action<T> configure) where T : Component
        {
            var c = (T)World.AddComponent(gameObject, typeof(T), false, 0);
            configure?.Invoke(c);
            if (gameObject.activeInHierarchy)
            {
                World.ActivateComponent(c);
            }
            return c;
        }

        // A prefab asset: outside every scene, never active itself; Instantiate makes live copies.
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name);
            World.objects.Remove(go);
            go.isAsset = true;
            World.assetObjects++;
            return go;
        }

        // Makes Resources.Load(path) return the asset (a prefab from CreatePrefab, a ScriptableObject, a Sprite...).
        public static void RegisterResource(string path, Object asset)
        {
            Resources.Register(path, asset);
        }

        // Adds to the object the engine, UI and TMPro components that its project components fetch with
        // GetComponent<T>() and that it lacks (a scene has them on the same object). Call it while building
        // a scene, before Awake runs.
        public static void AddSiblingComponents(GameObject gameObject)
        {
            Siblings.AddTo(gameObject);
        }

        // Sends OnApplicationQuit to every active behaviour.
        public static void ApplicationQuit()
        {
            World.Broadcast("OnApplicationQuit");
        }

        public static void ApplicationFocus(bool hasFocus)
        {
            Application.isFocused = hasFocus;
            World.Broadcast("OnApplicationFocus", hasFocus);
        }

        public static void ApplicationPause(bool paused)
        {
            World.Broadcast("OnApplicationPause", paused);
        }

        // Makes Input.GetKeyDown(key) true during the next frame and GetKey true until ReleaseKey.
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
            keysHeld.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            keysHeld.Remove(key);
        }

        internal static bool IsKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        internal static bool IsKeyHeld(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        internal static bool AnyKeyDown
        {
            get { return keysDown.Count > 0; }
        }

        private static void RunPosted()
        {
            for (int guard = 0; guard < 100000 && posted.TryDequeue(out Action action); guard++)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // Tears down every object, coroutine, invoke, scene and clock (for tests).
        public static void Reset()
        {
            while (posted.TryDequeue(out _))
            {
            }
            World.Reset();
            Scheduler.Reset();
            Resources.Reset();
            Application.OpenedUrls.Clear();
            Screen.orientation = ScreenOrientation.Portrait;
            SceneManager.Reset();
            Time.Reset();
            keysDown.Clear();
            keysHeld.Clear();
            QuitRequested = false;
            QuitExitCode = 0;
            Application.isFocused = true;
            inFrame = false;
        }

        private sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                EngineHost.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim(false);
                Exception error = null;
                EngineHost.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
                if (error != null)
                {
                    throw new TargetInvocationException(error);
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
