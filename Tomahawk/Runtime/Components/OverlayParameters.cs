using System.Xml.Serialization;

namespace Tomahawk.Runtime.Components
{
    /// <summary>
    /// Settings shared by the debug overlays: whether the overlay is created at all, and where it
    /// draws its text.
    /// </summary>
    public class OverlayParameters
    {
        [XmlAttribute("Enabled")]
        public bool enabled = false;

        [XmlAttribute("X")]
        public float X;

        [XmlAttribute("Y")]
        public float Y;
    }

    /// <summary>
    /// Settings of the framerate overlay; nothing beyond the common ones.
    /// </summary>
    public class FramerateParameters : OverlayParameters
    {
    }
}
