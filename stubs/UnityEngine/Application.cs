// Stand-in for Unity's Application, RuntimePlatform and Debug: settings from environment variables, log to stdout.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1, IPhonePlayer = 8, Android = 11
    }

    public static class Application
    {
        // Recorded for the host and tests (stand-in only).
        public static bool QuitRequested;

        private static string Env(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        public static RuntimePlatform platform =>
            Enum.TryParse(Env("UNITY_PLATFORM", ""), true, out RuntimePlatform p) ? p : RuntimePlatform.Android;

        public static string identifier => Env("UNITY_IDENTIFIER", "com.calsalio.veldavik");

        public static string persistentDataPath
        {
            get
            {
                var path = Env("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "calsalio-data"));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isEditor => false;

        /// <summary>
        /// Only logs the URL; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
        }

        /// <summary>
        /// Logs and sets QuitRequested, where Unity's Quit ends the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("[Application] Quit");
            QuitRequested = true;
        }
    }

    public static class Debug
    {
        private static void Write(string prefix, object message) => Console.WriteLine(prefix + (message ?? "Null"));

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));

        /// <summary>
        /// Keeps only the first stack-trace line, where Unity logs the whole trace.
        /// </summary>
        public static void LogException(Exception e) =>
            Write("Error: ", $"{e.GetType().FullName}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}");
    }
}
