using System.Xml.Serialization;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Moves the group's clock to target, e.g. to loop an animation.
    /// </summary>
    public class JumpEvent : Event
    {
        [XmlAttribute("Label")]
        public string label = "";

        [XmlAttribute("Target")]
        public float target;

        public override void Execute(SyncGroup group, float time)
        {
            group.Time = target;
        }
    }
}
