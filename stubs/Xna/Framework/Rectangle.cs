// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Rectangle).
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// An integer rectangle: top-left corner and size.
    /// </summary>
    [Serializable]
    public struct Rectangle : IEquatable<Rectangle>
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public static Rectangle Empty { get { return new Rectangle(); } }

        /// <summary>
        /// The top-left corner; setting it moves the rectangle.
        /// </summary>
        public Point Location
        {
            get { return new Point(this.X, this.Y); }
            set { this.X = value.X; this.Y = value.Y; }
        }

        public static bool operator ==(Rectangle a, Rectangle b)
        {
            return a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(Rectangle a, Rectangle b)
        {
            return !(a == b);
        }

        public bool Equals(Rectangle other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return (obj is Rectangle) && this.Equals((Rectangle)obj);
        }

        public override int GetHashCode()
        {
            return this.X.GetHashCode() + this.Y.GetHashCode() + this.Width.GetHashCode() + this.Height.GetHashCode();
        }
    }
}
