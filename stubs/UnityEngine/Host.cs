// Stand-in for the Unity engine, which can't run here. This class is not part of Unity's API: it
// is the stand-in's one hook for the host program that plays the engine's frame loop.
using System.Threading;

namespace UnityEngine
{
    public class Host
    {
        /// <summary>
        /// Called by the host at the start of every frame, on the thread that runs the frames: it
        /// becomes the main thread, the GUI boxes of the frame before are reported, and the touches
        /// the device delivered since then become Input.touches.
        /// </summary>
        public static void NextFrame()
        {
            Application.mainThread = Thread.CurrentThread;
            GUI.EndFrame();
            Input.NextFrame();
        }
    }
}
