// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.GameWindow).
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The game's window; its client area is the back buffer.
    /// </summary>
    public class GameWindow
    {
        private Game game;

        internal GameWindow(Game game)
        {
            this.game = game;
        }

        /// <summary>
        /// The back buffer's size at (0, 0); empty while there is no device.
        /// </summary>
        public Rectangle ClientBounds
        {
            get
            {
                GraphicsDevice device = this.game.GraphicsDevice;
                if (device == null)
                    return Rectangle.Empty;
                PresentationParameters pp = device.PresentationParameters;
                return new Rectangle(0, 0, pp.BackBufferWidth, pp.BackBufferHeight);
            }
        }
    }
}
