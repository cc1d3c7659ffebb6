// Stand-in for UnityEngine's Debug: log lines go to standard error (standard output belongs to the screen text).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message ?? "Null");
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + (message ?? "Null"));
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.Error.WriteLine(string.Format(format, args));
        }
    }
}
