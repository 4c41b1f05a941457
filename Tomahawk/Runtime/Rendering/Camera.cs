using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Serialization.SerialBoost;
using System;

namespace Tomahawk.Runtime.Rendering
{
    /// <summary>
    /// A Camera used to view the game world
    /// </summary>
    public class Camera
    {

        /// <summary>
        /// Degrees. Perspective converts it to radians.
        /// </summary>
        public const float DEFAULT_FOV = 35.0f;
        public const float DEFAULT_ZFAR = 1000.0f;
        public const float DEFAULT_ZNEAR = 1.0f;

        /// <summary>
        /// The fov camera has specified.
        /// </summary>
        private float fov;
        /// <summary>
        /// The distance of the camera near plane.
        /// </summary>
        private float znear;
        /// <summary>
        /// The distance of the camera back-clipping plane.
        /// </summary>
        private float zfar;
        /// <summary>
        /// The current position in worldspace the camera is located.
        /// </summary>
        private Vector3 eye;
        /// <summary>
        /// The horizontal axis.
        /// </summary>
        private Vector3 xAxis;
        /// <summary>
        /// The vertical axis.
        /// </summary>
        private Vector3 yAxis;
        /// <summary>
        /// The directionated axis... 
        /// </summary>
        private Vector3 zAxis;
        private Matrix viewMatrix;
        private Matrix projMatrix;

        /// <summary>
        /// Pitch and heading accumulated by Rotate. Pitch is clamped to ±90.
        /// </summary>
        private float accumPitchDegrees, accumHeadingDegrees;

        public Matrix ViewMatrix { get { return viewMatrix; } }
        /// <summary>
        /// Returns a reference to the camera projection matrix.
        /// </summary>
        public Matrix ProjectionMatrix { get { return projMatrix; } }
        public Vector3 EyePosition 
        {
            get { return eye; }
            set { eye = value; UpdateViewMatrix(false);} }

       
        /// <summary>
        /// Setting ZNear, ZFar or Fov always rebuilds a perspective projection with the current
        /// viewport aspect, even after Orthographic was used.
        /// </summary>
        public float ZNear {
            get { return znear; }
            set
            {
                znear = value;
                int w = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Width;
                int h = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Height;
                float aspect = (float)w / (float)h;
                this.Perspective(fov,aspect,this.znear,this.zfar);
            }
        }
        public float ZFar {
            get { return zfar; }
            set { zfar = value;
            int w = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Width;
            int h = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Height;
            float aspect = (float)w / (float)h;
            this.Perspective(this.fov,aspect,this.znear,this.zfar);
            }
        }
        public float Fov { 
			get { return fov; }
            set
            {
                fov = value;
                int w = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Width;
                int h = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Height;
                float aspect = (float)w / (float)h;
                this.Perspective(fov, aspect, this.znear, this.zfar);
            }
        }


		/// <summary>
        /// The horizontal axis
        /// </summary>
		public Vector3 XAxis {
			get { return this.xAxis; }
		}
        /// <summary>
        /// The vertical axis
        /// </summary>
		public Vector3 YAxis {
			get { return this.yAxis; }
		}
        /// <summary>
        /// The directionated axis.
        /// </summary>
		public Vector3 ZAxis {
			get { return this.zAxis; }
		}

		/// <summary>
		/// The camera looks down -zAxis, because LookAt builds zAxis from the target toward the
		/// eye.
		/// </summary>
		public Vector3 ViewVector {
			get { return Vector3.Negate(this.zAxis); }
		}

		/// <summary>
		/// Projects a 3D coordinate to the 2D screenspace matching the cameras current position
		/// </summary>
		/// <param name="point">the 3D coordinate</param>
		/// <returns>a 2D position in the screenspace</returns>
		public Vector2 Project(ref Vector3 point)
		{
			Vector4 result = Vector4.Transform(point, this.viewMatrix * this.projMatrix);

			if (result.W != 0.0f)
			{
				result.X /= result.W;
				result.Y /= result.W;
				result.Z /= result.W;
			}

			float halfViewportWidth = Engine.Instance.GraphicsDevice.PresentationParameters.BackBufferWidth * 0.5f;
			float halfViewportHeight = Engine.Instance.GraphicsDevice.PresentationParameters.BackBufferHeight * 0.5f;

			Vector2 point2d = Vector2.Zero;

			point2d.X = result.X * halfViewportWidth + halfViewportWidth;
			point2d.Y = -result.Y * halfViewportHeight + halfViewportHeight;

			return point2d;
		}

