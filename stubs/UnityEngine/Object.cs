// Stand-in for the Unity engine, which can't run here: the base of every scene object, with the
// members the SDK and the example call.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int lastInstanceID = 0;
        private int instanceID;
        private string objectName;

        public Object()
        {
            instanceID = Interlocked.Increment(ref lastInstanceID);
        }

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Unique per object, never 0.
        /// </summary>
        public int GetInstanceID()
        {
            return instanceID;
        }

        /// <summary>
        /// The GameObjects and components of that type on objects active in the hierarchy, in the
        /// order the GameObjects were made. The array's element type is the type asked for.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.All)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component com in go.GetComponents(type))
                {
                    found.Add(com);
                }
            }
            Object[] result = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(result);
            return result;
        }
    }
}
