using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Resources.Audio
{
    /// <summary>
    /// Names the XACT wave and sound banks of one audio package. Initialize loads them into an
    /// audio engine; cues are then found by sound bank name and cue name.
    /// </summary>
    public sealed class AudioBank
    {
        /// <summary>
        /// A sound bank file and the name GetCue knows it by.
        /// </summary>
        public sealed class SoundBankFile
        {
            [XmlAttribute("Name")]
            public string name;
            [XmlText]
            public string file;
        }

        [XmlAttribute("Name")]
        public string name = "Undefined";
        /// <summary>
        /// Wave bank files (.xwb), loaded before the sound banks that play them.
        /// </summary>
        [XmlElement("WaveBank")]
        public SerializableList<string> waveBankFiles = new SerializableList<string>();
        [XmlElement("SoundBank")]
        public SerializableList<SoundBankFile> soundBankFiles = new SerializableList<SoundBankFile>();

        private List<WaveBank> waveBanks = new List<WaveBank>();
        /// <summary>
        /// Sound banks by name, ignoring case.
        /// </summary>
        private Dictionary<string, SoundBank> soundBanks = new Dictionary<string, SoundBank>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Loads the wave banks, then the sound banks, into the engine. A missing bank file
        /// throws from the XACT constructors.
        /// </summary>
        public bool Initialize(AudioEngine audioEngine)
        {
            foreach (string waveBankFile in waveBankFiles)
            {
                waveBanks.Add(new WaveBank(audioEngine, waveBankFile));
            }

            foreach (SoundBankFile soundBankFile in soundBankFiles)
            {
                soundBanks[soundBankFile.name] = new SoundBank(audioEngine, soundBankFile.file);
            }

            return true;
        }

        /// <summary>
        /// A new cue from the named sound bank, or null if no sound bank has that name (or the bank
        /// is not initialized). An unknown cue name in a known bank throws from SoundBank.GetCue.
        /// </summary>
        public Cue GetCue(string soundBank, string cue)
        {
            SoundBank bank = null;
            if (soundBanks.TryGetValue(soundBank, out bank))
            {
                return bank.GetCue(cue);
            }
            return null;
        }
    }
}
