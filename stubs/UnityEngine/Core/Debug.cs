// Stand-in for Unity's UnityEngine.Debug (headless engine stand-in: the log goes to standard output).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return Application.isDebugBuild; }
        }

        /// Host and tests: where the log lines go (standard output by default).
        public static Action<string> Sink = Console.WriteLine;

        public static void Log(object message)
        {
            Sink(message?.ToString() ?? "Null");
        }

        public static void LogWarning(object message)
        {
            Sink("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Sink("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Sink("Exception: " + exception);
        }
    }
}
