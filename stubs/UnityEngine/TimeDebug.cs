// Stand-in for UnityEngine (engine host): Time (a clock the host advances), Debug (one line per message on stdout).
using System;

namespace UnityEngine
{
    public static class Time
    {
        private static float scale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// This moves only when the host advances a frame, as unscaledTime does, while Unity's
        /// realtimeSinceStartup is wall-clock time and also advances within a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set
            {
                if (value < 0f)
                {
                    throw new ArgumentException("Time.timeScale can't be negative.");
                }
                scale = value;
            }
        }

        internal static void Advance(float dt)
        {
            if (dt < 0f)
            {
                dt = 0f;
            }
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
            scale = 1f;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        private static readonly object gate = new object();

        public static void Log(object message)
        {
            Write(LogType.Log, message, null);
        }

        public static void Log(object message, Object context)
        {
            Write(LogType.Log, message, context);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogWarning(object message, Object context)
        {
            Write(LogType.Warning, message, context);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, null);
        }

        public static void LogError(object message, Object context)
        {
            Write(LogType.Error, message, context);
        }

        public static void LogException(Exception exception)
        {
            LogException(exception, null);
        }

        public static void LogException(Exception exception, Object context)
        {
            string text = exception == null ? "null" : exception.GetType().FullName + ": " + exception.Message;
            string where = FirstFrame(exception);
            Write(LogType.Exception, where == null ? text : text + " (" + where + ")", context, exception?.ToString());
        }

        // The innermost stack frame outside the framework, e.g. "at Toast.Hide() in Toast.cs:line 47".
        private static string FirstFrame(Exception exception)
        {
            string trace = exception?.StackTrace;
            if (string.IsNullOrEmpty(trace))
            {
                return null;
            }
            string[] lines = trace.Split('\n');
            string line = lines[0].Trim();
            foreach (string l in lines)
            {
                if (!l.Trim().StartsWith("at System.", StringComparison.Ordinal))
                {
                    line = l.Trim();
                    break;
                }
            }
            int path = line.IndexOf(" in ", StringComparison.Ordinal);
            if (path >= 0)
            {
                int slash = Math.Max(line.LastIndexOf('/'), line.LastIndexOf('\\'));
                if (slash > path)
                {
                    line = line.Substring(0, path + 4) + line.Substring(slash + 1);
                }
            }
            return line;
        }

        /// <summary>
        /// The context object is taken but not used, while in Unity it links the message to that
        /// object in the Editor console.
        /// </summary>
        private static void Write(LogType type, object message, Object context, string stackTrace = null)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix;
            switch (type)
            {
                case LogType.Warning:
                    prefix = "[Warning] ";
                    break;
                case LogType.Error:
                    prefix = "[Error] ";
                    break;
                case LogType.Exception:
                    prefix = "[Exception] ";
                    break;
                case LogType.Assert:
                    prefix = "[Assert] ";
                    break;
                default:
                    prefix = string.Empty;
                    break;
            }
            string line = prefix + text.Replace("\r", "\\r").Replace("\n", "\\n");
            lock (gate)
            {
                Console.Out.WriteLine(line);
            }
            Application.RaiseLog(text, stackTrace ?? string.Empty, type);
        }
    }
}
