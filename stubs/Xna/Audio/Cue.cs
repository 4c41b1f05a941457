// Stand-in of the XNA 3.1 API (Cue, AudioEmitter, AudioListener, AudioStopOptions).
using System;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions
    {
        Immediate = 1,
    }

    /// <summary>
    /// A sound of a sound bank. The stand-in's cue is silent; once played it goes on playing
    /// until it is stopped or disposed.
    /// </summary>
    public class Cue : IDisposable
    {
        internal Cue()
        {
        }

        public bool IsPlaying { get; private set; }
        public bool IsStopping { get { return false; } }
        public bool IsStopped { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Play()
        {
            if (this.IsPlaying || this.IsStopped)
                throw new InvalidOperationException("The cue has already been played.");
            this.IsPlaying = true;
        }

        public void Stop(AudioStopOptions options)
        {
            this.IsPlaying = false;
            this.IsStopped = true;
        }

        public void Apply3D(AudioListener listener, AudioEmitter emitter)
        {
            if (listener == null) throw new ArgumentNullException("listener");
            if (emitter == null) throw new ArgumentNullException("emitter");
        }

        public void Dispose()
        {
            this.Stop(AudioStopOptions.Immediate);
            this.IsDisposed = true;
        }
    }

    /// <summary>
    /// Where a 3D sound comes from.
    /// </summary>
    public class AudioEmitter
    {
        public AudioEmitter()
        {
            this.Forward = Vector3.Forward;
            this.Up = Vector3.UnitY;
        }

        public Vector3 Position { get; set; }
        public Vector3 Velocity { get; set; }
        public Vector3 Forward { get; set; }
        public Vector3 Up { get; set; }
    }

    /// <summary>
    /// Where a 3D sound is heard.
    /// </summary>
    public class AudioListener
    {
        public AudioListener()
        {
            this.Forward = Vector3.Forward;
            this.Up = Vector3.UnitY;
        }

        public Vector3 Forward { get; set; }
        public Vector3 Up { get; set; }
    }
}
