// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.SpriteFont).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A bitmap font. The stand-in's font is monospaced: every character is CharacterWidth
    /// pixels wide and a line is LineSpacing pixels high.
    /// </summary>
    public sealed class SpriteFont
    {
        private const int CharacterWidth = 8;

        internal SpriteFont()
        {
            this.LineSpacing = 16;
        }

        public int LineSpacing { get; set; }

        public char? DefaultCharacter { get; set; }

        /// <summary>
        /// The size of the text: its longest line wide and its lines high; '\r' takes no room.
        /// </summary>
        public Vector2 MeasureString(string text)
        {
            if (text == null) throw new ArgumentNullException("text");
            if (text.Length == 0) return Vector2.Zero;

            int lines = 1;
            int width = 0;
            int longest = 0;
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    lines++;
                    width = 0;
                }
                else if (c != '\r')
                {
                    width++;
                    longest = Math.Max(longest, width);
                }
            }
            return new Vector2(longest * CharacterWidth, lines * this.LineSpacing);
        }
    }
}
