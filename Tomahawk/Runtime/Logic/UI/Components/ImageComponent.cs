/*
 * Wraps one UI sprite, made from a texture asset, pool and effect channel when Initialize runs,
 * and registered with the canvas manager's sprite renderer for a given layer. Every setter and
 * getter passes through to that sprite and does nothing, or returns a neutral value, while no
 * sprite exists. A texture name starting with "##" is resolved through the localization manager,
 * and a language change then swaps in a new sprite under the new name. Destroy unhooks that
 * handler and removes the sprite from its renderer.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Canvas.Sprite;
using Tomahawk.Runtime.Canvas;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Localization;

namespace Tomahawk.Runtime.Logic.UI.Components
{
    /// <summary>
    /// A class, so the language change handler rebuilds the sprite of the component its control
    /// holds, and Destroy removes that same handler.
    /// </summary>
    public class ImageComponent
    {
        UISprite sprite;
        [XmlAttribute("pool")]
        public string ResourcePool { get; set; }
        [XmlAttribute("texture")]
        public string textureAsset;
        [XmlAttribute("effectChannel")]
        public string effectChannel;
        string localizedTextureAsset;
        /// <summary>
        /// Stored so that sprite rebuilds and removal address the same layer's renderer the sprite
        /// was added to.
        /// </summary>
        CanvasManager.CanvasLayers canvasLayer;
        
        bool localized;

        public float OriginalHeight
        {
            get
            {
                return sprite.OriginalHeigth;
            }
        }

        public float OriginalWidth
        {
            get
            {
                return sprite.OriginalWidth;
            }
        }

        public Rectangle SourceRectangle
        {
            get
            {
                // Returns Rectangle.Empty when no sprite exists, for example when no texture was
                // given.
                if (sprite == null)
                    return Rectangle.Empty;
                return sprite.SourceRectangle;
            }
            set
            {
                if (sprite != null)
                    sprite.SourceRectangle = value;
            }
        }

        public void SetEffect(SpriteEffects effect)
        {
            if (sprite != null)
                sprite.Effect = effect;
        }

        public void Initialize(CanvasManager.CanvasLayers canvasLayer)
        {
            this.canvasLayer = canvasLayer;
            // A null channel falls back to "Default"; an empty string is kept as it is.
            if (effectChannel == null)
                effectChannel = "Default";
            // With a null or empty texture no sprite is created, so IsValid is false, IsReady is
            // true and all setters are ignored.
            if (textureAsset != null && textureAsset != "")
            {
                localized = textureAsset.StartsWith("##");
                if (localized)
                {
                    Engine.Instance.LocalizationManager.GetLocalizedString(textureAsset, out localizedTextureAsset);
                    // Destroy removes this handler only when the texture was localized, which
                    // matches when it was added here.
                    Engine.Instance.LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
                }
                else
                {
                    localizedTextureAsset = textureAsset;
                }

                createSprite(canvasLayer);
            }
        }

        /// <summary>
        /// Builds the sprite from the current localized name and registers it with the layer's
        /// renderer, so localizedTextureAsset must be set first.
        /// </summary>
        void createSprite(CanvasManager.CanvasLayers canvasLayer)
        {
            sprite = new UISprite(localizedTextureAsset, effectChannel, ResourcePool);
            Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).AddPrimitive(sprite);
        }

        /// <summary>
        /// Rebuilds the sprite under the new language's texture, carrying over depth, destination,
        /// color, source rectangle and visibility; rotation, origin and effect are not copied.
        /// </summary>
        void LocalizationManager_LanguageChanged(LocalizationManager.Language newLanguage)
        {
            Engine.Instance.LocalizationManager.GetLocalizedString(textureAsset, out localizedTextureAsset);

            if (sprite != null)
            {
                // The old sprite is kept in a local so its state can be copied after destroySprite
                // nulls the field and createSprite assigns the new one.
                UISprite s = sprite;
                destroySprite();
                createSprite(canvasLayer);

                sprite.Depth = s.Depth;
                sprite.DestinationRectangle = s.DestinationRectangle;
                sprite.Color = s.Color;
                sprite.SourceRectangle = s.SourceRectangle;
                sprite.Visible = s.Visible;
                s = null;
            }
        }

        public void SetVisibility(bool value)
        {
            if (sprite != null)
                sprite.Visible = value;
        }

        public void SetPosition(ref Rectangle rect)
        {
            if (sprite != null)
            {
                // Copies the four fields into the sprite's own destination rectangle instead of
                // replacing it.
                sprite.DestinationRectangle.X = rect.X;
                sprite.DestinationRectangle.Y = rect.Y;
                sprite.DestinationRectangle.Width = rect.Width;
                sprite.DestinationRectangle.Height = rect.Height;
            }
        }

        public void SetRotation(float rotation, ref Vector2 origin)
        {
            if (sprite != null)
            {
                sprite.Rotation = rotation;
                sprite.Origin = origin;
            }
        }

        public void SetDepth(float depth)
        {
            if (sprite != null)
            {
                sprite.Depth = depth;
            }
        }

        public bool IsValid()
        {
            return sprite != null;
        }

        public void Destroy()
        {
            if (localized)
                Engine.Instance.LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
            destroySprite();
        }

        void destroySprite()
        { 
            // The field is set to null even when it already was, so a second call finds no sprite
            // and removes nothing.
            if (sprite != null)
                Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).RemovePrimitive(sprite);
            sprite = null;
        }

        public bool IsReady()
        {
            // Reports ready when there is no sprite, so a component without a texture counts as
            // ready.
            bool ready = true;
            if (sprite != null)
                ready = sprite.IsReady;
            return ready;
        }

        public Byte Alpha
        {
            get
            {
                // Reads 0 when there is no sprite, and writes are dropped in that case.
                if (sprite != null)
                    return sprite.Color.A;
                return 0;
            }
            set
            {
                if (sprite != null)
                    sprite.Color.A = value;
            }
        }

        public void SetColor(ref XStyleManager.FontColor color)
        {
            if (sprite != null)
            {
                // Copies the channels one by one from the style color into the sprite's color.
                sprite.Color.A = color.A;
                sprite.Color.B = color.B;
                sprite.Color.G = color.G;
                sprite.Color.R = color.R;
            }
        }
    }
}
