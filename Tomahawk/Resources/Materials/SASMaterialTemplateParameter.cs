using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Tomahawk.Resources.Materials
{
    /// <summary>
    /// One effect parameter preset of a material template. Only the value field that matches type
    /// is applied; the others keep their defaults.
    /// </summary>
    public sealed class SASMaterialTemplateParameter
    {
        /// <summary>
        /// Which value field holds the parameter's value.
        /// </summary>
        public enum Type
        {
            Bool,
            Int,
            Float,
            String,
            Vector,
            /// <summary>
            /// textureValue holds the texture asset, relative to the collection's folder.
            /// </summary>
            Texture,
        }

        /// <summary>
        /// Name of the effect parameter to set.
        /// </summary>
        [XmlAttribute("Name")]
        public string name;
        [XmlAttribute("Type")]
        public Type type = Type.Float;
        [XmlElement("Bool")]
        public bool boolValue;
        [XmlElement("Int")]
        public int intValue;
        [XmlElement("Float")]
        public float floatValue;
        [XmlElement("String")]
        public string stringValue;
        [XmlElement("Vector")]
        public Vector4 vectorValue;
        [XmlElement("Texture")]
        public string textureValue;
    }
}
