/*
 * Deserializes a ParticleSettingsCollection from the content stream. Each entry in its XML list is
 * moved into the ParticleSettings lookup, keyed by name. The list is then emptied, and the static
 * OnInitParticleSettingsCollection event runs before the collection is returned.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Resources.Particles
{
    public class ParticleSettingsCollectionReader : ContentTypeReader<ParticleSettingsCollection>
    {
        public static event InitParticleSettingsCollectionDelegate OnInitParticleSettingsCollection;

        public delegate bool InitParticleSettingsCollectionDelegate(ParticleSettingsCollection collection);

        protected override ParticleSettingsCollection Read(ContentReader input,
                                                                               ParticleSettingsCollection existingInstance)
        {
            ParticleSettingsCollection settingsCollection = null;

            var serializer = new XmlSerializer(typeof(ParticleSettingsCollection));
            settingsCollection = (ParticleSettingsCollection)serializer.Deserialize(input.BaseStream);

            foreach (ParticleSettings particleSettings in settingsCollection.collection)
            {
                settingsCollection.ParticleSettings.Add(particleSettings.name, particleSettings);
            }
            // After the copy, the settings are reachable only through the name-keyed
            // ParticleSettings lookup.
            settingsCollection.collection.Clear();

            if (OnInitParticleSettingsCollection != null)
            {
                // The handler's bool result is ignored, and a false return does not stop the load.
                OnInitParticleSettingsCollection(settingsCollection);
            }

            return settingsCollection;
        }
    }
}
