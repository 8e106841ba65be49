/*
 * Static helpers sending debug messages to Unity's Debug.Log and errors to Debug.LogError.
 */
using UnityEngine;

namespace VelmeDor.U3DAutomation
{
    class Logger
    {
        public static void d(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void e(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
