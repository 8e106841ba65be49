// Stand-in for the Unity engine, which can't run here: components, the transform hierarchy,
// colliders and the camera, with the members the SDK and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        /// <summary>
        /// A component has the name of its GameObject.
        /// </summary>
        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private List<Transform> children = new List<Transform>();

        /// <summary>
        /// World position; moving a parent does not move its children.
        /// </summary>
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public void SetParent(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        /// <summary>
        /// Centre relative to the transform's position, and size, in world units.
        /// </summary>
        public Vector3 center;
        public Vector3 size;

        /// <summary>
        /// The box in world space.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 p = transform.position;
                return new Bounds(new Vector3(p.x + center.x, p.y + center.y, p.z + center.z), size);
            }
        }
    }

    /// <summary>
    /// An orthographic camera looking down the z axis from its transform's position.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Half the height of the view in world units.
        /// </summary>
        public float orthographicSize = 5;

        /// <summary>
        /// The first enabled camera in the scene.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
                {
                    if (camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Screen pixels with the origin at the bottom left; z is the distance from the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float scale = Screen.height / (2 * orthographicSize);
            return new Vector3((position.x - eye.x) * scale + Screen.width / 2f,
                (position.y - eye.y) * scale + Screen.height / 2f, position.z - eye.z);
        }
    }
}
