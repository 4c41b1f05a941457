using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Resources.Materials
{
    /// <summary>
    /// A material preset: the effect file to load and the parameter values to set on it.
    /// </summary>
    public sealed class SASEffectTemplate
    {
        /// <summary>
        /// The material name, used as the key of SASEffectCollection.EffectTemplates.
        /// </summary>
        [XmlAttribute("Name")]
        public string name = "Undefined";
        /// <summary>
        /// Effect asset, relative to the collection's folder.
        /// </summary>
        [XmlElement("Effect")]
        public string effectName;
        [XmlElement("Parameter")]
        public SerializableList<SASMaterialTemplateParameter> parameters = new SerializableList<SASMaterialTemplateParameter>();
    }
}
