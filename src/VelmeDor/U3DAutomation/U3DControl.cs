using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using DalvaNor;

namespace VelmeDor.U3DAutomation
{
    /// <summary>
    /// Reads and changes the UI state of one GameObject. The game's UI components (UILabel,
    /// UISprite, UIButton, ...) are found by class name through reflection, so the SDK does not
    /// depend on the UI library's assembly.
    /// </summary>
    class U3DControl
    {
        private GameObject obj;

        private U3DControl(GameObject obj)
        {
            this.obj = obj;
        }

        public static U3DControl GetU3DControl(GameObject obj)
        {
            return new U3DControl(obj);
        }

        public static bool IsRoot(GameObject obj)
        {
            return obj.transform.parent == null;
        }

        /// <summary>
        /// Whether obj has a UI component of one of the kinds; "Event Listener" names the class
        /// UIEventListener.
        /// </summary>
        public static bool IsNGUIType(GameObject obj, string[] kinds)
        {
            foreach (string kind in kinds)
            {
                if (FindComponent(obj, "UI" + kind.Replace(" ", "")) != null)
                {
                    return true;
                }
            }
            return false;
        }

        public Rectangle GetBound()
        {
            return GetBound(null);
        }

        /// <summary>
        /// The BoxCollider's box as the camera (Camera.main when null) shows it, in screen pixels
        /// with the origin at the top left; null without a collider or a camera.
        /// </summary>
        public Rectangle GetBound(Camera camera)
        {
            BoxCollider collider = (BoxCollider)obj.GetComponent(typeof(BoxCollider));
            if (camera == null)
            {
                camera = Camera.main;
            }
            if (collider == null || camera == null)
            {
                return null;
            }
            // Screen points have their origin at the bottom left.
            Vector3 min = camera.WorldToScreenPoint(collider.bounds.min);
            Vector3 max = camera.WorldToScreenPoint(collider.bounds.max);
            return new Rectangle(min.x, Screen.height - max.y, max.x - min.x, max.y - min.y);
        }

        public U3DResult GetText()
        {
            return GetProperty("UILabel", "text");
        }

        public U3DResult SetText(string text)
        {
            U3DResult result = new U3DResult();
            Component label = FindComponent(obj, "UILabel");
            if (label == null)
            {
                result.Result = ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                return result;
            }
            FieldInfo field = label.GetType().GetField("text");
            if (field != null)
            {
                field.SetValue(label, text);
            }
            else
            {
                label.GetType().GetProperty("text").SetValue(label, text, null);
            }
            return result;
        }

        public U3DResult GetImage()
        {
            return GetProperty("UISprite", "spriteName");
        }

        /// <summary>
        /// The class names of the object's components, comma-separated.
        /// </summary>
        public U3DResult GetObjectType()
        {
            U3DResult result = new U3DResult();
            StringBuilder names = new StringBuilder();
            foreach (Component com in obj.GetComponents(typeof(Component)))
            {
                if (com != null)
                {
                    names.Append(names.Length > 0 ? "," : "").Append(com.GetType().Name);
                }
            }
            result.StringValue = names.ToString();
            return result;
        }

        /// <summary>
        /// Active in the hierarchy, with no disabled widget; an object with no widget, such as a
        /// container, is visible.
        /// </summary>
        public U3DResult IsVisible()
        {
            U3DResult result = new U3DResult();
            result.BoolValue = obj.activeInHierarchy;
            foreach (Component com in obj.GetComponents(typeof(Behaviour)))
            {
                if (IsWidget(com.GetType()) && !((Behaviour)com).enabled)
                {
                    result.BoolValue = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Whether the object takes input: active, and a button's isEnabled where it has one,
        /// else no disabled collider.
        /// </summary>
        public U3DResult IsEnable()
        {
            U3DResult result = new U3DResult();
            Component button = FindComponent(obj, "UIButton");
            Collider collider = (Collider)obj.GetComponent(typeof(Collider));
            object enabled;
            if (!obj.activeInHierarchy)
            {
                result.BoolValue = false;
            }
            else if (button != null && ReadMember(button, "isEnabled", out enabled))
            {
                result.BoolValue = (bool)enabled;
            }
            else
            {
                result.BoolValue = collider == null || collider.enabled;
            }
            return result;
        }

        /// <summary>
        /// The public field or property attr of the component whose class is named component. A
        /// null value reads as "". Either missing gives AT_ERR_NOT_SUPPORT_METHOD.
        /// </summary>
        public U3DResult GetProperty(string component, string attr)
        {
            U3DResult result = new U3DResult();
            Component com = FindComponent(obj, component);
            object value;
            if (com == null || !ReadMember(com, attr, out value))
            {
                result.Result = ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                return result;
            }
            result.Value = (value == null) ? "" : value;
            result.StringValue = result.Value.ToString();
            return result;
        }

        private static Component FindComponent(GameObject obj, string className)
        {
            foreach (Component com in obj.GetComponents(typeof(Component)))
            {
                if (com != null && com.GetType().Name == className)
                {
                    return com;
                }
            }
            return null;
        }

        private static bool ReadMember(object target, string name, out object value)
        {
            value = null;
            FieldInfo field = target.GetType().GetField(name);
            PropertyInfo property = target.GetType().GetProperty(name);
            if (field != null)
            {
                value = field.GetValue(target);
            }
            else if (property != null && property.CanRead)
            {
                value = property.GetValue(target, null);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The UI library's drawn elements derive from UIWidget.
        /// </summary>
        private static bool IsWidget(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                if (type.Name == "UIWidget")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
