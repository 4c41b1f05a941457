// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Matrix).
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A 4x4 matrix for row vectors (v * M), right-handed as XNA: the translation sits in M41..M43.
    /// </summary>
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        public float M11;
        public float M12;
        public float M13;
        public float M14;
        public float M21;
        public float M22;
        public float M23;
        public float M24;
        public float M31;
        public float M32;
        public float M33;
        public float M34;
        public float M41;
        public float M42;
        public float M43;
        public float M44;

        public Matrix(float m11, float m12, float m13, float m14, float m21, float m22, float m23, float m24,
            float m31, float m32, float m33, float m34, float m41, float m42, float m43, float m44)
        {
            this.M11 = m11; this.M12 = m12; this.M13 = m13; this.M14 = m14;
            this.M21 = m21; this.M22 = m22; this.M23 = m23; this.M24 = m24;
            this.M31 = m31; this.M32 = m32; this.M33 = m33; this.M34 = m34;
            this.M41 = m41; this.M42 = m42; this.M43 = m43; this.M44 = m44;
        }

        public static Matrix Identity
        {
            get { return new Matrix(1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f); }
        }

        public Vector3 Translation
        {
            get { return new Vector3(this.M41, this.M42, this.M43); }
            set { this.M41 = value.X; this.M42 = value.Y; this.M43 = value.Z; }
        }

        /// <summary>
        /// The negated third row (XNA's forward is -Z).
        /// </summary>
        public Vector3 Forward
        {
            get { return new Vector3(-this.M31, -this.M32, -this.M33); }
        }

        public Vector3 Up
        {
            get { return new Vector3(this.M21, this.M22, this.M23); }
        }

        public static void Multiply(ref Matrix matrix1, ref Matrix matrix2, out Matrix result)
        {
            Matrix a = matrix1, b = matrix2;
            result = new Matrix(
                a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41,
                a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42,
                a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43,
                a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41,
                a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42,
                a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43,
                a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41,
                a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42,
                a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43,
                a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41,
                a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42,
                a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43,
                a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44);
        }

        public static void Transpose(ref Matrix matrix, out Matrix result)
        {
            Matrix m = matrix;
            result = new Matrix(
                m.M11, m.M21, m.M31, m.M41,
                m.M12, m.M22, m.M32, m.M42,
                m.M13, m.M23, m.M33, m.M43,
                m.M14, m.M24, m.M34, m.M44);
        }

        /// <summary>
        /// The inverse through 2x2 sub-determinants; a singular matrix gives infinite or NaN entries.
        /// </summary>
        public static void Invert(ref Matrix matrix, out Matrix result)
        {
            Matrix m = matrix;
            float a0 = m.M11 * m.M22 - m.M12 * m.M21;
            float a1 = m.M11 * m.M23 - m.M13 * m.M21;
            float a2 = m.M11 * m.M24 - m.M14 * m.M21;
            float a3 = m.M12 * m.M23 - m.M13 * m.M22;
            float a4 = m.M12 * m.M24 - m.M14 * m.M22;
            float a5 = m.M13 * m.M24 - m.M14 * m.M23;
            float b0 = m.M31 * m.M42 - m.M32 * m.M41;
            float b1 = m.M31 * m.M43 - m.M33 * m.M41;
            float b2 = m.M31 * m.M44 - m.M34 * m.M41;
            float b3 = m.M32 * m.M43 - m.M33 * m.M42;
            float b4 = m.M32 * m.M44 - m.M34 * m.M42;
            float b5 = m.M33 * m.M44 - m.M34 * m.M43;
            float inv = 1f / (a0 * b5 - a1 * b4 + a2 * b3 + a3 * b2 - a4 * b1 + a5 * b0);

            result = new Matrix(
                (m.M22 * b5 - m.M23 * b4 + m.M24 * b3) * inv,
                (-m.M12 * b5 + m.M13 * b4 - m.M14 * b3) * inv,
                (m.M42 * a5 - m.M43 * a4 + m.M44 * a3) * inv,
                (-m.M32 * a5 + m.M33 * a4 - m.M34 * a3) * inv,
                (-m.M21 * b5 + m.M23 * b2 - m.M24 * b1) * inv,
                (m.M11 * b5 - m.M13 * b2 + m.M14 * b1) * inv,
                (-m.M41 * a5 + m.M43 * a2 - m.M44 * a1) * inv,
                (m.M31 * a5 - m.M33 * a2 + m.M34 * a1) * inv,
                (m.M21 * b4 - m.M22 * b2 + m.M24 * b0) * inv,
                (-m.M11 * b4 + m.M12 * b2 - m.M14 * b0) * inv,
                (m.M41 * a4 - m.M42 * a2 + m.M44 * a0) * inv,
                (-m.M31 * a4 + m.M32 * a2 - m.M34 * a0) * inv,
                (-m.M21 * b3 + m.M22 * b1 - m.M23 * b0) * inv,
                (m.M11 * b3 - m.M12 * b1 + m.M13 * b0) * inv,
                (-m.M41 * a3 + m.M42 * a1 - m.M43 * a0) * inv,
                (m.M31 * a3 - m.M32 * a1 + m.M33 * a0) * inv);
        }

        public static void CreateTranslation(ref Vector3 position, out Matrix result)
        {
            result = Identity;
            result.M41 = position.X;
            result.M42 = position.Y;
            result.M43 = position.Z;
        }

        public static void CreateScale(ref Vector3 scales, out Matrix result)
        {
            result = Identity;
            result.M11 = scales.X;
            result.M22 = scales.Y;
            result.M33 = scales.Z;
        }

        /// <summary>
        /// A rotation of angle radians around axis (a unit vector).
        /// </summary>
        public static Matrix CreateFromAxisAngle(Vector3 axis, float angle)
        {
            float x = axis.X, y = axis.Y, z = axis.Z;
            float s = (float)Math.Sin(angle), c = (float)Math.Cos(angle);
            float xx = x * x, yy = y * y, zz = z * z, xy = x * y, xz = x * z, yz = y * z;

            Matrix result = Identity;
            result.M11 = xx + c * (1f - xx);
            result.M12 = xy - c * xy + s * z;
            result.M13 = xz - c * xz - s * y;
            result.M21 = xy - c * xy - s * z;
            result.M22 = yy + c * (1f - yy);
            result.M23 = yz - c * yz + s * x;
            result.M31 = xz - c * xz + s * y;
            result.M32 = yz - c * yz - s * x;
            result.M33 = zz + c * (1f - zz);
            return result;
        }

        public static void CreateFromQuaternion(ref Quaternion quaternion, out Matrix result)
        {
            float xx = quaternion.X * quaternion.X, yy = quaternion.Y * quaternion.Y, zz = quaternion.Z * quaternion.Z;
            float xy = quaternion.X * quaternion.Y, zw = quaternion.Z * quaternion.W;
            float zx = quaternion.Z * quaternion.X, yw = quaternion.Y * quaternion.W;
            float yz = quaternion.Y * quaternion.Z, xw = quaternion.X * quaternion.W;

            result = Identity;
            result.M11 = 1f - 2f * (yy + zz);
            result.M12 = 2f * (xy + zw);
            result.M13 = 2f * (zx - yw);
            result.M21 = 2f * (xy - zw);
            result.M22 = 1f - 2f * (zz + xx);
            result.M23 = 2f * (yz + xw);
            result.M31 = 2f * (zx + yw);
            result.M32 = 2f * (yz - xw);
            result.M33 = 1f - 2f * (yy + xx);
        }

        /// <summary>
        /// A right-handed perspective projection (depth 0 at the near plane, 1 at the far plane).
        /// </summary>
        public static void CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio,
            float nearPlaneDistance, float farPlaneDistance, out Matrix result)
        {
            // No argument is checked in this stub, unlike XNA, which throws
            // ArgumentOutOfRangeException when fieldOfView is not between 0 and pi, when either
            // plane distance is not positive, or when the near plane is not closer than the far
            // plane. Here such input goes straight into the arithmetic, so a near plane equal to
            // the far plane divides by zero and yields infinite entries instead of an exception.
            float yScale = 1f / (float)Math.Tan(fieldOfView * 0.5f);
            result = new Matrix();
            result.M11 = yScale / aspectRatio;
            result.M22 = yScale;
            result.M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            result.M34 = -1f;
            result.M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
        }

        /// <summary>
        /// A right-handed orthographic projection centred on the view axis.
        /// </summary>
        public static void CreateOrthographic(float width, float height,
            float zNearPlane, float zFarPlane, out Matrix result)
        {
            result = Identity;
            result.M11 = 2f / width;
            result.M22 = 2f / height;
            result.M33 = 1f / (zNearPlane - zFarPlane);
            result.M43 = zNearPlane / (zNearPlane - zFarPlane);
        }

        /// <summary>
        /// A billboard at objectPosition turning around rotateAxis to face the camera as far as the
        /// axis allows.
        /// </summary>
        public static Matrix CreateConstrainedBillboard(Vector3 objectPosition, Vector3 cameraPosition,
            Vector3 rotateAxis, Vector3? cameraForwardVector, Vector3? objectForwardVector)
        {
            const float parallel = 0.9982547f;
            Vector3 toObject = objectPosition - cameraPosition;
            float lengthSquared = toObject.X * toObject.X + toObject.Y * toObject.Y + toObject.Z * toObject.Z;
            if (lengthSquared < 0.0001f)
                toObject = cameraForwardVector.HasValue ? -cameraForwardVector.Value : Vector3.Forward;
            else
                toObject = toObject * (1f / (float)Math.Sqrt(lengthSquared));

            Vector3 forward, right;
            float dot;
            Vector3.Dot(ref rotateAxis, ref toObject, out dot);
            if (Math.Abs(dot) > parallel)
            {
                // The camera looks along the axis: turn towards the object's forward, or a fixed one.
                if (objectForwardVector.HasValue)
                {
                    forward = objectForwardVector.Value;
                    Vector3.Dot(ref rotateAxis, ref forward, out dot);
                    if (Math.Abs(dot) > parallel)
                        forward = (Math.Abs(rotateAxis.Z) > parallel) ? Vector3.Right : Vector3.Forward;
                }
                else
                {
                    forward = (Math.Abs(rotateAxis.Z) > parallel) ? Vector3.Right : Vector3.Forward;
                }
            }
            else
            {
                forward = toObject;
            }
            Vector3.Cross(ref rotateAxis, ref forward, out right);
            right.Normalize();
            Vector3.Cross(ref right, ref rotateAxis, out forward);
            forward.Normalize();

            return new Matrix(
                right.X, right.Y, right.Z, 0f,
                rotateAxis.X, rotateAxis.Y, rotateAxis.Z, 0f,
                forward.X, forward.Y, forward.Z, 0f,
                objectPosition.X, objectPosition.Y, objectPosition.Z, 1f);
        }

        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            Matrix result;
            Multiply(ref matrix1, ref matrix2, out result);
            return result;
        }

        public static bool operator ==(Matrix matrix1, Matrix matrix2)
        {
            return matrix1.M11 == matrix2.M11 && matrix1.M12 == matrix2.M12 && matrix1.M13 == matrix2.M13 && matrix1.M14 == matrix2.M14
                && matrix1.M21 == matrix2.M21 && matrix1.M22 == matrix2.M22 && matrix1.M23 == matrix2.M23 && matrix1.M24 == matrix2.M24
                && matrix1.M31 == matrix2.M31 && matrix1.M32 == matrix2.M32 && matrix1.M33 == matrix2.M33 && matrix1.M34 == matrix2.M34
                && matrix1.M41 == matrix2.M41 && matrix1.M42 == matrix2.M42 && matrix1.M43 == matrix2.M43 && matrix1.M44 == matrix2.M44;
        }

        public static bool operator !=(Matrix matrix1, Matrix matrix2)
        {
            return !(matrix1 == matrix2);
        }

        public bool Equals(Matrix other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return (obj is Matrix) && this.Equals((Matrix)obj);
        }

        public override int GetHashCode()
        {
            return this.M11.GetHashCode() + this.M12.GetHashCode() + this.M13.GetHashCode() + this.M14.GetHashCode()
                + this.M21.GetHashCode() + this.M22.GetHashCode() + this.M23.GetHashCode() + this.M24.GetHashCode()
                + this.M31.GetHashCode() + this.M32.GetHashCode() + this.M33.GetHashCode() + this.M34.GetHashCode()
                + this.M41.GetHashCode() + this.M42.GetHashCode() + this.M43.GetHashCode() + this.M44.GetHashCode();
        }
    }
}
