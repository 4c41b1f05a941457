/*
 * Turns XNA keyboard, mouse and gamepad readings into queries for held inputs and fresh presses.
 * Update moves each current reading into its previous slot and then reads again. It does this for
 * the keyboard, the mouse and only the pads flagged in activePads. The public Test methods compare
 * the two readings through the static helpers getDPad, getButton and getStickDirection. These map
 * the engine's enums onto XNA state and use digitalThreshold to turn triggers and sticks into
 * on/off values. RumbleEffect only carries data read from XML attributes; nothing in this class
 * plays it.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Tomahawk.Runtime.Input
{
    /// <summary>
    /// Reads the keyboard, the mouse and the activated gamepads once per Update and keeps the
    /// previous reading, so callers can test both held keys and fresh presses (down now, up in
    /// the previous reading). Update must run once per frame.
    /// </summary>
    public class InputManager
    {
        #region Enums
        /// <summary>
        /// Read through getDPad, where any value other than Up, Down or Left falls through to
        /// Right.
        /// </summary>
        public enum THDPadKeys
        {
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// LeftTrigger and RightTrigger are analog in XNA; getButton counts them as pressed only
        /// above digitalThreshold.
        /// </summary>
        public enum THGamePadButtons
        {
            A,
            B,
            X,
            Y,
            Start,
            Back,
            LeftShoulder,
            RightShoulder,
            LeftStick,
            RightStick,
            LeftTrigger,
            RightTrigger
        }

        /// <summary>
        /// GetMouseButtonState maps any value other than Right or Middle to the left button.
        /// </summary>
        public enum THMouseButtons
        {
            Left,
            Right,
            Middle
        }

        public enum AnalogSticks
        {
            Left,
            Right
        }

        public enum AnalogStickDigitalDirections
        {
            Up,
            Down,
            Left,
            Right
        }
        #endregion

        /// <summary>
        /// A vibration: the left and right motor speeds come from two curve assets over Duration
        /// seconds.
        /// </summary>
        public class RumbleEffect
        {
            [XmlAttribute("Name")]
            public string Name = "";
            [XmlAttribute("LeftCurve")]
            public string LeftCurveAsset = "";
            [XmlAttribute("RightCurve")]
            public string RightCurveAsset = "";
            [XmlAttribute("Duration")]
            public float Duration;
        }

        /// <summary>
        /// How far a stick or trigger must be pushed (0 to 1) to count as a digital press.
        /// </summary>
        private const float digitalThreshold = 0.5f;

        private KeyboardState currentKeyboard;
        private KeyboardState previousKeyboard;
        private MouseState currentMouse;
        private MouseState previousMouse;
        /// <summary>
        /// Indexed by (int)PlayerIndex, so slots 0 to 3 match players One to Four; a default
        /// GamePadState has every button released and sticks and triggers at zero.
        /// </summary>
        private GamePadState[] currentPads = new GamePadState[4];
        private GamePadState[] previousPads = new GamePadState[4];
        private bool[] activePads = new bool[4];

        public InputManager()
        {
            this.currentKeyboard = Keyboard.GetState();
            // Copying the first reading into previous means no fresh press is reported before the
            // first Update, and the cursor displacement starts at zero.
            this.previousKeyboard = this.currentKeyboard;
            this.currentMouse = Mouse.GetState();
            this.previousMouse = this.currentMouse;
        }

        /// <summary>
        /// Only activated pads are read; the others always report nothing pressed.
        /// </summary>
        public void ActivateKeypadProcessing(PlayerIndex playerIndex, bool active)
        {
            this.activePads[(int)playerIndex] = active;
            if (!active)
            {
                // Resetting both readings drops the stale state. After reactivation, the first
                // Update compares the live reading with these defaults, so a button already held
                // then counts as a fresh press on that frame.
                this.currentPads[(int)playerIndex] = new GamePadState();
                this.previousPads[(int)playerIndex] = new GamePadState();
            }
        }

        public void Update(float elapsedTime)
        {
            // Previous must take the old current before the new read, or both would hold the same
            // reading and no press would ever be detected.
            this.previousKeyboard = this.currentKeyboard;
            this.currentKeyboard = Keyboard.GetState();

            this.previousMouse = this.currentMouse;
            this.currentMouse = Mouse.GetState();

            for (int pad = 0; pad < 4; pad++)
            {
                // Pads that are not active keep their last stored states and are never polled.
                if (this.activePads[pad])
                {
                    this.previousPads[pad] = this.currentPads[pad];
                    this.currentPads[pad] = GamePad.GetState((PlayerIndex)pad);
                }
            }
        }

        #region Keyboard
        public bool GetKeyboardIsDown(Keys key)
        {
            return this.currentKeyboard.IsKeyDown(key);
        }

        public bool TestKeyboardPressed(Keys key)
        {
            // True for exactly one Update after the key goes down; if the key was already down in
            // the previous reading, the result is false.
            return this.currentKeyboard.IsKeyDown(key) && this.previousKeyboard.IsKeyUp(key);
        }
        #endregion

        #region Mouse
        public ButtonState GetMouseButtonState(THMouseButtons button)
        {
            switch (button)
            {
                case THMouseButtons.Right:
                    return this.currentMouse.RightButton;
                case THMouseButtons.Middle:
                    return this.currentMouse.MiddleButton;
                default:
                    return this.currentMouse.LeftButton;
            }
        }

        /// <summary>
        /// Movement of the cursor since the previous Update, in pixels.
        /// </summary>
        public Vector2 GetMouseCursorDisplacement()
        {
            // Example: previous X 100, current X 130 gives +30; a positive Y means the cursor
            // moved down the window.
            return new Vector2(this.currentMouse.X - this.previousMouse.X, this.currentMouse.Y - this.previousMouse.Y);
        }
        #endregion

        #region Gamepad
        public bool TestDPadButtonPressed(PlayerIndex playerIndex, THDPadKeys key)
        {
            // Array elements are passed by reference to the helpers, which only read them.
            return getDPad(ref this.currentPads[(int)playerIndex], key) == ButtonState.Pressed
                && getDPad(ref this.previousPads[(int)playerIndex], key) == ButtonState.Released;
        }

        public bool TestButtonPressed(PlayerIndex playerIndex, THGamePadButtons button)
        {
            // Example: right trigger 0.3 in the previous reading and 0.7 now gives true; 0.7 in
            // both gives false.
            return getButton(ref this.currentPads[(int)playerIndex], button)
                && !getButton(ref this.previousPads[(int)playerIndex], button);
        }

        /// <summary>
        /// True on the frame the stick is pushed past half way in the direction, like a button
        /// press; holding it there does not repeat.
        /// </summary>
        public bool TestAnalogStickDigitalDirection(PlayerIndex playerIndex, AnalogSticks stick, AnalogStickDigitalDirections direction)
        {
            // Example: left stick Y at 0.2 before and 0.8 now reports Up once; staying at 0.8
            // reports nothing more.
            return getStickDirection(ref this.currentPads[(int)playerIndex], stick, direction)
                && !getStickDirection(ref this.previousPads[(int)playerIndex], stick, direction);
        }

        private static ButtonState getDPad(ref GamePadState state, THDPadKeys key)
        {
            switch (key)
            {
                case THDPadKeys.Up:
                    return state.DPad.Up;
                case THDPadKeys.Down:
                    return state.DPad.Down;
                case THDPadKeys.Left:
                    return state.DPad.Left;
                default:
                    return state.DPad.Right;
            }
        }

        private static bool getButton(ref GamePadState state, THGamePadButtons button)
        {
            switch (button)
            {
                case THGamePadButtons.A:
                    return state.Buttons.A == ButtonState.Pressed;
                case THGamePadButtons.B:
                    return state.Buttons.B == ButtonState.Pressed;
                case THGamePadButtons.X:
                    return state.Buttons.X == ButtonState.Pressed;
                case THGamePadButtons.Y:
                    return state.Buttons.Y == ButtonState.Pressed;
                case THGamePadButtons.Start:
                    return state.Buttons.Start == ButtonState.Pressed;
                case THGamePadButtons.Back:
                    return state.Buttons.Back == ButtonState.Pressed;
                case THGamePadButtons.LeftShoulder:
                    return state.Buttons.LeftShoulder == ButtonState.Pressed;
                case THGamePadButtons.RightShoulder:
                    return state.Buttons.RightShoulder == ButtonState.Pressed;
                case THGamePadButtons.LeftStick:
                    return state.Buttons.LeftStick == ButtonState.Pressed;
                case THGamePadButtons.RightStick:
                    return state.Buttons.RightStick == ButtonState.Pressed;
                case THGamePadButtons.LeftTrigger:
                    // The comparison is strict, so a trigger at exactly 0.5 counts as released.
                    return state.Triggers.Left > digitalThreshold;
                default:
                    return state.Triggers.Right > digitalThreshold;
            }
        }

        private static bool getStickDirection(ref GamePadState state, AnalogSticks stick, AnalogStickDigitalDirections direction)
        {
            // Any stick value other than Left reads the right thumbstick.
            Vector2 value = stick == AnalogSticks.Left ? state.ThumbSticks.Left : state.ThumbSticks.Right;

            // Stick Y grows upwards, as in XNA.
            switch (direction)
            {
                case AnalogStickDigitalDirections.Up:
                    // Axes are tested on their own, so a diagonal (0.6, 0.6) counts as both Up and
                    // Right, while (0.4, -0.8) counts as Down only.
                    return value.Y > digitalThreshold;
                case AnalogStickDigitalDirections.Down:
                    return value.Y < -digitalThreshold;
                case AnalogStickDigitalDirections.Left:
                    return value.X < -digitalThreshold;
                default:
                    return value.X > digitalThreshold;
            }
        }
        #endregion
    }
}
