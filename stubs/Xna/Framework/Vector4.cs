// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Vector4).
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A vector with four components.
    /// </summary>
    [Serializable]
    public struct Vector4 : IEquatable<Vector4>
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.W = w;
        }

        public Vector4(Vector3 value, float w)
        {
            this.X = value.X;
            this.Y = value.Y;
            this.Z = value.Z;
            this.W = w;
        }

        public static Vector4 Zero { get { return new Vector4(0f, 0f, 0f, 0f); } }
        public static Vector4 One { get { return new Vector4(1f, 1f, 1f, 1f); } }

        /// <summary>
        /// Component-wise product.
        /// </summary>
        public static void Multiply(ref Vector4 value1, ref Vector4 value2, out Vector4 result)
        {
            result = new Vector4(value1.X * value2.X, value1.Y * value2.Y, value1.Z * value2.Z, value1.W * value2.W);
        }

        /// <summary>
        /// Transforms the point (X, Y, 0, 1) by a matrix.
        /// </summary>
        public static Vector4 Transform(Vector2 position, Matrix matrix)
        {
            return Transform(new Vector4(position.X, position.Y, 0f, 1f), matrix);
        }

        /// <summary>
        /// Transforms the point (X, Y, Z, 1) by a matrix.
        /// </summary>
        public static Vector4 Transform(Vector3 position, Matrix matrix)
        {
            return Transform(new Vector4(position, 1f), matrix);
        }

        /// <summary>
        /// This overload is private in this stub, while XNA exposes Transform(Vector4, Matrix)
        /// publicly.
        /// </summary>
        private static Vector4 Transform(Vector4 v, Matrix m)
        {
            return new Vector4(
                v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + v.W * m.M41,
                v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + v.W * m.M42,
                v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + v.W * m.M43,
                v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + v.W * m.M44);
        }

        public static bool operator ==(Vector4 value1, Vector4 value2)
        {
            return value1.X == value2.X && value1.Y == value2.Y && value1.Z == value2.Z && value1.W == value2.W;
        }

        public static bool operator !=(Vector4 value1, Vector4 value2)
        {
            return !(value1 == value2);
        }

        public bool Equals(Vector4 other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return (obj is Vector4) && this.Equals((Vector4)obj);
        }

        public override int GetHashCode()
        {
            return this.X.GetHashCode() + this.Y.GetHashCode() + this.Z.GetHashCode() + this.W.GetHashCode();
        }
    }
}
