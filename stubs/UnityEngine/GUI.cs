// Stand-in for the Unity engine, which can't run here: immediate-mode GUI that renders nothing.
// What a frame draws is observable: a line is printed whenever a frame's boxes differ from the
// frame before.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class GUI
    {
        private static List<Rect> drawn = new List<Rect>();
        private static string lastFrame = "";

        public static void Box(Rect position, string text)
        {
            drawn.Add(position);
        }

        internal static void EndFrame()
        {
            string boxes = "";
            foreach (Rect r in drawn)
            {
                boxes += string.Format(CultureInfo.InvariantCulture, " [{0}, {1}, {2}, {3}]", r.x, r.y, r.width, r.height);
            }
            drawn.Clear();
            if (boxes != lastFrame)
            {
                Console.WriteLine("GUI.Box:" + (boxes.Length == 0 ? " none" : boxes));
                lastFrame = boxes;
            }
        }
    }
}
