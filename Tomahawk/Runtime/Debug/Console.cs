/*
 * Keeps the last five messages in a rolling buffer and draws them as a fading overlay that stacks
 * up from the bottom edge of the window. WriteLine shifts older lines up, echoes the text to the
 * process console and restarts a ten-second display timer. Write first splits text into pieces
 * that fit the window width. Update counts the timer down, Render draws only while it is positive,
 * and alpha fades over the last second. LoadGraphicsContent must run before Render or Write,
 * because both use the font it loads.
 */
namespace Tomahawk.Runtime.Debug {
    using System;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using Microsoft.Xna.Framework.Input;
    using Tomahawk.Runtime.Rendering;

    public class Console
    {
		private const int NUM_LINES = 5;
        private SpriteBatch spriteBatch;
        private GraphicsDevice graphicsDevice;
        private ContentManager contentManager;

        private string[] textLines;
        private Color[] colorLines;
        private SpriteFont font;

        /// <summary>
        /// Seconds the overlay stays visible. Values below 1 double as the fade alpha.
        /// </summary>
        private float timeLeft;
        private float alpha;

        public Console() {
            textLines = new string[NUM_LINES];
			colorLines = new Color[NUM_LINES];
			for (int lineIndex = 0; lineIndex < NUM_LINES; lineIndex++) {
                textLines[lineIndex] = "";
				colorLines[lineIndex] = Color.White;
            }
        }

        internal void LoadGraphicsContent(GraphicsDevice graphicsDevice, ContentManager contentManager) {
            this.graphicsDevice = graphicsDevice;
            this.contentManager = contentManager;
            spriteBatch = new SpriteBatch(graphicsDevice);
			font = this.contentManager.Load<SpriteFont>("Tomahawk.Content\\Debug\\DebugWriter");
        }

        internal void Render(GraphicsDevice device) {
            if (timeLeft > 0) {
                // Alpha stays full until the last second, then follows timeLeft. For example, 0.4
                // seconds left gives alpha 0.4 and a byte of 102.
                alpha = timeLeft < 1 ? timeLeft : 1;
                spriteBatch.Begin();
                // The height of a sample string serves as the height of every line.
                Vector2 lineSize = font.MeasureString("TEST");
                Vector2 textPosition = Vector2.Zero;
                textPosition.X = 0;
                textPosition.Y = Engine.Instance.Window.ClientBounds.Height - lineSize.Y;

                // Walks from newest to oldest, so the newest line sits at the bottom and older
                // ones stack upward with a 2-pixel gap.
                for (int lineIndex = NUM_LINES-1; lineIndex >= 0; lineIndex--) {
                    Color color = Color.White;
                    color.R = colorLines[lineIndex].R;
                    color.G = colorLines[lineIndex].G;
                    color.B = colorLines[lineIndex].B;
                    color.A = (byte)(alpha * 0xff);
                    spriteBatch.DrawString(font, textLines[lineIndex], textPosition, color);
                    textPosition.Y -= lineSize.Y + 2;
                }
                spriteBatch.End();
            }
        }

        internal void Update(float elapsedTime) {
            // Holding Tab lifts the timer to 1 only when it is below 1. This brings the overlay
            // back without cutting a longer display short.
            if (Keyboard.GetState().IsKeyDown(Keys.Tab) && timeLeft < 1) {
				timeLeft = 1;

            }
            if (timeLeft > 0) {
                timeLeft -= elapsedTime;
                if (timeLeft < 0) {
                    timeLeft = 0;
                }
            }
        }

        public void Warn(string waningMsg) {
            WriteLine(waningMsg, Color.Yellow);
        }

        public void WriteLine(string text)
        {
            WriteLine(text, Color.White);
        }

        public void WriteLine(string text, Color color) {
            System.Console.WriteLine(text);
            // Drops slot 0, the oldest line, and moves every other line and its colour down one
            // slot.
            for (int lineIndex = 1; lineIndex < NUM_LINES; lineIndex++) {
                textLines[lineIndex - 1] = textLines[lineIndex];
                colorLines[lineIndex - 1] = colorLines[lineIndex];
            }
            textLines[NUM_LINES-1] = text;
            colorLines[NUM_LINES - 1] = color;
            // Every new line restarts a ten-second display.
            timeLeft = 10;
        }

        public void Write(string text, Color color) {
            string wholeString = text;
            string fitString = wholeString;

            // Empty text skips the loop and writes nothing.
            while(fitString.Length > 0) {
                // Trims one character at a time from the end until the piece fits the window
                // width. A single character is always kept, so a glyph wider than the window still
                // makes progress.
                while (fitString.Length > 1 && font.MeasureString(fitString).X > Engine.Instance.Window.ClientBounds.Width) {
                    fitString = fitString.Substring(0, fitString.Length - 1);
                }
                WriteLine(fitString, color);
                // The rest after the emitted piece becomes the next text to fit. For example, 25
                // characters with 10 fitting prints 10, then continues with the last 15.
                fitString = wholeString.Substring(fitString.Length, wholeString.Length - fitString.Length);
                wholeString = fitString;
            }
        }

        public void Write(string text) {
            Write(text, Color.White);
        }
    }
}
