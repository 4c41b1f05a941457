// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Audio: the XACT engine and its banks).
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// The XACT audio engine. The stand-in plays nothing; it keeps the global variables set on
    /// it.
    /// </summary>
    public class AudioEngine : IDisposable
    {
        private Dictionary<string, float> globalVariables = new Dictionary<string, float>();

        public AudioEngine(string settingsFile)
        {
            CheckFile(settingsFile);
        }

        /// <summary>
        /// XACT files are named relative to the program's folder; a missing one throws.
        /// </summary>
        internal static void CheckFile(string path)
        {
            if (path == null) throw new ArgumentNullException("path");
            string fullPath = path.Replace('\\', '/');
            if (!Path.IsPathRooted(fullPath))
                fullPath = Path.Combine(AppContext.BaseDirectory, fullPath);
            if (!File.Exists(fullPath))
                throw new FileNotFoundException("The XACT file was not found.", path);
        }

        public bool IsDisposed { get; private set; }

        public void Update()
        {
        }

        public AudioCategory GetCategory(string name)
        {
            return new AudioCategory();
        }

        /// <summary>
        /// The value last set for the variable, 0 before any.
        /// </summary>
        public float GetGlobalVariable(string name)
        {
            float value;
            this.globalVariables.TryGetValue(name, out value);
            return value;
        }

        public void SetGlobalVariable(string name, float value)
        {
            this.globalVariables[name] = value;
        }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }

    /// <summary>
    /// A category of sounds of an audio engine.
    /// </summary>
    public struct AudioCategory
    {
    }

    /// <summary>
    /// A wave bank loaded into an audio engine.
    /// </summary>
    public class WaveBank : IDisposable
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
            if (audioEngine == null) throw new ArgumentNullException("audioEngine");
            AudioEngine.CheckFile(nonStreamingWaveBankFilename);
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }

    /// <summary>
    /// A sound bank: the cues of an audio engine. The stand-in cannot read the bank's cue
    /// list, so it gives a cue for any name.
    /// </summary>
    public class SoundBank : IDisposable
    {
        public SoundBank(AudioEngine audioEngine, string filename)
        {
            if (audioEngine == null) throw new ArgumentNullException("audioEngine");
            AudioEngine.CheckFile(filename);
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// A new cue of that name, not yet played.
        /// </summary>
        public Cue GetCue(string name)
        {
            return new Cue();
        }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }
}
