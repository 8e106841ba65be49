// Stand-in for the Unity engine, which can't run here: a scene object with its components. Every
// GameObject made belongs to the one scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private static List<GameObject> all = new List<GameObject>();
        private List<Component> components = new List<Component>();
        private bool activeSelf = true;
        private Transform t;

        public GameObject(string name)
        {
            this.name = name;
            t = AddComponent<Transform>();
            all.Add(this);
        }

        internal static List<GameObject> All
        {
            get { return all; }
        }

        public Transform transform
        {
            get { return t; }
        }

        /// <summary>
        /// Active itself and under active parents.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return activeSelf && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T com = (T)Activator.CreateInstance(typeof(T));
            com.gameObject = this;
            components.Add(com);
            return com;
        }

        public Component GetComponent(Type type)
        {
            Component[] coms = GetComponents(type);
            return coms.Length > 0 ? coms[0] : null;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component com in components)
            {
                if (type.IsInstanceOfType(com))
                {
                    found.Add(com);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method of that name on every MonoBehaviour of this object, as the engine calls
        /// Start, Update and OnGUI. An exception the method throws is logged, as the engine does,
        /// and does not reach the caller.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component com in GetComponents(typeof(MonoBehaviour)))
            {
                MethodInfo method = com.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method == null)
                {
                    continue;
                }
                try
                {
                    method.Invoke(com, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }

        /// <summary>
        /// "/Root/A/B" starts from a root, "A/B" is a B whose parent is an A, and a plain name is
        /// looked up anywhere. Only active objects are found.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] steps = name.Split('/');
            bool fromRoot = name.StartsWith("/");
            foreach (GameObject go in all)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Transform node = go.transform;
                int i = steps.Length - 1;
                while (node != null && i >= (fromRoot ? 1 : 0) && node.name == steps[i])
                {
                    node = node.parent;
                    i--;
                }
                if (i < (fromRoot ? 1 : 0) && (!fromRoot || node == null))
                {
                    return go;
                }
            }
            return null;
        }
    }
}
