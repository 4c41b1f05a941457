// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Input mouse types): the mouse stays still.

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The mouse's position and buttons: always (0, 0) with every button released.
    /// </summary>
    public struct MouseState
    {
        public int X { get { return 0; } }
        public int Y { get { return 0; } }
        public ButtonState LeftButton { get { return ButtonState.Released; } }
        public ButtonState MiddleButton { get { return ButtonState.Released; } }
        public ButtonState RightButton { get { return ButtonState.Released; } }
    }

    /// <summary>
    /// The mouse: it never moves and no button is pressed.
    /// </summary>
    public static class Mouse
    {
        public static MouseState GetState()
        {
            return new MouseState();
        }
    }
}
