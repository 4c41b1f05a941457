/*
 * Runs as a separate Game that reuses the crashed engine's graphics device and content manager
 * instead of creating its own. Initialize writes the full exception text to standard output,
 * records the keyboard state and, only when both the device and the content manager were given,
 * builds the sprite batch and loads the debug font. Update closes the game on a new Escape or
 * Enter press or on the pad's Back button. Draw paints the exception only if that setup took
 * place.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Tomahawk.Runtime.CrashDump
{
    /// <summary>
    /// The crash screen: a small game run on the crashed engine's device after an exception
    /// escaped the main loop. It prints the exception to standard output, shows it on a blue
    /// screen, and runs until Escape, Enter or the Back button is pressed (or the window closes).
    /// </summary>
    public class CrashDebugGame : Game
    {
        private Exception exception;
        private GraphicsDevice device;
        private ContentManager content;
        private SpriteBatch spriteBatch;
        private SpriteFont font;
        private KeyboardState previousKeyboard;

        public CrashDebugGame(Exception exception, GraphicsDevice device, ContentManager content)
        {
            this.exception = exception;
            this.device = device;
            this.content = content;
        }

        protected override void Initialize()
        {
            System.Console.WriteLine("**** CRASH ****");
            System.Console.WriteLine(this.exception.ToString());

            // Recording the keys held now means a key still down from before the crash, such as
            // Enter, does not count as a press and close the screen at once.
            this.previousKeyboard = Keyboard.GetState();

            // Without a device or content manager, spriteBatch stays null, so Draw skips all
            // painting and only the standard output copy of the exception remains.
            if (this.device != null && this.content != null)
            {
                this.spriteBatch = new SpriteBatch(this.device);
                this.font = this.content.Load<SpriteFont>("Tomahawk.Content\\Debug\\DebugWriter");
            }

            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();

            // Keys count only on the frame they go down, but the Back button is read as a plain
            // state, so holding it also exits.
            if (pressed(keyboard, Keys.Escape) || pressed(keyboard, Keys.Enter)
                || GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                Exit();
            }

            this.previousKeyboard = keyboard;

            base.Update(gameTime);
        }

        private bool pressed(KeyboardState keyboard, Keys key)
        {
            return keyboard.IsKeyDown(key) && this.previousKeyboard.IsKeyUp(key);
        }

        protected override void Draw(GameTime gameTime)
        {
            if (this.spriteBatch != null)
            {
                this.device.Clear(Color.Blue);

                this.spriteBatch.Begin();
                this.spriteBatch.DrawString(this.font, "CRASH: " + this.exception.Message, new Vector2(64, 64), Color.White);
                // StackTrace can be null, and the empty string keeps null out of DrawString. The
                // trace starts two line spacings below the message, e.g. at y = 64 + 2 * 20 = 104
                // for a 20-pixel spacing, which leaves one blank line between them.
                this.spriteBatch.DrawString(this.font, this.exception.StackTrace ?? "", new Vector2(64, 64 + 2 * this.font.LineSpacing), Color.White);
                this.spriteBatch.End();
            }

            base.Draw(gameTime);
        }
    }
}
