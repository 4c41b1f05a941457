/*
 * Wraps a UI video sprite whose settings come from XML attributes. Initialize must run first: it
 * fills in a default effect channel, resolves the asset name (through localization when it starts
 * with "##"), builds the sprite and adds it to the UI sprite renderer for the given layer. While
 * the asset is localized, each language change tears the sprite down and rebuilds it on that same
 * layer. The layout, colour and visibility members do nothing, or return defaults, when there is
 * no sprite. Destroy takes the sprite out of the renderer.
 */
using System;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Canvas.Sprite;
using Tomahawk.Runtime.Canvas;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic.UI.Components
{
    /// <summary>
    /// A class, so the language change handler rebuilds the sprite of the component its control
    /// holds, and Destroy removes that same handler.
    /// </summary>
    public class VideoComponent
    {
        /// <summary>
        /// Asset name read from XML. A value starting with "##" is treated as a localization key in
        /// Initialize, and a null or empty value means no sprite is ever created.
        /// </summary>
        [XmlAttribute("video")]
        public string videoAsset;
        [XmlAttribute("pool")]
		public string ResourcePool { get; set; }
		[XmlAttribute("effectChannel")]
        public string effectChannel;
		
		/// <summary>
		/// The asset name actually loaded: the localized lookup result for "##" keys, otherwise the
		/// same text as videoAsset.
		/// </summary>
		private string localizedVideoAsset;
        
        private UIVideoSprite sprite;
        /// <summary>
        /// The layer passed to Initialize, kept so that removal and rebuilds reach the same UI
        /// sprite renderer the sprite was added to.
        /// </summary>
        private CanvasManager.CanvasLayers canvasLayer;

        /// <summary>
        /// True only when Initialize subscribed to LanguageChanged, so Destroy unsubscribes exactly
        /// in that case.
        /// </summary>
        private bool localized;

        /// <summary>
        /// There is no null check here, so this and the other direct sprite reads need Initialize
        /// to have created a sprite.
        /// </summary>
        public float OriginalHeight
        {
            get
            {
                return sprite.OriginalHeight;
            }
        }

        public float OriginalWidth
        {
            get
            {
                return sprite.OriginalWidth;
            }
        }

        public Microsoft.Xna.Framework.Media.VideoPlayer Player
        {
            get
            {
                return sprite.Player;
            }
        }

        public Microsoft.Xna.Framework.Rectangle SourceRectangle
        {
            get
            {
                // With no sprite, the getter yields Rectangle.Empty and the setter drops the
                // value.
                if (sprite == null)
                {
                    return Microsoft.Xna.Framework.Rectangle.Empty;
                }

                return sprite.SourceRectangle;
            }

            set
            {
                if (sprite != null)
                {
                    sprite.SourceRectangle = value;
                }
            }
        }

        public void Initialize(CanvasManager.CanvasLayers canvasLayer, bool autoplay, bool mute, bool loop)
        {
            this.canvasLayer = canvasLayer;

			// Falls back to the default channel when the XML omits effectChannel, so the sprite is
			// always built with a non-null channel name.
			if (effectChannel == null)
			{
				effectChannel = "Default";
			}

            // For a null or empty asset there is no sprite and no subscription; IsValid then
            // reports false and IsReady reports true.
            if (this.videoAsset != null && this.videoAsset != "")
            {
                localized = this.videoAsset.StartsWith("##");
                if (localized)
                {
                    Engine.Instance.LocalizationManager.GetLocalizedString(this.videoAsset, out localizedVideoAsset);
                    // Keeping this handler attached makes every later language switch rebuild the
                    // sprite until Destroy removes it.
                    Engine.Instance.LocalizationManager.LanguageChanged += new Localization.LanguageChangedDelegate(LocalizationManager_LanguageChanged);
                }
                else
                {
                    localizedVideoAsset = videoAsset;
                }
                
                createSprite(canvasLayer, autoplay, mute, loop);
            }
        }

        /// <summary>
        /// Builds the sprite from localizedVideoAsset, so that field must be resolved first, then
        /// registers the sprite with the layer's renderer so it gets drawn.
        /// </summary>
        private void createSprite(CanvasManager.CanvasLayers canvasLayer, bool autoplay, bool mute, bool loop)
        {
            sprite = new UIVideoSprite(localizedVideoAsset, effectChannel, ResourcePool, autoplay, mute, loop);
            Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).AddPrimitive(sprite);
        }

        private void LocalizationManager_LanguageChanged(Localization.LocalizationManager.Language newLanguage)
        {
            // On a language change the sprite is rebuilt for the new asset. Its play state, mute,
            // loop, depth, placement, colour, source rectangle and visibility are carried over.
            Engine.Instance.LocalizationManager.GetLocalizedString(this.videoAsset, out localizedVideoAsset);

            if (sprite != null)
            {
                // The old reference is kept because destroySprite nulls the field; its player
                // state and properties are read back after the new sprite exists.
                UIVideoSprite oldSprite = sprite;

                // Only the Playing state counts, so a paused or stopped video gets a new sprite
                // with autoplay off.
                bool playing = (oldSprite.Player.State == Microsoft.Xna.Framework.Media.MediaState.Playing);
                bool muted = oldSprite.Player.IsMuted;
                bool loop = oldSprite.Player.IsLooped;

                // The old sprite is removed before the new one is created, so the renderer never
                // holds both at once.
                destroySprite();
                createSprite(canvasLayer, playing, muted, loop);

                sprite.Depth = oldSprite.Depth;
                sprite.DestinationRectangle = oldSprite.DestinationRectangle;
                sprite.Color = oldSprite.Color;
                sprite.SourceRectangle = oldSprite.SourceRectangle;
                sprite.Visible = oldSprite.Visible;

                oldSprite = null;
            }
        }

        public void SetVisibility(bool value)
        {
            if (sprite != null)
            {
                sprite.Visible = value;
            }
        }

        public void SetPosition(ref Rectangle rect)
        {
            if (sprite != null)
            {
                // Each field is written in place on the sprite's DestinationRectangle rather than
                // replacing the rectangle.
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

        /// <summary>
        /// True from the point Initialize builds a sprite until Destroy.
        /// </summary>
        public bool IsValid()
        {
            return (sprite != null);
        }

        public void Destroy()
        {
            // Unsubscribing first means a language change after teardown cannot rebuild a sprite.
            if (localized)
            {
                Engine.Instance.LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
            }

            destroySprite();
        }

        private void destroySprite()
        {
            if (sprite != null)
            {
                Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).RemovePrimitive(sprite);
            }
            // The field is cleared even when it is already null, so a second Destroy removes
            // nothing from the renderer.
            sprite = null;
        }

        public bool IsReady()
        {
            // With no sprite there is nothing to load, so this reports ready; an empty video
            // attribute, for example, never holds up readiness.
            bool isReady = true;

            if (sprite != null)
            {
                isReady = sprite.IsReady;
            }

            return isReady;
        }

        public byte Alpha
        {
            get
            {
                // With no sprite, the value reads as fully transparent (0) and writes are ignored.
                if (sprite == null)
                {
                    return 0;
                }

                return sprite.Color.A;
            }

            set
            {
                if (sprite != null)
                {
                    sprite.Color.A = value;
                }
            }
        }

        public void SetColor(ref XStyleManager.FontColor color)
        {
            if (sprite != null)
            {
                // The channels are copied one by one because the source is a FontColor, not the
                // sprite's own colour value.
                sprite.Color.A = color.A;
                sprite.Color.B = color.B;
                sprite.Color.G = color.G;
                sprite.Color.R = color.R;
            }
        }

        /// <summary>
        /// The playback calls forward to the sprite's player and need a sprite to exist; Play
        /// starts the sprite's own Video.
        /// </summary>
        public void Play()
        {
            sprite.Player.Play(sprite.Video);
        }

        public void Stop()
        {
            sprite.Player.Stop();
        }

        public void Pause()
        {
            sprite.Player.Pause();
        }

        public void Resume()
        {
            sprite.Player.Resume();
        }

        public void SetMute(bool mute)
        {
            sprite.Player.IsMuted = mute;
        }
    }
}
