/*
 * Mutable float x and y pair, at the origin when built without arguments; RecorderHelper tests
 * object bounds against it.
 */
using System.Text;

namespace VelmeDor.U3DAutomation
{
    class Point
    {
        public Point(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Point()
        {
            this.x = 0;
            this.y = 0;
        }

        private float x;
        public float X
        {
            get { return x; }
            set { x = value; }
        }

        private float y;
        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// float.ToString uses the current culture, so 1.5 may print as "x=1,5; y=0".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("x=");
            builder.Append(x.ToString());
            builder.Append("; y=");
            builder.Append(y.ToString());
            return builder.ToString();
        }

    }
}