		/// <summary>
		/// Projects a 2D screenspace coordinate into 3D wordlspace
		/// </summary>
		/// <param name="point">the 2D screenspace position</param>
		/// <returns>a 3D worldspace position</returns>
		/// <remarks>The absolute worldspace depth of the screenspace point is not known, so the position
		/// is always projected onto a unit sphere</remarks>
		public Vector3 Unproject(ref Vector2 point)
		{
			Matrix viewInv;
			Matrix.Invert(ref viewMatrix, out viewInv);
			Matrix projInv;
			Matrix.Invert(ref projMatrix, out projInv);

			float halfViewportWidth = Engine.Instance.GraphicsDevice.PresentationParameters.BackBufferWidth * 0.5f;
			float halfViewportHeight = Engine.Instance.GraphicsDevice.PresentationParameters.BackBufferHeight * 0.5f;
			Vector2 ndc = new Vector2((point.X - halfViewportWidth) / halfViewportWidth, (halfViewportHeight - point.Y) / halfViewportHeight);

			Vector4 result = Vector4.Transform(ndc, projInv * viewInv);

			if (result.W != 0.0f)
			{
				result.X /= result.W;
				result.Y /= result.W;
				result.Z /= result.W;
			}

			Vector3 point3d = Vector3.Zero;

            point3d.X = result.X;
			point3d.Y = result.Y;
			point3d.Z = result.Z;
			point3d.Normalize();
			return point3d;
		}
        
		/// <summary>
		/// Initializes a default camera
		/// </summary>
		public Camera()
		{
			eye = new Vector3(0, 0, 0.0f);
			xAxis = Vector3.UnitX; yAxis = Vector3.UnitY; zAxis = Vector3.UnitZ;
			int w = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Width;
            int h = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Height;
            float aspect = (float)w / (float)h;
			
			// The view stays identity until LookAt, Rotate or EyePosition rebuilds it.
			Perspective(DEFAULT_FOV /*35.0f*/,aspect,DEFAULT_ZNEAR/*1.0f*/,DEFAULT_ZFAR/*1000.0f*/);
			viewMatrix = Matrix.Identity;

			
		}
        /// <summary>
        /// Constructs a perspective projection matrix with a given fov, aspect ratio, and distance
        /// to near and far clipping planes.
        /// </summary>
        /// <param name="fov">The field-of-view in degrees</param>
        /// <param name="aspect">The aspect ratio</param>
        /// <param name="znear">The distance to the near clipping plane</param>
        /// <param name="zfar">The distance to the far clipping plane</param>
        public void Perspective(float fov, float aspect, float znear, float zfar)
        {
            this.fov = fov;
            this.znear = znear;
            this.zfar = zfar;
			Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(fov),aspect,znear,zfar, out projMatrix);
        }

        /// <summary>
        /// Sets fov to 0, so a later Fov, ZNear or ZFar assignment would build a zero-degree
        /// perspective unless Fov is set first.
        /// </summary>
        public void Orthographic(float width, float height, float znear, float zfar)
        {
            fov = 0f;
            this.znear = znear;
            this.zfar = zfar;

            Matrix.CreateOrthographic(width, height, znear, zfar, out this.projMatrix);
        }
        /// <summary>
        /// Constructs a Camera LookAt. All parameters should be in worldspace.
        /// </summary>
        /// <param name="eyePosition">The position of the camera</param>
        /// <param name="at">Position to look at</param>
        /// <param name="up">Axis for what should be up</param>
        public void LookAt(Vector3 eyePosition, Vector3 at, Vector3 up)
        {
            eye = eyePosition;
            // eye and at must differ, and up must not be parallel to the view direction, or
            // normalizing gives NaN axes.
            zAxis = eye - at;
            zAxis.Normalize();

            // xAxis as cross(up, zAxis), then yAxis as cross(zAxis, xAxis)
            Vector3.Cross(ref up, ref zAxis, out xAxis);
            xAxis.Normalize();

            Vector3.Cross(ref zAxis, ref xAxis, out yAxis);
            yAxis.Normalize();


            xAxis.Normalize();

            // Row-vector view matrix: the columns hold the axes, and the last row is the eye moved
            // into camera space. Example: eye (0,0,10) with zAxis (0,0,1) gives M43 = -10.
            viewMatrix.M11 = xAxis.X; viewMatrix.M21 = xAxis.Y; viewMatrix.M31 = xAxis.Z;
            Vector3.Dot(ref xAxis, ref eye, out viewMatrix.M41); viewMatrix.M41 = -viewMatrix.M41;

            viewMatrix.M12 = yAxis.X; viewMatrix.M22 = yAxis.Y; viewMatrix.M32 = yAxis.Z;
            Vector3.Dot(ref yAxis, ref eye, out viewMatrix.M42); viewMatrix.M42 = -viewMatrix.M42;

            viewMatrix.M13 = zAxis.X; viewMatrix.M23 = zAxis.Y; viewMatrix.M33 = zAxis.Z;
            Vector3.Dot(ref zAxis, ref eye, out viewMatrix.M43); viewMatrix.M43 = -viewMatrix.M43;

            viewMatrix.M14 = 0.0f;viewMatrix.M24 = 0.0f;viewMatrix.M34 = 0.0f;viewMatrix.M44 = 1.0f;
            // Seeds the Rotate accumulators from the new orientation so pitch clamping stays
            // relative to it.
            accumPitchDegrees = MathHelper.ToDegrees((float)-Math.Asin(viewMatrix.M23));
            accumHeadingDegrees = MathHelper.ToDegrees((float)-Math.Atan2(viewMatrix.M13, viewMatrix.M33));

		}

