using System;
using System.Collections.Generic;
using Tomahawk.Resources.Physics;

namespace Tomahawk.Runtime.Physics.Interfaces
{
    /// <summary>
    /// A simulation scene of the physics engine. A step is started by Simulate and collected by
    /// WaitForResults.
    /// </summary>
    public interface IPhysicsScene : IDisposable
    {
        /// <summary>
        /// Starts a simulation step of the given length in seconds.
        /// </summary>
        void Simulate(float elapsedTime);

        /// <summary>
        /// Blocks until the step started by Simulate ends, and hands back the collisions and
        /// trigger contacts it found.
        /// </summary>
        void WaitForResults(out List<Collision> collisions, out List<Contact> contacts);

        /// <summary>
        /// Creates an actor from a collision descriptor.
        /// </summary>
        void CreateActor(PhysicsActorDesc desc, out IPhysicsActor actor);

        /// <summary>
        /// Removes an actor made by CreateActor from the scene.
        /// </summary>
        void ReleaseActor(IPhysicsActor actor);
    }
}
