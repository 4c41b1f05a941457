// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.SpriteBatch).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Draws sprites and text in batches. The stand-in keeps XNA's Begin/End rules and draws
    /// nothing.
    /// </summary>
    public class SpriteBatch : GraphicsResource
    {
        private bool inBeginEndPair;

        public SpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
            if (graphicsDevice == null) throw new ArgumentNullException("graphicsDevice");
        }

        public void Begin()
        {
            this.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
        }

        /// <summary>
        /// Ignores all three modes and only tracks the Begin/End pair, whereas XNA uses them for
        /// blending, sort order and saving device state.
        /// </summary>
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            if (this.inBeginEndPair)
                throw new InvalidOperationException("Begin cannot be called again until End has been successfully called.");
            this.inBeginEndPair = true;
        }

        public void End()
        {
            if (!this.inBeginEndPair)
                throw new InvalidOperationException("Begin must be called successfully before End can be called.");
            this.inBeginEndPair = false;
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            this.CheckDraw(texture);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color)
        {
            this.CheckDraw(texture);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
        {
            this.CheckDraw(texture);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            this.CheckDrawString(spriteFont, text);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            this.CheckDrawString(spriteFont, text);
        }

        private void CheckDraw(Texture2D texture)
        {
            if (texture == null) throw new ArgumentNullException("texture");
            if (!this.inBeginEndPair)
                throw new InvalidOperationException("Begin must be called successfully before a Draw can be called.");
        }

        /// <summary>
        /// Checks only the nulls and the Begin/End pair, whereas XNA's DrawString also throws on a
        /// character the font lacks when DefaultCharacter is null.
        /// </summary>
        private void CheckDrawString(SpriteFont spriteFont, string text)
        {
            if (spriteFont == null) throw new ArgumentNullException("spriteFont");
            if (text == null) throw new ArgumentNullException("text");
            if (!this.inBeginEndPair)
                throw new InvalidOperationException("Begin must be called successfully before a Draw can be called.");
        }
    }
}
