using UnityEngine;

namespace VelmeDor.U3DAutomation
{
    /// <summary>
    /// The SDK's start: the game puts this on a GameObject. Start opens the command port and
    /// captures the log; every frame runs the next command and records touches; OnGUI draws the
    /// highlight.
    /// </summary>
    public class U3DAutomationBehaviour : MonoBehaviour
    {
        void Start()
        {
            CommandDispatcher.INSTANCE.Start();
            Application.logMessageReceived += CommandHandler.INSTANCE.OnLogMessage;
        }

        void Update()
        {
            CommandHandler.INSTANCE.HandleCommand();
            CommandHandler.INSTANCE.HandleEvent();
        }

        void OnGUI()
        {
            CommandHandler.INSTANCE.OnGUI();
        }
    }
}
