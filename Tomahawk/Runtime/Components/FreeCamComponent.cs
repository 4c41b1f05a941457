/*
 * A debug free-fly camera overlay: Register builds a single static instance when the parameters
 * enable it and adds it to the game's components. Its constructor registers the camera with the
 * engine's camera manager under a fixed label. Each update, when enabled, WASD or arrow keys move
 * the eye along the camera's own axes, and holding the left mouse button rotates the camera by the
 * cursor's displacement. The 2D pass prints eye position and view direction, and the 3D pass draws
 * a reference grid.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Input;

namespace Tomahawk.Runtime.Components
{
    public class FreeCamComponent : OverlayComponent
    {
        /// <summary>
        /// The same key registers the camera in the constructor and activates it through Activated.
        /// </summary>
        public const string label = "FreeCamComponent";
        public static FreeCamComponent Instance { get { return instance; } }

        public Camera Camera { get { return camera; } }

        public float MovementSpeed { get { return movementSpeed; } set { movementSpeed = value; } }
        public float RotationSpeed { get { return rotationSpeed; } set { rotationSpeed = value; } }

        /// <summary>
        /// Setting true makes this camera the active one; setting false leaves the active camera as
        /// it is.
        /// </summary>
        public bool Activated { get { return Engine.Instance.CameraManager.ActiveCamera == Camera; } set { if (value) Engine.Instance.CameraManager.SetActiveCamera(label); } }

        /// <summary>
        /// Does nothing when disabled, so Instance keeps its previous value, which is null if no
        /// earlier call built one. Each enabled call builds a new component and overwrites
        /// Instance.
        /// </summary>
        public static void Register(Game game, ref FreeCamParameters parameters)
        {
            if (parameters.enabled)
            {
                Vector2 baseVectorPos = Vector2.Zero;
                baseVectorPos.X = parameters.X;
                baseVectorPos.Y = parameters.Y;
                instance = new FreeCamComponent(baseVectorPos, game);
                instance.movementSpeed = parameters.movementSpeed;
                instance.rotationSpeed = parameters.rotationSpeed;
                game.Components.Add(instance);
            }
        }

        protected FreeCamComponent(Vector2 basePos, Game game)
            : base(basePos, game)
        {
            // Field initializers run before this body, so camera is already constructed when it is
            // registered.
            Engine.Instance.CameraManager.AddCamera(camera, label);
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            // Movement is scaled by seconds, so speeds are per second rather than per frame.
            float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (Enabled)
            {
                Vector3 deplacement = Vector3.Zero;
                bool speedMod = (Engine.Instance.InputManager.GetKeyboardIsDown(Keys.LeftShift) || Engine.Instance.InputManager.GetKeyboardIsDown(Keys.RightShift));
                // Shift multiplies movement by five, e.g. movementSpeed 2 over a 0.016 s frame
                // gives 0.016 × 2 × 5 = 0.16 units per pressed direction.
                float speed = (speedMod) ? 5f : 1f;

                if (Engine.Instance.InputManager.GetKeyboardIsDown(Keys.W) || Engine.Instance.InputManager.GetKeyboardIsDown(Keys.Up))
                {
                    // Forward moves against the camera's Z axis, and holding W and S together
                    // cancels out.
                    deplacement -= timeElapsed * movementSpeed * speed * Camera.ZAxis;
                }
                if (Engine.Instance.InputManager.GetKeyboardIsDown(Keys.S) || Engine.Instance.InputManager.GetKeyboardIsDown(Keys.Down))
                {
                    deplacement += timeElapsed * movementSpeed * speed * Camera.ZAxis;
                }
                if (Engine.Instance.InputManager.GetKeyboardIsDown(Keys.A) || Engine.Instance.InputManager.GetKeyboardIsDown(Keys.Left))
                {
                    deplacement -= timeElapsed * movementSpeed * speed * Camera.XAxis;
                }
                if (Engine.Instance.InputManager.GetKeyboardIsDown(Keys.D) || Engine.Instance.InputManager.GetKeyboardIsDown(Keys.Right))
                {
                    deplacement += timeElapsed * movementSpeed * speed * Camera.XAxis;
                }
                // Offsets from several keys are summed without normalizing, so holding two
                // directions applies both full offsets.
                Camera.EyePosition += deplacement;

                if (Engine.Instance.InputManager.GetMouseButtonState(InputManager.THMouseButtons.Left) == ButtonState.Pressed)
                {
                    Vector2 cursorMov = Engine.Instance.InputManager.GetMouseCursorDisplacement();
                    // The displacement is negated and scaled by elapsed time and rotationSpeed,
                    // e.g. a cursor move of (10, 0) at rotationSpeed 1 over 0.02 s calls
                    // Rotate(-0.2, 0).
                    Vector2 right = -timeElapsed * rotationSpeed * cursorMov;
                    Camera.Rotate(right.X, right.Y);
                }
            }
        }

        protected override void OnDraw2D(GameTime gameTime)
        {
            string eyePosStr = string.Format("Eye position: {0}", Camera.EyePosition);
            string eyeDirectionStr = string.Format("View direction: {0}", Camera.ViewVector);

            Color color = Color.White;

            // Lines are stacked 10 units apart from the top-left corner.
            DrawString(0f, 0f, "--------------------- CAMERA -------------------", ref color);
            DrawString(0f, 10f, eyePosStr, ref color);
            DrawString(0f, 20f, eyeDirectionStr, ref color);
        }

        protected override void OnDraw3D(GameTime gameTime)
        {
            // The identity matrix places the grid at the world origin.
            DrawGrid(Matrix.Identity, 250f, 20);
        }

        private static FreeCamComponent instance = null;

        private Camera camera = new Camera();
        private float movementSpeed = 1.0f;
        private float rotationSpeed = 1.0f;
    }
}
