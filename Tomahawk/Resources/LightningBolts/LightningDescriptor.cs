using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Resources.LightningBolts
{
    /// <summary>
    /// Settings of a lightning bolt, read as XML. The bolt starts as one segment from source to
    /// destination; each entry of Topology splits every segment in two, moving the new joint
    /// sideways (and, for JitterAndFork, adding a fork at it). Absent elements keep the defaults
    /// below.
    /// </summary>
    public sealed class LightningDescriptor
    {
        [XmlAttribute("Name")]
        public string name = "Undefined";
        /// <summary>
        /// The subdivision steps, in order. Empty gives a straight bolt.
        /// </summary>
        [XmlElement("Topology")]
        public SerializableList<LightningSubdivisionOp> Topology = new SerializableList<LightningSubdivisionOp>();
        /// <summary>
        /// Where the new joint falls along a segment being split, from 0 (start) to 1 (end).
        /// </summary>
        [XmlElement("SubdivisionFraction")]
        public float SubdivisionFraction = 0.5f;
        /// <summary>
        /// Largest sideways offset of a new joint at the first step, as a fraction of the
        /// segment's length.
        /// </summary>
        [XmlElement("JitterDeviation")]
        public float JitterDeviation = 0.25f;
        /// <summary>
        /// Factor applied to JitterDeviation at each further step.
        /// </summary>
        [XmlElement("JitterDecayRate")]
        public float JitterDecayRate = 0.6f;
        /// <summary>
        /// Length of a fork, as a fraction of the length of the segment it leaves from.
        /// </summary>
        [XmlElement("ForkLengthPercentage")]
        public float ForkLengthPercentage = 0.5f;
        /// <summary>
        /// Factor applied to a fork's width relative to the segment it leaves from.
        /// </summary>
        [XmlElement("ForkDecayRate")]
        public float ForkDecayRate = 0.5f;
        /// <summary>
        /// Width of the main bolt, in world units.
        /// </summary>
        [XmlElement("Width")]
        public float Width = 1.0f;
        /// <summary>
        /// How many times per second the bolt's shape is generated anew; 0 keeps one shape.
        /// </summary>
        [XmlElement("AnimationFramerate")]
        public float AnimationFramerate = 20.0f;
        /// <summary>
        /// Colour at the bolt's centre line and at its edges.
        /// </summary>
        [XmlElement("InteriorColor")]
        public Color InteriorColor = Color.White;
        [XmlElement("ExteriorColor")]
        public Color ExteriorColor = Color.Blue;
    }
}
