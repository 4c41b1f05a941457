using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// Base of every UI object: an XObject with a name that is unique inside its scene. An empty
    /// name is replaced by an automatic one when the scene indexes the object.
    /// </summary>
    public class XUIObject : XObject
    {
        [XmlAttribute("name")]
        public string UIName = "";
    }
}