        /// <summary>
        /// With orthogonalize set, the axes are re-made perpendicular, keeping zAxis fixed, to
        /// remove drift from repeated rotations.
        /// </summary>
        private void UpdateViewMatrix(bool orthogonalize)
        {
            if (orthogonalize)
            {
                zAxis.Normalize();
                Vector3.Cross(ref zAxis, ref xAxis, out yAxis);
                yAxis.Normalize();
                Vector3.Cross(ref yAxis, ref zAxis, out xAxis);
                xAxis.Normalize();
            }

            viewMatrix.M11 = xAxis.X; viewMatrix.M21 = xAxis.Y; viewMatrix.M31 = xAxis.Z;
            Vector3.Dot(ref xAxis, ref eye, out viewMatrix.M41); viewMatrix.M41 = -viewMatrix.M41;

            viewMatrix.M12 = yAxis.X; viewMatrix.M22 = yAxis.Y; viewMatrix.M32 = yAxis.Z;
            Vector3.Dot(ref yAxis, ref eye, out viewMatrix.M42); viewMatrix.M42 = -viewMatrix.M42;

            viewMatrix.M13 = zAxis.X; viewMatrix.M23 = zAxis.Y; viewMatrix.M33 = zAxis.Z;
            Vector3.Dot(ref zAxis, ref eye, out viewMatrix.M43); viewMatrix.M43 = -viewMatrix.M43;

            viewMatrix.M14 = 0.0f;viewMatrix.M24 = 0.0f;viewMatrix.M34 = 0.0f;viewMatrix.M44 = 1.0f;

		}

		/// <summary>
		/// Degrees. Heading turns about world Y and pitch about the camera's own X axis. Pitch is
		/// clamped to a total of ±90. Example: accumulated 80 plus 20 is cut to a 10 degree step.
		/// </summary>
		public void Rotate(float head, float pitch)
		{
			// check pitch limits
			this.accumPitchDegrees += pitch;

			if (this.accumPitchDegrees > 90.0f)
			{
				pitch = 90.0f - (this.accumPitchDegrees - pitch);
				this.accumPitchDegrees = 90.0f;
			}

			if (this.accumPitchDegrees < -90.0f)
			{
				pitch = -90.0f - (this.accumPitchDegrees - pitch);
				this.accumPitchDegrees = -90.0f;
			}

            this.accumHeadingDegrees += head;

            // Heading is only wrapped once into (-360, 360). It does not limit rotation and is
            // only tracked.
            if (this.accumHeadingDegrees > 360.0f)
            {
                this.accumHeadingDegrees -= 360.0f;
            }
            if (this.accumHeadingDegrees < -360.0f)
            {
                this.accumHeadingDegrees += 360.0f;
            }


			// rotate our axis' 
			Matrix rotMat;
			if (head != 0)
			{
				rotMat = Matrix.CreateFromAxisAngle(Vector3.UnitY, MathHelper.ToRadians(head));
				this.xAxis = Vector3.Transform(this.xAxis, rotMat);
				this.zAxis = Vector3.Transform(this.zAxis, rotMat);
			}

			if (pitch != 0)
			{
				rotMat = Matrix.CreateFromAxisAngle(this.xAxis, MathHelper.ToRadians(pitch));
				this.yAxis = Vector3.Transform(this.yAxis, rotMat);
				this.zAxis = Vector3.Transform(this.zAxis, rotMat);
			}

			this.UpdateViewMatrix(true);
		}

		/// <summary>
		/// Debug first-person camera control driven by a gamepad.
		/// </summary>
		/// <param name="gamePad"></param>
		public void DebugFPSUpdate(GamePadState gamePad)
		{
			// Pushing the stick right gives a negative heading, turning to the right. Movement is
			// 4 units per call at full deflection, so speed depends on the frame rate.
			this.Rotate(gamePad.ThumbSticks.Left.X * -1.0f, gamePad.ThumbSticks.Left.Y);
			this.EyePosition += this.ViewVector * gamePad.ThumbSticks.Right.Y * 4.0f + this.XAxis * gamePad.ThumbSticks.Right.X * 4.0f;


            if (gamePad.DPad.Up == ButtonState.Pressed)
                this.EyePosition += this.YAxis * 4.0f;
            if (gamePad.DPad.Down == ButtonState.Pressed)
                this.EyePosition += this.YAxis * -4.0f;

			this.UpdateViewMatrix(false);

			// Snaps to face the world origin. This resets the pitch and heading accumulators.
			if (gamePad.Buttons.RightShoulder == ButtonState.Pressed)
				this.LookAt(this.EyePosition, Vector3.Zero, Vector3.UnitY);
		}

    } // Camera
}
