using System;

namespace Tomahawk.Runtime.Physics.Interfaces
{
    /// <summary>
    ///		A collision event between two actors.
    /// </summary>
    public sealed class Collision : ICloneable
    {
        /// <summary>First actor involved in the collision event</summary>
        public IPhysicsActor actor0;

        /// <summary>Second actor involved in the collision event</summary>
        public IPhysicsActor actor1;

        #region ICloneable Members
        /// <summary>
        /// Creates a shallow copy of the current object
        /// </summary>
        public object Clone()
        {
            // Shallow copy: the clone refers to the same two actors.
            return MemberwiseClone();
        }

        #endregion
    }
}
