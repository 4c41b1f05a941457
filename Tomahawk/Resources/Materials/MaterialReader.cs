using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Resources.Materials
{
    public class MaterialReader : ContentTypeReader<SASEffectCollection>
    {
        public static event InitEffectCollectionDelegate OnInitEffectCollection;

        public delegate bool InitEffectCollectionDelegate(SASEffectCollection collection);

        /// <summary>
        /// Deserializes the collection as XML from the raw content stream, ignoring
        /// existingInstance.
        /// </summary>
        protected override SASEffectCollection Read(ContentReader input, SASEffectCollection existingInstance)
        {
            var serializer = new XmlSerializer(typeof(SASEffectCollection));
            var effectCollection = (SASEffectCollection)serializer.Deserialize(input.BaseStream);

            // Fills the name-keyed dictionary from the list. Add throws on a duplicate name (case
            // ignored), which fails the whole load.
            foreach (SASEffectTemplate template in effectCollection.collection)
            {
                effectCollection.EffectTemplates.Add(template.name, template);
            }

            // Listeners see the filled dictionary; their return value is ignored.
            if (OnInitEffectCollection != null)
            {
                OnInitEffectCollection(effectCollection);
            }

            return effectCollection;
        }
    }
}
