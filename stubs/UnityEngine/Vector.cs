// Stand-in for the Unity engine, which can't run here: the value types the SDK and the example
// use.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// An axis-aligned box.
    /// </summary>
    public struct Bounds
    {
        private Vector3 c;
        private Vector3 s;

        public Bounds(Vector3 center, Vector3 size)
        {
            c = center;
            s = size;
        }

        public Vector3 min
        {
            get { return new Vector3(c.x - s.x / 2, c.y - s.y / 2, c.z - s.z / 2); }
        }

        public Vector3 max
        {
            get { return new Vector3(c.x + s.x / 2, c.y + s.y / 2, c.z + s.z / 2); }
        }
    }
}
