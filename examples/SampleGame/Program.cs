// The example game: it plays the Unity engine's part over the stand-in engine (the screen, a
// camera, a small scene and the frame loop), with the SDK's MonoBehaviour on a GameObject, until
// the process ends.
using System.Threading;
using UnityEngine;
using VelmeDor.U3DAutomation;

namespace SampleGame
{
    public class Program
    {
        public static void Main()
        {
            GameObject sdk = BuildScene();
            Host.NextFrame();
            sdk.SendMessage("Start");
            while (true)
            {
                sdk.SendMessage("Update");
                sdk.SendMessage("OnGUI");
                Thread.Sleep(16);
                Host.NextFrame();
            }
        }

        /// <summary>
        /// A 1280 x 720 screen whose camera shows one world unit as one pixel, the origin at the
        /// centre. Returns the GameObject that carries the SDK.
        /// </summary>
        public static GameObject BuildScene()
        {
            Screen.width = 1280;
            Screen.height = 720;
            GameObject sdk = new GameObject("Camera");
            sdk.AddComponent<Camera>().orthographicSize = 360;
            sdk.transform.position = new Vector3(0, 0, -10);
            sdk.AddComponent<U3DAutomationBehaviour>();

            GameObject panel = Add("Panel", new GameObject("UIRoot"), 0, 0, 1280, 720);
            Add("Title", panel).AddComponent<UILabel>().text = "Main Menu";
            AddButton(panel, -300, 100, "btn_start", "Start");
            AddButton(panel, 300, 100, "btn_options", "Options");
            Add("Toggle", panel, -300, -100, 200, 80).AddComponent<UIToggle>();
            Add("Listener", panel, 300, -100, 200, 80).AddComponent<UIEventListener>();
            GameObject hidden = Add("Hidden", panel, -300, -100, 50, 50);
            hidden.AddComponent<UIButton>();
            hidden.SetActive(false);
            GameObject disabled = Add("Disabled", panel, 0, -250, 200, 80);
            disabled.AddComponent<UIButton>();
            ((BoxCollider)disabled.GetComponent(typeof(BoxCollider))).enabled = false;
            return sdk;
        }

        private static void AddButton(GameObject parent, float x, float y, string sprite, string text)
        {
            GameObject button = Add("Button", parent, x, y, 200, 80);
            button.AddComponent<UIButton>();
            button.AddComponent<UISprite>().spriteName = sprite;
            Add("Label", button).AddComponent<UILabel>().text = text;
        }

        private static GameObject Add(string name, GameObject parent)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(parent.transform);
            obj.transform.position = parent.transform.position;
            return obj;
        }

        /// <summary>
        /// A child at (x, y) with a width x height BoxCollider.
        /// </summary>
        private static GameObject Add(string name, GameObject parent, float x, float y, float width, float height)
        {
            GameObject obj = Add(name, parent);
            obj.transform.position = new Vector3(x, y, 0);
            obj.AddComponent<BoxCollider>().size = new Vector3(width, height, 0);
            return obj;
        }
    }
}
