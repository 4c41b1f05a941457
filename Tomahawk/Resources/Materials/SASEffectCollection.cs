/*
 * Holds a named set of SASEffectTemplate objects that can be written to or read from an XML file.
 * The XML form uses only the name attribute and the Collection list. Deserialize does not fill the
 * case-insensitive EffectTemplates dictionary, which stays out of the XML. Dispose frees nothing
 * itself and only raises OnDispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Resources.Materials
{
    public sealed class SASEffectCollection : IDisposable
    {
        public delegate void OnDisposedDelegate(SASEffectCollection collection);

        public event OnDisposedDelegate OnDispose;

        [XmlAttribute("Name")]
        public string name = "Undefined";
        [XmlElement("Collection")]
        public SerializableList<SASEffectTemplate> collection = new SerializableList<SASEffectTemplate>();
        /// <summary>
        /// Keys are compared ordinally with case ignored, so "Fire" and "FIRE" are the same key.
        /// </summary>
        private Dictionary<string, SASEffectTemplate> effectTemplates = new Dictionary<string, SASEffectTemplate>(System.StringComparer.OrdinalIgnoreCase);

        [XmlIgnore]
        public Dictionary<string, SASEffectTemplate> EffectTemplates
        {
            get { return effectTemplates; }
        }

        public void Serialize(string file)
        {
            // FileMode.Create overwrites an existing file and creates a missing one.
            using (var fileStream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                var fontSerializer = new XmlSerializer(typeof(SASEffectCollection));

                fontSerializer.Serialize(fileStream, this);
            }
        }

        public static SASEffectCollection Deserialize(string file)
        {
            using (var fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                var fontSerializer = new XmlSerializer(typeof(SASEffectCollection));
                    
                return (SASEffectCollection)fontSerializer.Deserialize(fileStream);
            }
        }

        /// <summary>
        /// Without subscribers, disposal does nothing at all.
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
