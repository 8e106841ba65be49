using UnityEngine;

namespace VelmeDor.U3DAutomation
{
    /// <summary>
    /// Injects touches into the game's window as Android motion events, through Android's
    /// Instrumentation. Points are screen pixels with the origin at the top left.
    /// </summary>
    class AndroidRobot
    {
        private static AndroidRobot instance = new AndroidRobot();
        public static AndroidRobot INSTANCE { get { return instance; } }

        private AndroidJavaObject instrumentation;
        /// <summary>
        /// Uptime of the last ACTION_DOWN, which every event of the gesture carries.
        /// </summary>
        private long downTime;

        public void TouchDown(float x, float y)
        {
            Inject(MotionEventAction.ACTION_DOWN, x, y);
        }

        public void TouchMove(float x, float y)
        {
            Inject(MotionEventAction.ACTION_MOVE, x, y);
        }

        public void TouchUp(float x, float y)
        {
            Inject(MotionEventAction.ACTION_UP, x, y);
        }

        /// <summary>
        /// The centre of the object's bound as the camera (Camera.main when null) shows it; null
        /// where it has no bound.
        /// </summary>
        public static Point GetTouchPoint(Camera camera, GameObject obj)
        {
            Rectangle r = U3DControl.GetU3DControl(obj).GetBound(camera);
            if (r == null)
            {
                return null;
            }
            return new Point(r.x + r.width / 2, r.y + r.height / 2);
        }

        private void Inject(MotionEventAction action, float x, float y)
        {
            if (instrumentation == null)
            {
                instrumentation = new AndroidJavaObject("android.app.Instrumentation");
            }
            AndroidJavaClass clock = new AndroidJavaClass("android.os.SystemClock");
            long now = clock.CallStatic<long>("uptimeMillis");
            if (action == MotionEventAction.ACTION_DOWN)
            {
                downTime = now;
            }
            AndroidJavaClass motionEvent = new AndroidJavaClass("android.view.MotionEvent");
            AndroidJavaObject evt = motionEvent.CallStatic<AndroidJavaObject>("obtain", downTime, now, (int)action, x, y, 0);
            instrumentation.Call("sendPointerSync", evt);
            evt.Call("recycle");
        }
    }
}
