using System.Xml.Serialization;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// A director event: fires once when its sync group's clock passes its time, in either
    /// direction.
    /// </summary>
    public abstract class Event
    {
        [XmlAttribute("Time")]
        public float time;

        /// <summary>
        /// Acts on the group that fired the event; time is the group's clock at that moment.
        /// </summary>
        public abstract void Execute(SyncGroup group, float time);
    }
}
