// Stand-in for UnityEngine (engine host): Application, Screen, SystemInfo (read from this machine), Input, Handheld.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        private static bool focused = true;

        public static bool isFocused
        {
            get { return focused; }
            internal set { focused = value; }
        }

        // Addresses passed to OpenURL, in order (the host may show or check them).
        public static readonly List<string> OpenedUrls = new List<string>();

        public static RuntimePlatform platform
        {
            get
            {
                // Unity reports the platform the player runs as; here UNITY_PLATFORM wins when
                // Enum.TryParse accepts it (by name in any case, or by number), else the host OS
                // picks a Player value and never an Editor one.
                string env = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                if (!string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out RuntimePlatform p))
                {
                    return p;
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    return RuntimePlatform.OSXPlayer;
                }
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// Settable here and taken from UNITY_APP_VERSION, else "1.0"; Unity's is read-only and
        /// comes from the project settings.
        /// </summary>
        public static string version { get; set; } = Environment.GetEnvironmentVariable("UNITY_APP_VERSION") ?? "1.0";

        public static string productName { get; set; } = Environment.GetEnvironmentVariable("UNITY_PRODUCT_NAME") ?? (Assembly.GetEntryAssembly()?.GetName().Name ?? "Game");

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(HomeDirectory(), ".local", "share", "unity-standin", Sanitize(productName));
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // Whether this machine has a network interface that is up other than loopback.
        public static NetworkReachability internetReachability
        {
            get
            {
                // ReachableViaCarrierDataNetwork only ever comes from UNITY_REACHABILITY, and an
                // interface enumeration that throws counts as reachable rather than NotReachable.
                string env = Environment.GetEnvironmentVariable("UNITY_REACHABILITY");
                if (!string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out NetworkReachability forced))
                {
                    return forced;
                }
                try
                {
                    foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        {
                            return NetworkReachability.ReachableViaLocalAreaNetwork;
                        }
                    }
                    // Only loopback: the game's servers run on this machine, so loopback counts as reachable.
                    return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        ? NetworkReachability.ReachableViaLocalAreaNetwork
                        : NetworkReachability.NotReachable;
                }
                catch (Exception)
                {
                    return NetworkReachability.ReachableViaLocalAreaNetwork;
                }
            }
        }

        public static void OpenURL(string url)
        {
            // Nothing is opened here, unlike Unity, which hands the address to the system; it is
            // only recorded and written to standard output.
            OpenedUrls.Add(url);
            Console.Out.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Quit(0);
        }

        public static void Quit(int exitCode)
        {
            // Nothing exits here, unlike a Unity player, which ends the application; the request
            // and exit code are only stored on EngineHost.
            EngineHost.QuitRequested = true;
            EngineHost.QuitExitCode = exitCode;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            LogCallback handlers = logMessageReceived;
            if (handlers == null)
            {
                return;
            }
            if (EngineHost.IsMainThread)
            {
                handlers(condition, stackTrace, type);
            }
            else
            {
                EngineHost.Post(() => handlers(condition, stackTrace, type));
            }
        }

        internal static string HomeDirectory()
        {
            string home = Environment.GetEnvironmentVariable("HOME");
            if (string.IsNullOrEmpty(home))
            {
                home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
            return string.IsNullOrEmpty(home) ? Path.GetTempPath() : home;
        }

        private static string Sanitize(string s)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                s = s.Replace(c, '_');
            }
            return s;
        }
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }

        public int refreshRate { get; set; }

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    // A virtual screen; its size comes from UNITY_SCREEN ("WIDTHxHEIGHT"), 1080x1920 by default, and
    // width and height follow the orientation (the longer side is the width in landscape).
    public static class Screen
    {
        private static int shortSide = Math.Min(ReadSize(0, 1080), ReadSize(1, 1920));
        private static int longSide = Math.Max(ReadSize(0, 1080), ReadSize(1, 1920));

        private static int ReadSize(int part, int fallback)
        {
            string env = Environment.GetEnvironmentVariable("UNITY_SCREEN");
            if (!string.IsNullOrEmpty(env))
            {
                string[] p = env.ToLowerInvariant().Split('x');
                if (p.Length == 2 && int.TryParse(p[part], out int v) && v > 0)
                {
                    return v;
                }
            }
            return fallback;
        }

        private static bool Landscape
        {
            get { return orientation == ScreenOrientation.LandscapeLeft || orientation == ScreenOrientation.LandscapeRight; }
        }

        public static int width
        {
            get { return Landscape ? longSide : shortSide; }
        }

        public static int height
        {
            get { return Landscape ? shortSide : longSide; }
        }

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static Resolution currentResolution
        {
            // The refresh rate is always 60 here, whatever the display reports.
            get { return new Resolution { width = width, height = height, refreshRate = 60 }; }
        }
    }


    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return ReadFirst("/sys/devices/virtual/dmi/id/product_name") ?? RuntimeInformation.OSDescription; }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription + " (" + RuntimeInformation.OSArchitecture + ")"; }
        }

        public static string processorType
        {
            get
            {
                string cpu = null;
                try
                {
                    if (File.Exists("/proc/cpuinfo"))
                    {
                        cpu = File.ReadLines("/proc/cpuinfo")
                            .Where(l => l.StartsWith("model name", StringComparison.Ordinal))
                            .Select(l => l.Substring(l.IndexOf(':') + 1).Trim())
                            .FirstOrDefault();
                    }
                }
                catch (Exception)
                {
                    cpu = null;
                }
                return cpu ?? RuntimeInformation.ProcessArchitecture.ToString();
            }
        }

        // Total memory in megabytes.
        public static int systemMemorySize
        {
            get
            {
                try
                {
                    if (File.Exists("/proc/meminfo"))
                    {
                        string line = File.ReadLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:", StringComparison.Ordinal));
                        if (line != null)
                        {
                            string kb = new string(line.Where(char.IsDigit).ToArray());
                            return (int)(long.Parse(kb) / 1024);
                        }
                    }
                }
                catch (Exception)
                {
                }
                return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
            }
        }

        // A stable id for this machine: /etc/machine-id if present, else a hash of machine and user names.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = ReadFirst("/etc/machine-id") ?? ReadFirst("/var/lib/dbus/machine-id");
                if (string.IsNullOrEmpty(id))
                {
                    using var sha = SHA1.Create();
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    id = string.Concat(hash.Select(b => b.ToString("x2")));
                }
                return id;
            }
        }

        private static string ReadFirst(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    string s = File.ReadAllText(path).Trim();
                    return s.Length == 0 ? null : s;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }

    public static class Handheld
    {
        // Number of Vibrate calls so far (nothing vibrates here).
        public static int VibrateCount { get; private set; }

        public static void Vibrate()
        {
            VibrateCount++;
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.IsKeyDown(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return EngineHost.IsKeyHeld(key);
        }
    }

    /// <summary>
    /// Only five of Unity's key codes exist here; their numbers match Unity's.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32
    }
}
