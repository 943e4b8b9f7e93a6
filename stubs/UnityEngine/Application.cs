// Stand-in for UnityEngine's Application, Debug and Time: paths/platform from PlayerLoop.Configure, log lines on the console, simulated time.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for the engine's application, logging, timing, screen and device queries with
    /// static fields: platform and paths are settable internal fields, log calls write to the
    /// console, and time moves only when a frame begins.
    /// </summary>
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public class Application
    {
        internal static RuntimePlatform s_Platform = RuntimePlatform.WindowsPlayer;
        internal static string s_StreamingAssetsPath = Path.Combine("Assets", "StreamingAssets");
        internal static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin-persistent");

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback s_LogCallback;
        internal static int s_MainThread;

        // One handler (null removes it); Debug calls it for messages logged on the frame loop's thread.
        public static void RegisterLogCallback(LogCallback handler)
        {
            s_LogCallback = handler;
        }

        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return s_Platform; } }
        public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }

        // Carried out at the end of the current frame: every root object not marked DontDestroyOnLoad is destroyed.
        public static void LoadLevel(string name)
        {
            PlayerLoop.RequestLoadLevel(name);
        }

        public static void OpenURL(string url)
        {
            PlayerLoop.LastOpenedURL = url;
            Debug.Log("Application.OpenURL " + url);
        }
    }

    // One Console.Out line per call: "[Log] msg", "[Warning] msg", "[Error] msg", "[Exception] <exception text>";
    // then the Application log callback, if one is registered.
    public class Debug
    {
        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine("[" + type + "] " + text);
            Application.LogCallback cb = Application.s_LogCallback;
            int main = Application.s_MainThread;
            if (cb != null && (main == 0 || main == Environment.CurrentManagedThreadId))
            {
                cb(type == LogType.Exception && message is Exception e ? e.GetType().Name + ": " + e.Message : text, stackTrace ?? "", type);
            }
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message, null);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, null);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception, exception.StackTrace);
        }

        /// <summary>
        /// Draws nothing in this stub; Unity draws a line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    // Each PlayerLoop.RunFrame advances time by a fixed 1/30 s, scaled by timeScale.
    public class Time
    {
        internal const float FrameTime = 1f / 30f;
        static float s_Time, s_Real, s_Scale = 1f;
        static int s_Frame;

        public static float deltaTime { get { return FrameTime * s_Scale; } }
        public static float time { get { return s_Time; } }
        public static float realtimeSinceStartup { get { return s_Real; } }
        public static int frameCount { get { return s_Frame; } }

        public static float timeScale
        {
            get { return s_Scale; }
            set { s_Scale = value; }
        }

        internal static void BeginFrame()
        {
            s_Frame++;
            if (s_Frame > 1)
            {
                s_Time += deltaTime;
                s_Real += FrameTime;
            }
        }

        internal static void Reset()
        {
            s_Time = 0f;
            s_Real = 0f;
            s_Scale = 1f;
            s_Frame = 0;
        }
    }

    public class Screen
    {
        const int DefaultWidth = 1280, DefaultHeight = 720;
        static int s_Width = DefaultWidth, s_Height = DefaultHeight;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }

        /// <summary>
        /// Only records the size here; nothing is resized and fullscreen is ignored.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }

        internal static void Reset()
        {
            s_Width = DefaultWidth;
            s_Height = DefaultHeight;
        }
    }

    public class SystemInfo
    {
        /// <summary>
        /// Fixed strings and sizes here, where Unity reports the actual device and GPU.
        /// </summary>
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize { get { return 4096; } }
    }

    public class QualitySettings : Object
    {
        const int DefaultLevel = 3;
        static int s_Level = DefaultLevel;
        static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };

        public static string[] names { get { return s_Names; } }

        public static int GetQualityLevel()
        {
            return s_Level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            s_Level = index;
        }

        internal static void Reset()
        {
            s_Level = DefaultLevel;
        }
    }
}
