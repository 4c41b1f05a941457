using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Resources.Particles
{
    public sealed class ParticleSettingsCollection : IDisposable
    {
        public delegate void OnDisposedDelegate(ParticleSettingsCollection collection);

        public event OnDisposedDelegate OnDispose;

        [XmlAttribute("Name")]
        public string name = "Undefined";
        /// <summary>
        /// Only this list is read from XML; the reader moves its presets into the dictionary.
        /// </summary>
        [XmlElement("Collection")]
        public SerializableList<ParticleSettings> collection = new SerializableList<ParticleSettings>();
        /// <summary>
        /// Lookup by name ignoring case, so "Fire" and "fire" refer to the same preset.
        /// </summary>
        private Dictionary<string, ParticleSettings> particleSettings = new Dictionary<string, ParticleSettings>(StringComparer.OrdinalIgnoreCase);

        [XmlIgnore]
        public Dictionary<string, ParticleSettings> ParticleSettings
        {
            get { return particleSettings; }
        }

        /// <summary>
        /// Only raises OnDispose so listeners can release the collection; it frees nothing itself.
        /// </summary>
        public void Dispose()
        {
            if (OnDispose != null)
            {
                OnDispose(this);
            }
        }
    }
}
