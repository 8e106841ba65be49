// Stand-in for the Unity engine, which can't run here: the screen and the touches of the current
// frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Screen
    {
        /// <summary>
        /// Set by the host.
        /// </summary>
        public static int width;
        public static int height;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    /// <summary>
    /// One finger; position in screen pixels with the origin at the bottom left.
    /// </summary>
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Input
    {
        private static List<Touch> injected = new List<Touch>();
        private static Touch[] current = new Touch[0];
        private static object locker = new object();

        /// <summary>
        /// The touches the device delivered before this frame began.
        /// </summary>
        public static Touch[] touches
        {
            get { return current; }
        }

        internal static void Inject(Touch touch)
        {
            lock (locker)
            {
                injected.Add(touch);
            }
        }

        internal static void NextFrame()
        {
            lock (locker)
            {
                current = injected.ToArray();
                injected.Clear();
            }
        }
    }
}
