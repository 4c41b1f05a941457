///////////////////////////////////////////////////////////////////////////////
// Light.cs
//
// Light class
//
///////////////////////////////////////////////////////////////////////////////

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Tomahawk.Runtime.Rendering
{
    /// <summary>
    /// Light.
    /// </summary>
    public class Light
    {
        // Define member variables
        private Vector3 eye;
        /// <summary>
        /// Basis of the light's view: xAxis is right, yAxis is up, and zAxis points from the target
        /// back toward the eye, so the light looks along -zAxis.
        /// </summary>
        private Vector3 xAxis, yAxis, zAxis;

        // Define a couple of variables for storing the accumulated
        // pitch and heading angles.  These will be needed to prevent
        // "gimbal lock!"
        private Matrix viewMatrix;
        /// <summary>
        /// Running pitch total; Rotate clamps it to [-90, 90] and LookAt recomputes it from the new
        /// matrix.
        /// </summary>
        private float accumPitchDegrees;
        /// <summary>
        /// Running heading total; Rotate wraps it by one full turn when it passes plus or minus
        /// 360.
        /// </summary>
        private float accumHeadingDegrees;

        // light colors
        private Vector4 diffuseColor = Vector4.One;
        /// <summary>
        /// Both colors default to (1, 1, 1, 1).
        /// </summary>
        private Vector4 specularColor = Vector4.One;

        // Define public properties of the class
        // Getters
        public Matrix ViewMatrix
        {
            get { return viewMatrix; }
        }
        public Vector3 EyePosition
        {
            get { return eye; }
            // Setting the eye rebuilds the view matrix from the current axes without
            // re-orthogonalizing them.
            set { eye = value; UpdateViewMatrix(false); }
        }
        public Vector4 DiffuseColor
        {
            get { return diffuseColor; }
            set { diffuseColor = value; }
        }
        public Vector4 SpecularColor
        {
            get { return specularColor; }
            set { specularColor = value; }
        }
        public Vector3 XAxis
        {
            get { return xAxis; }
        }
        public Vector3 YAxis
        {
            get { return yAxis; }
        }
        public Vector3 ZAxis
        {
            get { return zAxis; }
        }
        public Vector3 ViewVector
        {
            // Negated because zAxis points back toward the eye.
            get { return Vector3.Negate(zAxis); }
        }


        /// <summary>
        /// Light
        /// </summary>
        public Light()
        {
            // Starts at the origin with an identity basis. viewMatrix keeps its default zero value
            // until LookAt, EyePosition or Rotate fills it.
            eye = new Vector3(0.0f, 0.0f, 0.0f);

            xAxis = Vector3.UnitX;
            yAxis = Vector3.UnitY;
            zAxis = Vector3.UnitZ;
        }

        /// <summary>
        /// LookAt
        /// </summary>
        public void LookAt(Vector3 eyePosition, Vector3 at, Vector3 up)
        {
            eye = eyePosition;

            // If eyePosition equals at, the difference is zero and Normalize produces NaN
            // components.
            zAxis = eye - at;
            zAxis.Normalize();

            // up × z gives the right vector, and z × x then rebuilds up so all three axes are
            // perpendicular even when the given up was not. An up parallel to the view direction
            // gives a zero right vector.
            Vector3.Cross(ref up, ref zAxis, out xAxis);

            xAxis.Normalize();

            Vector3.Cross(ref zAxis, ref xAxis, out yAxis);

            yAxis.Normalize();

            xAxis.Normalize();

            // The axes go into the columns, and each translation entry is -dot(axis, eye).
            // Example: eye (0,0,10), target at the origin and up Y give axes X, Y and Z, with M41
            // = 0, M42 = 0 and M43 = -10.
            viewMatrix.M11 = xAxis.X;
            viewMatrix.M21 = xAxis.Y;
            viewMatrix.M31 = xAxis.Z;
            Vector3.Dot(ref xAxis, ref eye, out viewMatrix.M41);
            viewMatrix.M41 = -viewMatrix.M41;

            viewMatrix.M12 = yAxis.X;
            viewMatrix.M22 = yAxis.Y;
            viewMatrix.M32 = yAxis.Z;
            Vector3.Dot(ref yAxis, ref eye, out viewMatrix.M42);
            viewMatrix.M42 = -viewMatrix.M42;

            viewMatrix.M13 = zAxis.X;
            viewMatrix.M23 = zAxis.Y;
            viewMatrix.M33 = zAxis.Z;
            Vector3.Dot(ref zAxis, ref eye, out viewMatrix.M43);
            viewMatrix.M43 = -viewMatrix.M43;

            viewMatrix.M14 = 0f;
            viewMatrix.M24 = 0f;
            viewMatrix.M34 = 0f;
            viewMatrix.M44 = 1f;

            // Seeds the running angles from the new orientation so later Rotate calls clamp
            // relative to it. M23 is zAxis.Y and M13, M33 are zAxis.X, zAxis.Z. Example: eye on +Z
            // looking at the origin gives M23 = 0 and atan2(0, 1) = 0, so both angles are 0.
            accumPitchDegrees = MathHelper.ToDegrees((float)(-System.Math.Asin((double)viewMatrix.M23)));
            accumHeadingDegrees = MathHelper.ToDegrees((float)(-System.Math.Atan2((double)viewMatrix.M13, (double)viewMatrix.M33)));
        }

        /// <summary>
        /// UpdateViewMatrix
        /// </summary>
        private void UpdateViewMatrix(bool orthogonalize)
        {
            // zAxis is kept as given; yAxis is rebuilt as z × x and then xAxis as y × z, which
            // removes drift left by repeated rotations.
            if (orthogonalize)
            {
                // do the cross products arithmetic to recalc the x and y axis
                zAxis.Normalize();

                Vector3.Cross(ref zAxis, ref xAxis, out yAxis);

                yAxis.Normalize();

                Vector3.Cross(ref yAxis, ref zAxis, out xAxis);

                xAxis.Normalize();
            }

            // and then plug them into the matrix along with the eye position details
            viewMatrix.M11 = xAxis.X;
            viewMatrix.M21 = xAxis.Y;
            viewMatrix.M31 = xAxis.Z;
            Vector3.Dot(ref xAxis, ref eye, out viewMatrix.M41);
            viewMatrix.M41 = -viewMatrix.M41;

            viewMatrix.M12 = yAxis.X;
            viewMatrix.M22 = yAxis.Y;
            viewMatrix.M32 = yAxis.Z;
            Vector3.Dot(ref yAxis, ref eye, out viewMatrix.M42);
            viewMatrix.M42 = -viewMatrix.M42;

            viewMatrix.M13 = zAxis.X;
            viewMatrix.M23 = zAxis.Y;
            viewMatrix.M33 = zAxis.Z;
            Vector3.Dot(ref zAxis, ref eye, out viewMatrix.M43);
            viewMatrix.M43 = -viewMatrix.M43;

            viewMatrix.M14 = 0f;
            viewMatrix.M24 = 0f;
            viewMatrix.M34 = 0f;
            viewMatrix.M44 = 1f;
        }

        /// <summary>
        /// Rotate
        /// </summary>
        private void Rotate(float head, float pitch)
        {
            accumPitchDegrees += pitch;

            // restrict the rotation to 90 degrees (in the Y axis)
            if (accumPitchDegrees > 90f)
            {
                // Only the part of the step that reaches the limit is applied. Example: an
                // accumulated 80 plus a step of 15 gives 95, so pitch becomes 90 - 80 = 10 and the
                // total stays at 90.
                pitch = 90f - (accumPitchDegrees - pitch);
                accumPitchDegrees = 90f;
            }
            if (accumPitchDegrees < -90)
            {
                pitch = -90f - (accumPitchDegrees - pitch);
                accumPitchDegrees = -90f;
            }

            accumHeadingDegrees += head;

            // restrict the rotation to 360 degrees (in the X axis)
            if (accumHeadingDegrees > 360f)
            {
                // Only the stored total wraps; the rotation below still uses the whole head step.
                accumHeadingDegrees -= 360f;
            }
            if (accumHeadingDegrees < -360)
            {
                accumHeadingDegrees += 360f;
            }

            // rotate the rotation component of the view matrix around the Y axis
            Matrix rotMatrix;

            if (head != 0)
            {
                // Heading turns x and z about world Y and leaves yAxis alone;
                // UpdateViewMatrix(true) then rebuilds yAxis from them.
                rotMatrix = Matrix.CreateFromAxisAngle(Vector3.UnitY, MathHelper.ToRadians(head));

                xAxis = Vector3.Transform(xAxis, rotMatrix);
                zAxis = Vector3.Transform(zAxis, rotMatrix);
            }

            // rotate around the X axis of the camera
            if (pitch != 0)
            {
                // Pitch turns about the light's own xAxis after the heading step, so xAxis is
                // unchanged and y and z tilt.
                rotMatrix = Matrix.CreateFromAxisAngle(xAxis, MathHelper.ToRadians(pitch));

                yAxis = Vector3.Transform(yAxis, rotMatrix);
                zAxis = Vector3.Transform(zAxis, rotMatrix);
            }

            UpdateViewMatrix(true);
        }

        /// <summary>
        /// DebugFPSUpdate
        /// </summary>
        public void DebugFPSUpdate(GamePadState gamePad)
        {
            // update the light rotation
            Rotate(gamePad.ThumbSticks.Left.X * -1, gamePad.ThumbSticks.Left.Y);

            // update the light position
            EyePosition = EyePosition + (Vector3.Multiply(ViewVector, gamePad.ThumbSticks.Right.Y * 4) + Vector3.Multiply(XAxis, gamePad.ThumbSticks.Right.X * 4));
            // Stick values are used directly, per call, as degrees and distances. A full
            // left-stick deflection turns 1 degree, a full right-stick deflection moves 4 units
            // along the view or right axis, and the D-pad moves 4 units along the light's up axis.
            if (gamePad.DPad.Up == ButtonState.Pressed)
            {
                EyePosition += Vector3.Multiply(YAxis, 4);
            }
            if (gamePad.DPad.Down == ButtonState.Pressed)
            {
                EyePosition += Vector3.Multiply(YAxis, -4);
            }            

            UpdateViewMatrix(false);

            // look back at the origin
            if (gamePad.Buttons.RightShoulder == ButtonState.Pressed)
            {
                // Re-aims at the origin with world Y as up, which also resets the running pitch
                // and heading. An eye at the origin gives a zero direction here.
                LookAt(this.EyePosition, new Vector3(0, 0, 0), Vector3.UnitY);
            }
        }
    } // Light

}
