// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Media: Video, VideoPlayer, MediaState).
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState
    {
        Stopped = 0,
        Playing = 1,
        Paused = 2,
    }

    /// <summary>
    /// A video asset. Loaded from an asset it is a blank 1x1 placeholder.
    /// </summary>
    public sealed class Video
    {
        internal Video()
        {
            this.Width = 1;
            this.Height = 1;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    /// <summary>
    /// Plays videos. The stand-in shows nothing and plays a video until it is stopped; its
    /// frames are blank textures of the video's size.
    /// </summary>
    public sealed class VideoPlayer : IDisposable
    {
        private Texture2D frame = new Texture2D(null, 1, 1);

        public VideoPlayer()
        {
        }

        public Video Video { get; private set; }
        public MediaState State { get; private set; }
        public bool IsMuted { get; set; }
        public bool IsLooped { get; set; }
        public bool IsDisposed { get; private set; }

        public void Play(Video video)
        {
            if (video == null) throw new ArgumentNullException("video");
            this.CheckDisposed();
            this.Video = video;
            this.frame = new Texture2D(null, video.Width, video.Height);
            this.State = MediaState.Playing;
        }

        public void Pause()
        {
            this.CheckDisposed();
            if (this.State == MediaState.Playing)
                this.State = MediaState.Paused;
        }

        public void Resume()
        {
            this.CheckDisposed();
            if (this.State == MediaState.Paused)
                this.State = MediaState.Playing;
        }

        public void Stop()
        {
            this.CheckDisposed();
            this.State = MediaState.Stopped;
        }

        /// <summary>
        /// The current frame of the video.
        /// </summary>
        public Texture2D GetTexture()
        {
            this.CheckDisposed();
            return this.frame;
        }

        public void Dispose()
        {
            this.State = MediaState.Stopped;
            this.IsDisposed = true;
        }

        private void CheckDisposed()
        {
            if (this.IsDisposed) throw new ObjectDisposedException("VideoPlayer");
        }
    }
}
