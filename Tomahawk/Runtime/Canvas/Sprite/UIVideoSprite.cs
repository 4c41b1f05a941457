/*
 * Shows a video asset as a canvas sprite. The constructor creates a VideoPlayer with the loop and
 * mute settings. OnLoad loads the Video through the content manager, sets the source rectangle to
 * the full frame and starts playback if autoplay was requested. Each Render then draws the
 * player's current frame texture. It maps DestinationRectangle through the canvas manager's
 * virtual canvas into screen space before drawing.
 */
using Xna_Graphics = Microsoft.Xna.Framework.Graphics;
using Xna_Media = Microsoft.Xna.Framework.Media;
using Xna = Microsoft.Xna.Framework;
using Xna_Content = Microsoft.Xna.Framework.Content; 

namespace Tomahawk.Runtime.Canvas.Sprite
{
    public class UIVideoSprite : Sprite
    {
        string videoAsset;
        bool mute;
        bool autoplay = true, loop = true;
        Xna_Media.Video video;
        Xna_Media.VideoPlayer videoPlayer;

        Xna.Vector2 origin = new Xna.Vector2(0, 0);
        Xna.Rectangle _screenRectangle = new Xna.Rectangle();
        float rotation = 0.0f;
        public UIVideoSprite(string videoAsset, string effectChannel, string pool, bool autoplay, bool mute, bool loop)
        {
            this.ResourcePool = pool;
            this.videoAsset = videoAsset;
            // A new instance has no subscribers, so assigning through the property raises no
            // invalidation here.
            this.EffectChannel = effectChannel;
            this.autoplay = autoplay;
            this.mute = mute;
            this.loop = loop;
            this.videoPlayer = new Xna_Media.VideoPlayer();
            videoPlayer.IsLooped = loop;
            videoPlayer.IsMuted = mute;            
            
        }

        /// <summary>
        /// Reads the size from the player's current Video, not from the video field that OnLoad
        /// fills.
        /// </summary>
        public float OriginalHeight { get { return videoPlayer.Video.Height; } }

        public float OriginalWidth { get { return videoPlayer.Video.Width; } }

        public Xna_Media.Video Video { get { return this.video; } }

        public Xna_Media.VideoPlayer Player { get { return this.videoPlayer; } }

        public Xna.Vector2 Origin { set { origin = value; } get { return origin; } }
        public float Rotation { set { rotation = value; } get { return rotation; } }

        public override void Render(Xna_Graphics.SpriteBatch spriteBatch)
        {
            // Only the Stopped state is skipped, so a paused player keeps drawing its current
            // frame.
            if (!videoPlayer.IsDisposed && videoPlayer.State != Xna_Media.MediaState.Stopped)
            {
                // Converts the virtual-canvas destination into _screenRectangle, which is reused
                // each frame.
                Engine.Instance.CanvasManager.ApplyVirtualCanvas(ref  DestinationRectangle, ref _screenRectangle);

                // Rotation turns around origin, and Depth orders the draw within the batch. The
                // flip passed is always SpriteEffects.None.
                spriteBatch.Draw(videoPlayer.GetTexture(), _screenRectangle, SourceRectangle, Color, rotation, origin, Xna_Graphics.SpriteEffects.None, Depth);
            }
        }

        protected override bool OnLoad(Xna_Graphics.GraphicsDevice graphics, Xna_Content.ContentManager contentManager)
        {
            video = contentManager.Load<Xna_Media.Video>(videoAsset);
            // The whole frame is used as the source; for example, a 640x360 video gives (0, 0,
            // 640, 360).
            SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, Video.Width, Video.Height);
            if (autoplay)
            {
                videoPlayer.Play(video);
            }
            return true;
        }
    }
}
