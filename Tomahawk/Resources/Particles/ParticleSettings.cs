/*
 * Describes one particle effect as XML, with one element per public field. Any element missing
 * from the XML keeps the field initializer as its default. Clone is a memberwise copy, and every
 * field is a struct, number or immutable string. The copy can therefore be changed freely without
 * affecting the original.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Resources.Particles
{
    public sealed class ParticleSettings : ICloneable
    {
        [XmlAttribute("Name")]
        public string name = "Undefined";
        [XmlElement("MaxParticles")]
        public int MaxParticles = 100;
        [XmlElement("Duration")]
        public float Duration = 1.0f;
        [XmlElement("DurationRandomness")]
        public float DurationRandomness;
        [XmlElement("EmitterVelocitySensitivity")]
        public float EmitterVelocitySensitivity = 1.0f;
        [XmlElement("Gravity")]
        public Vector3 Gravity = Vector3.Zero;
        [XmlElement("EndVelocity")]
        public float EndVelocity = 1.0f;
        [XmlElement("MinColor")]
        public Color MinColor = Color.White;
        [XmlElement("MaxColor")]
        public Color MaxColor = Color.White;
        [XmlElement("MinRotateSpeed")]
        public float MinRotateSpeed;
        [XmlElement("MaxRotateSpeed")]
        public float MaxRotateSpeed;
        /// <summary>
        /// Start and end sizes each come as a min/max pair; all four default to 100.
        /// </summary>
        [XmlElement("MinStartSize")]
        public float MinStartSize = 100;
        [XmlElement("MaxStartSize")]
        public float MaxStartSize = 100;
        [XmlElement("MinEndSize")]
        public float MinEndSize = 100;
        [XmlElement("MaxEndSize")]
        public float MaxEndSize = 100;
        [XmlElement("Technique")]
        public string Technique = "Fire";
        [XmlElement("TextureName")]
        public string TextureName;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
