using System.Xml.Serialization;

namespace Tomahawk.Resources.Physics
{
    /// <summary>
    /// Collision descriptor read by CollisionReader: how the physics engine should simulate an
    /// actor. Absent elements keep the defaults below.
    /// </summary>
    public sealed class PhysicsActorDesc
    {
        [XmlAttribute("Name")]
        public string name = "Undefined";
        [XmlElement("Type")]
        public PhysicsActorType type = PhysicsActorType.StaticActor;
        [XmlElement("Material")]
        public MaterialID material = MaterialID.Unset;
        [XmlElement("Mass")]
        public float mass = 1.0f;
    }
}
