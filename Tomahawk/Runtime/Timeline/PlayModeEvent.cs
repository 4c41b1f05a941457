using System.Xml.Serialization;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Switches the group's play mode, e.g. to stop at the end of an animation.
    /// </summary>
    public class PlayModeEvent : Event
    {
        [XmlAttribute("Label")]
        public string label = "";

        [XmlAttribute("Mode")]
        public SyncGroup.PlayMode mode;

        public override void Execute(SyncGroup group, float time)
        {
            group.Mode = mode;
        }
    }
}
