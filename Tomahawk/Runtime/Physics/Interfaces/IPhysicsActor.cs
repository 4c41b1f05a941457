using Microsoft.Xna.Framework;
using Tomahawk.Resources.Physics;
using Tomahawk.Runtime.Logic;

namespace Tomahawk.Runtime.Physics.Interfaces
{
    /// <summary>
    /// An actor of the physics scene. Its parts are addressed by bone name, "root" being the
    /// whole actor.
    /// </summary>
    public interface IPhysicsActor
    {
        /// <summary>
        /// The engine object linked to this actor, or null.
        /// </summary>
        XObject Data { get; set; }

        /// <summary>
        /// How the actor moves: placed by the game, or simulated.
        /// </summary>
        PhysicsActorType PhysicsType { get; }

        /// <summary>
        /// Moves the named part to a pose.
        /// </summary>
        void MoveTo(string bone, Vector3 position, Quaternion rotation);

        /// <summary>
        /// Position of the named part.
        /// </summary>
        Vector3 GetLocation(string bone);

        /// <summary>
        /// Rotation of the named part.
        /// </summary>
        Quaternion GetRotation(string bone);
    }
}
