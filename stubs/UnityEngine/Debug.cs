// Stand-in for the Unity engine, which can't run here: the console log. Every log is printed; a
// log made on the main thread, the one running the frames, also raises
// Application.logMessageReceived, as the engine does.
using System;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Write(message.ToString(), new StackTrace(1, true).ToString(), LogType.Log);
        }

        public static void LogError(object message)
        {
            Write(message.ToString(), new StackTrace(1, true).ToString(), LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }

        private static void Write(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? condition : type + ": " + condition);
            if (Thread.CurrentThread == Application.mainThread)
            {
                Application.Raise(condition, stackTrace, type);
            }
        }
    }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static Thread mainThread;

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
    }
}
