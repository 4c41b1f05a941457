using System;

namespace Tomahawk.Runtime.Physics.Interfaces
{
    /// <summary>
    ///		Analogous to a collision event between two objects.
    /// </summary>
    public sealed class Contact : ICloneable
    {
        #region Contact

        /// <summary>
        ///		Type of contact event (Begin Touch, Stay, End Touch)
        /// </summary>
        public ContactType             type            = ContactType.Enter;

        /// <summary>
        ///		Trigger which generated this interaction event
        /// </summary>
        public IPhysicsActor        trigger         = null;

        /// <summary>
        ///		Actor which went into the trigger (or left the trigger)
        /// </summary>
        public IPhysicsActor        actor           = null;

        #endregion

        /// <summary>
        ///		Kind of contact between a trigger and an actor
        /// </summary>
        public enum ContactType
        {
            /// <summary>
            /// Also the default for the type field of a new Contact.
            /// </summary>
            Enter,
            Stay,
            Exit,
        }

        #region ICloneable Members
        /// <summary>
        /// Creates a shallow copy of the current object
        /// </summary>
        public object Clone()
        {
            // Shallow copy: the clone shares the same trigger and actor objects, and its type
            // value is copied.
            return MemberwiseClone();
        }

        #endregion
    }
}
