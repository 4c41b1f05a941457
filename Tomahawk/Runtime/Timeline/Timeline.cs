using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// A named set of sync groups, each with its own clock. The owner (a UI scene or a loading
    /// screen) calls Initialize, then Connect to bind the tracks to its objects, then Update
    /// every frame, and Destroy when it goes away.
    /// </summary>
    public class Timeline
    {
        /// <summary>
        /// Returns the object a track animates, looked up by the track's target name; null when
        /// there is none.
        /// </summary>
        public delegate object FindTargetObject(string name);

        [XmlAttribute("Name")]
        public string name = "";

        [XmlElement("SyncGroup")]
        public SerializableList<SyncGroup> groups = new SerializableList<SyncGroup>();

        public void Initialize()
        {
            foreach (SyncGroup group in groups)
            {
                group.Initialize();
            }
        }

        /// <summary>
        /// Connects every group, even after one fails; true only when all tracks connected.
        /// </summary>
        public bool Connect(FindTargetObject callback)
        {
            bool result = true;
            foreach (SyncGroup group in groups)
            {
                result &= group.Connect(callback);
            }
            return result;
        }

        public void Update(float elapsedTime)
        {
            foreach (SyncGroup group in groups)
            {
                group.Update(elapsedTime);
            }
        }

        /// <summary>
        /// Stops every group, so the sprite effect tracks take their effects off the canvas.
        /// </summary>
        public void Destroy()
        {
            foreach (SyncGroup group in groups)
            {
                group.Mode = SyncGroup.PlayMode.Stop;
            }
        }

    }
}
