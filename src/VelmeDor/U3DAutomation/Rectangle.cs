using System.Text;

namespace VelmeDor.U3DAutomation
{
    /// <summary>
    /// Screen rectangle in pixels with the origin at the top left, as GUI draws it.
    /// </summary>
    class Rectangle
    {
        public float _x;
        public float _y;
        public float _width;
        public float _height;

        public Rectangle(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public float x
        {
            get { return _x; }
        }

        public float y
        {
            get { return _y; }
        }

        public float width
        {
            get { return _width; }
        }

        public float height
        {
            get { return _height; }
        }

        /// <summary>
        /// The edges count as inside.
        /// </summary>
        public bool ContainPt(Point pt)
        {
            return pt.X >= _x && pt.X <= _x + _width && pt.Y >= _y && pt.Y <= _y + _height;
        }

        public UnityEngine.Rect ToRect()
        {
            return new UnityEngine.Rect(_x, _y, _width, _height);
        }

        /// <summary>
        /// Formats as "x=1; y=2; width=3; height=4".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("x=").Append(_x).Append("; y=").Append(_y);
            builder.Append("; width=").Append(_width).Append("; height=").Append(_height);
            return builder.ToString();
        }
    }
}
