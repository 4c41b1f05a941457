using Xna_Graphics = Microsoft.Xna.Framework.Graphics;
using Xna = Microsoft.Xna.Framework;
using Xna_Content = Microsoft.Xna.Framework.Content;

namespace Tomahawk.Runtime.Canvas.Sprite
{
    /// <summary>
    /// Sprite that draws a texture, scaled through the virtual canvas.
    /// </summary>
    public class UISprite : Sprite
    {
        string textureAsset;
        Xna_Graphics.Texture2D texture;

        Xna.Vector2 origin = new Xna.Vector2(0, 0);
        Xna.Rectangle _screenRectangle = new Xna.Rectangle();
        float rotation = 0.0f;

        public UISprite(string textureAsset, string effectChannel, string pool)
        {
            this.ResourcePool = pool;
            this.textureAsset = textureAsset;
            this.EffectChannel = effectChannel;
        }

        /// <summary>
        /// Size of the whole texture; these fail until the texture is loaded.
        /// </summary>
        public float OriginalHeigth { get { return texture.Height; } }

        public float OriginalWidth { get { return texture.Width; } }

        public Xna.Vector2 Origin { set { origin = value; } get { return origin; } }
        public float Rotation { set { rotation = value; } get { return rotation; } }

        public override void Render(Xna_Graphics.SpriteBatch spriteBatch)
        {
            if (texture != null)
            {
                Engine.Instance.CanvasManager.ApplyVirtualCanvas(ref DestinationRectangle, ref _screenRectangle);

                spriteBatch.Draw(texture, _screenRectangle, SourceRectangle, Color, rotation, origin, Effect, Depth);
            }
        }

        protected override bool OnLoad(Xna_Graphics.GraphicsDevice graphics, Xna_Content.ContentManager contentManager)
        {
            texture = contentManager.Load<Xna_Graphics.Texture2D>(textureAsset);
            // The source rectangle defaults to the whole texture, unless one was set before the
            // texture loaded.
            if (SourceRectangle.Width == 0 && SourceRectangle.Height == 0)
            {
                SourceRectangle = new Xna.Rectangle(0, 0, texture.Width, texture.Height);
            }
            return true;
        }
    }
}
