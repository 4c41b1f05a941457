/*
 * Shows a video as a UI control on a canvas. Load resolves the video name, either directly or
 * through localization, loads the video and starts playback when Autoplay is set. Localize reloads
 * the video when its localized name changes, and Render draws the player's current frame tinted by
 * the canvas overlay color. Relocalizing replaces the player object, so a reference taken from
 * Player before then points to a disposed player.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Components;
using Tomahawk.Resources;
using Tomahawk.Runtime.Localization;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.LoadingScreens;





namespace Tomahawk.Runtime.LoadingScreens
{
    public sealed class UIVideo : UIControl
    {
        [XmlAttribute("FlipHorizontally")]
        public bool FlipHorizontally;

        [XmlAttribute("FlipVertically")]
        public bool FlipVertically;

        [XmlElement("Color")]
        public Color Color = Color.White;

		[XmlElement("Video")]
		public string VideoName = "";

        [XmlAttribute("Mute")]
        public bool Mute;

        [XmlAttribute("Loop")]
        public bool Loop;

        [XmlAttribute("Autoplay")]
        public bool Autoplay = true;

        private string localizedVideoName;

		Video video;
        VideoPlayer videoPlayer;
		public Video Video
		{
			get { return video; }
		}
		public VideoPlayer Player
		{
			get { return videoPlayer; }
		}

		/// <summary>
		/// Load sets Loop and Mute on the player again once the fields hold their loaded values.
		/// </summary>
		public UIVideo() : base()
		{
            videoPlayer = new VideoPlayer();
            videoPlayer.IsLooped = Loop;
            videoPlayer.IsMuted = Mute;
		}

        /// <summary>
        /// When Localized is set, VideoName is a key looked up in the localization table; otherwise
        /// it is the content name itself.
        /// </summary>
        internal override void Load(ContentManager contentManager, LocalizationManager localizationManager)
        {
            if (Localized)
                localizationManager.GetLocalizedString(VideoName, out localizedVideoName);
            else
                localizedVideoName = VideoName;

            video = contentManager.Load<Video>(localizedVideoName);

            videoPlayer.IsLooped = Loop;
            videoPlayer.IsMuted = Mute;

            if (Autoplay)
                videoPlayer.Play(video);

            base.Load(contentManager, localizationManager);
        }
        internal override void Localize(ContentManager contentManager, LocalizationManager localizationManager)
        {
            if (Localized)
            {
                string newLocalizedVideoName;
                localizationManager.GetLocalizedString(VideoName, out newLocalizedVideoName);
                // The comparison ignores case, so names that differ only in case keep the current
                // video.
                if (String.Compare(newLocalizedVideoName, localizedVideoName, true) != 0)
                {
                    // State is captured before the old player is disposed, so the new player keeps
                    // its looping, muting and playing settings. Playback restarts from the
                    // beginning of the new video.
                    bool isPlaying   = videoPlayer.State == MediaState.Playing;
                    bool isMuted     = videoPlayer.IsMuted;
                    bool isLooped    = videoPlayer.IsLooped;

                    videoPlayer.Dispose();

                    localizedVideoName = newLocalizedVideoName;
                    video = contentManager.Load<Video>(localizedVideoName);
                    videoPlayer = new VideoPlayer();
                    videoPlayer.IsLooped = isLooped;
                    videoPlayer.IsMuted = isMuted;

                    if (isPlaying)
                        videoPlayer.Play(video);
                }
            }

            base.Localize(contentManager, localizationManager);
        }
        internal override void Render(UICanvas canvas, SpriteBatch spriteBatch)
        {
            // Nothing is drawn while the player is disposed.
            if (videoPlayer.IsDisposed) return;

            Color color = Color.White;
            // Each channel is the product of the overlay and control colors, scaled back to 0-255.
            // Example: overlay alpha 128 with Color alpha 255 gives 128, and 128 with 128 gives
            // 64.
            color.R = (byte)((float)(((int)canvas.overlayColor.R) * Color.R) / 255.0f);
            color.G = (byte)((float)(((int)canvas.overlayColor.G) * Color.G) / 255.0f);
            color.B = (byte)((float)(((int)canvas.overlayColor.B) * Color.B) / 255.0f);
            color.A = (byte)((float)(((int)canvas.overlayColor.A) * Color.A) / 255.0f);

            SpriteEffects spriteEffects = SpriteEffects.None;
            spriteEffects |= FlipHorizontally ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            spriteEffects |= FlipVertically ? SpriteEffects.FlipVertically : SpriteEffects.None;

            // Converts the control's virtual-canvas rectangle into screen coordinates, stored in
            // ScreenRectangle, before drawing.
            canvas.ApplyVirtualCanvas(ref RenderRectangle, ref ScreenRectangle);

            // Draws the frame the player currently holds, using the control's rotation, origin and
            // layer depth.
            spriteBatch.Draw(videoPlayer.GetTexture(), ScreenRectangle, null, color, RenderRotation, RenderOrigin, spriteEffects, Depth);
        }
    }
}
