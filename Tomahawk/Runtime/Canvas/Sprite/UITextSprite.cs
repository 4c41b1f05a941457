/*
 * Draws a text string inside DestinationRectangle with left, centered or right horizontal
 * alignment, optionally preceded by a shadow pass in ShadowColor offset by ShadowDisplacement. The
 * font comes from the content manager in OnLoad. Both SetText and OnLoad refresh measuredSize,
 * which Render needs for centered and right placement. Each Render pass computes a position in
 * virtual canvas units, converts it and fontScale through the engine's canvas manager, then draws
 * with rotation around origin plus offset.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Canvas.Sprite
{
    public class UITextSprite : Tomahawk.Runtime.Canvas.Sprite.Sprite
    {
        /// <summary>
        /// Asset name handed to contentManager.Load in OnLoad; font and the Font property stay null
        /// until that load has run.
        /// </summary>
        String fontAsset = "";
        SpriteFont font = null;
        public SpriteFont Font
        {
            get { return font; }
        }
        public Color ShadowColor = Color.Black;
        public Point ShadowDisplacement = Point.Zero;
        /// <summary>
        /// Unscaled size of the current text as returned by MeasureString; it stays zero until a
        /// font is loaded and some text has been measured.
        /// </summary>
        Vector2 measuredSize;
        /// <summary>
        /// Measured size is used for centered and right alignment; text set before the font loads
        /// is measured when the font loads.
        /// </summary>
        public void SetText(String text)
        {
            this.text = text;
            // Before the font is loaded only the text is stored; OnLoad measures it afterwards, so
            // the call order of SetText and loading does not matter.
            if (font != null)
                measuredSize = font.MeasureString(text);
        }
        /// <summary>
        /// Chooses how Render places the text: Left uses the rectangle's X directly, while Centered
        /// and every other value subtract from measuredSize.
        /// </summary>
        public XStyleManager.TextHAlign HAlign
        {
            get;
            set;
        }
        /// <summary>
        /// Scratch position in virtual canvas units, overwritten by both passes of Render;
        /// _screenPosition receives its converted screen value.
        /// </summary>
        Vector2 renderPosition;

        float fontScale = 1.0f;

        Vector2 origin = new Vector2(0, 0);
        /// <summary>
        /// Render passes origin + offset as the DrawString origin, so their sum is both the anchor
        /// subtracted from the position and the pivot for Rotation.
        /// </summary>
        Vector2 offset = new Vector2(0, 0);

        public bool ShadowEnabled;
        /// <summary>
        /// Only stores names and text; nothing is measured or drawable until OnLoad has loaded the
        /// font.
        /// </summary>
        public UITextSprite(String fontAsset, String text, String effectChannel, String pool) 
        {
            ResourcePool = pool;
            this.fontAsset = fontAsset;
            this.text = text;
            EffectChannel = effectChannel;
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            font = contentManager.Load<SpriteFont>(fontAsset);
            // Characters missing from the font draw as '*' instead of throwing during measure or
            // draw.
            font.DefaultCharacter = '*';
            if (text != null)
                measuredSize = font.MeasureString(text);
            // Reports the load as finished once the font is loaded and the text, if any, is
            // measured.
            return true;
        }

        public float FontScale
        {
            get { return fontScale; }
            set { fontScale = value; }
        }

        public Vector2 Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public Vector2 Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        private String text;
        private float rotation = 0.0f;
        Vector2 _screenPosition = new Vector2();
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Draws the shadow first at a slightly greater depth so it sorts behind the text under
        /// depth-sorted sprite batches.
        /// </summary>
        public override void Render(SpriteBatch spriteBatch)
        {
            if (text != null)
            {
                // draw shadow
                if (ShadowEnabled)
                {
                    if (HAlign == XStyleManager.TextHAlign.Left)
                    {
                        // The shadow uses the same placement plus the displacement; for example
                        // displacement (2, 2) on a rectangle at (10, 20) puts the shadow at (12,
                        // 22).
                        renderPosition.X = DestinationRectangle.X + ShadowDisplacement.X;
                        renderPosition.Y = DestinationRectangle.Y + ShadowDisplacement.Y;
                    }
                    else if (HAlign == XStyleManager.TextHAlign.Centered)
                    {
                        // Centering: for example X 100, width 200 and text width 50 give 100 + 100
                        // - 25 = 175.
                        renderPosition.X = DestinationRectangle.X + ShadowDisplacement.X + DestinationRectangle.Width / 2 - measuredSize.X / 2;
                        renderPosition.Y = DestinationRectangle.Y + ShadowDisplacement.Y;
                    }
                    else 
                    {
                        // Any alignment other than Left or Centered is treated as right alignment.
                        renderPosition.X = DestinationRectangle.X + ShadowDisplacement.X + DestinationRectangle.Width - measuredSize.X;
                        renderPosition.Y = DestinationRectangle.Y + ShadowDisplacement.Y;
                    }

                    Engine.Instance.CanvasManager.ApplyVirtualCanvas(ref renderPosition, ref _screenPosition);

                    float sizeOut;
                    // The font scale goes through the same canvas conversion as the position, so
                    // text size follows the virtual canvas mapping.
                    Engine.Instance.CanvasManager.ApplyVirtualCanvas(fontScale, out sizeOut);

                    spriteBatch.DrawString(font, text, _screenPosition, ShadowColor,
                                           rotation, origin + offset,
                                           sizeOut, SpriteEffects.None, Depth + 0.01f);
                }

                if (HAlign == XStyleManager.TextHAlign.Left)
                {
                    renderPosition.X = DestinationRectangle.X;
                    renderPosition.Y = DestinationRectangle.Y;
                }
                else if (HAlign == XStyleManager.TextHAlign.Centered)
                {
                    renderPosition.X = DestinationRectangle.X + DestinationRectangle.Width / 2 - measuredSize.X / 2;
                    renderPosition.Y = DestinationRectangle.Y;
                }
                else
                {
                    // Right alignment puts the text's right edge on the rectangle's edge; for
                    // example X 100, width 200 and text width 50 give 250, ending at 300.
                    renderPosition.X = DestinationRectangle.X + DestinationRectangle.Width - measuredSize.X;
                    renderPosition.Y = DestinationRectangle.Y;
                }

                // Positions and font scale are computed in virtual canvas units and converted to
                // screen units just before drawing.
                Engine.Instance.CanvasManager.ApplyVirtualCanvas(ref renderPosition, ref _screenPosition);

                float scaleOut;
                Engine.Instance.CanvasManager.ApplyVirtualCanvas(fontScale, out scaleOut);
                // The main text is drawn at Depth in the sprite's Color, after the shadow, which
                // sits at Depth + 0.01.
                spriteBatch.DrawString(font, text, _screenPosition, Color,
                                       rotation, origin + offset,
                                       scaleOut, SpriteEffects.None, Depth);
            }
        }
    }
}
