/*
 * Image control for loading screens that resolves its texture name, optionally through the
 * localization manager, and loads the texture from the content manager. It draws that texture
 * tinted by both its own color and the canvas overlay color. Load must run before Render, since
 * Render reads the texture. Localize reloads only when the localized name changes, and each
 * override passes on to the base control afterwards.
 */
using System;
using Tomahawk.Runtime.Localization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.LoadingScreens
{
    public sealed class UIImage : UIControl
    {
        [XmlElement("Texture")]
        public string TextureName = "";
        [XmlElement("Color")]
        public Color Color = Color.White;

        [XmlAttribute("FlipHorizontally")]
        public bool FlipHorizontally = false;
        [XmlAttribute("FlipVertically")]
        public bool FlipVertically = false;

        String localizedTextureName;
        Texture2D texture;

        internal override void Load(Microsoft.Xna.Framework.Content.ContentManager contentManager, LocalizationManager localizationManager)
        {
            if (Localized)
            {
                // When Localized is set, TextureName is treated as a localization key and the
                // resolved string becomes the asset name.
                localizationManager.GetLocalizedString(TextureName, out localizedTextureName);
            }
            else
            {
                localizedTextureName = TextureName;
            }

            texture = contentManager.Load<Texture2D>(localizedTextureName);
            base.Load(contentManager, localizationManager);
        }

        internal override void Localize(Microsoft.Xna.Framework.Content.ContentManager contentManager, LocalizationManager localizationManager)
        {
            if (Localized)
            {
                string lastLocalizedTextureName = localizedTextureName;
                localizationManager.GetLocalizedString(TextureName, out localizedTextureName);
                // Compares case-insensitively, so a language whose entry differs only in letter
                // case keeps the current texture.
                if (String.Compare(lastLocalizedTextureName, localizedTextureName, true) != 0)
                {
                    // load new texture; the old one stays with the content manager, which may hand
                    // it to another image or back to this one, and frees it when unloaded
                    texture = contentManager.Load<Texture2D>(localizedTextureName);
                }
            }
            base.Localize(contentManager, localizationManager);
        }

        internal override void Render(UICanvas canvas, SpriteBatch spriteBatch)
        {
            // Skips drawing if the texture was disposed, such as by unloading its content manager.
            if (!texture.IsDisposed)
            {
                Color color = Color.White;
                // Each channel is the overlay channel times the own channel, scaled back to 0–255
                // and truncated. Overlay alpha 128 with own alpha 128 gives 128*128/255 = 64.25,
                // drawn as 64, while a white overlay leaves the own color unchanged.
                color.R = (byte)(canvas.overlayColor.R * Color.R / 255f);
                color.G = (byte)(canvas.overlayColor.G * Color.G / 255f);
                color.B = (byte)(canvas.overlayColor.B * Color.B / 255f);
                color.A = (byte)(canvas.overlayColor.A * Color.A / 255f);

                // Flip flags are OR-ed together, so setting both flips the image on both axes.
                SpriteEffects flags = 0;
                flags |= (FlipHorizontally ? SpriteEffects.FlipHorizontally : 0);
                flags |= (FlipVertically ? SpriteEffects.FlipVertically : 0);
                
                // this vector rectangle include origin displacemnet for the 
                // screen coordinate
                canvas.ApplyVirtualCanvas(ref RenderRectangle, ref ScreenRectangle);
                spriteBatch.Draw(texture, ScreenRectangle,
                                 default(Rectangle?), color, 
                                 RenderRotation, RenderOrigin,
                                 flags, Depth);
            }
        }
    }
}
