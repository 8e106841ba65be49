// Stand-in for the Unity engine's Java bridge, which here stands in for the phone as well: it
// knows the Android classes the SDK calls. An injected motion event is printed and handed to the
// game as a touch of the next frame, as a phone would.
using System;
using System.Diagnostics;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private static Stopwatch uptime = Stopwatch.StartNew();
        private static string[] actions = { "down", "up", "move" };
        protected string className;
        private object[] fields;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (className != "android.app.Instrumentation" && className != "android.os.SystemClock"
                && className != "android.view.MotionEvent")
            {
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            }
            this.className = className;
            fields = args;
        }

        public void Call(string methodName, params object[] args)
        {
            if (className == "android.app.Instrumentation" && methodName == "sendPointerSync")
            {
                SendPointer(((AndroidJavaObject)args[0]).fields);
            }
            else if (!(className == "android.view.MotionEvent" && methodName == "recycle"))
            {
                throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
            }
        }

        protected object CallStaticMethod(string methodName, object[] args)
        {
            if (className == "android.os.SystemClock" && methodName == "uptimeMillis")
            {
                return uptime.ElapsedMilliseconds;
            }
            if (className == "android.view.MotionEvent" && methodName == "obtain")
            {
                // downTime, eventTime, action, x, y, metaState
                return new AndroidJavaObject(className, args);
            }
            throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
        }

        /// <summary>
        /// x and y are screen pixels with the origin at the top left, as Android has them.
        /// </summary>
        private static void SendPointer(object[] motionEvent)
        {
            int action = Convert.ToInt32(motionEvent[2]);
            float x = Convert.ToSingle(motionEvent[3]);
            float y = Convert.ToSingle(motionEvent[4]);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "device: touch {0} at ({1}, {2})", actions[action], x, y));
            Touch touch = new Touch();
            touch.phase = action == 0 ? TouchPhase.Began : (action == 1 ? TouchPhase.Ended : TouchPhase.Moved);
            touch.position = new Vector2(x, Screen.height - y);
            Input.Inject(touch);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)CallStaticMethod(methodName, args);
        }
    }
}
