/*
 * Owns a physics scene created through the engine's physics service, plus a map from collision
 * components to their physics actors. Simulate starts a step. WaitForResults then collects
 * collisions and trigger contacts and forwards them to the components stored in each actor's Data.
 * UpdateWorld syncs transforms: static and interp actors follow their owner's scene node, while
 * dynamic actors push their simulated pose back to the owner. Link and Unlink keep Data and the
 * map consistent.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Physics.Interfaces;
using Tomahawk.Resources.Physics;
using Tomahawk.Runtime.Logic;

namespace Tomahawk.Runtime.Physics
{
    /// <summary>
    /// Manages physics simulation.
    /// </summary>
    public class PhysicsManager : IDisposable
    {
        /// <summary>
        /// Gets the physics scene.
        /// </summary>
        public IPhysicsScene Scene { get { return scene; } }

        /// <summary>
        /// Creates a new instance of the PhysicsManager class.
        /// </summary>
        public PhysicsManager()
        {
            PhysicsSceneDesc desc = new PhysicsSceneDesc();
            Engine.Instance.PhysService.CreateScene(desc, out scene);
        }

        public virtual void Dispose()
        {
            scene.Dispose();
        }

        /// <summary>
        /// Links an actor to its physics representation.
        /// </summary>
        /// <param name="actor">The actor to link.</param>
        /// <param name="physActor">The physics actor.</param>
        public void Link(XCollisionComponent actor, IPhysicsActor physActor)
        {
            // This back-reference is how WaitForResults maps physics events back to components.
            physActor.Data = actor;
            // Dictionary.Add throws ArgumentException if the component is already linked, so it
            // must be unlinked before relinking.
            linkedActors.Add(actor, physActor);
        }

        /// <summary>
        /// Unlinks an actor from its physics representation.
        /// </summary>
        /// <param name="actor">The actor to unlink.</param>
        public void Unlink(XCollisionComponent actor)
        {
            IPhysicsActor physActor = null;
            // Data is cleared only when a link exists, and Remove on a missing key just returns
            // false.
            if (linkedActors.TryGetValue(actor, out physActor))
                physActor.Data = null;

            linkedActors.Remove(actor);
        }

        /// <summary>
        /// Starts simulation.
        /// </summary>
        public void Simulate(float elapsedTime)
        {
            // Collision and contact results are read out only by WaitForResults.
            scene.Simulate(elapsedTime);
        }

        /// <summary>
        /// Waits for simulation results and notifies collisions and contacts.
        /// </summary>
        public void WaitForResults()
        {
            List<Collision> collisions = null;
            List<Contact> contacts = null;
            scene.WaitForResults(out collisions, out contacts);

            // Both sides are notified, each with the other. If either actor's Data is null or not
            // a collision component, as after Unlink, the `is` checks fail and the pair is
            // skipped.
            foreach (Collision collision in collisions)
            {
                XObject source0 = collision.actor0.Data;
                XObject source1 = collision.actor1.Data;
                if (source0 is XCollisionComponent && source1 is XCollisionComponent)
                {
                    XCollisionComponent collider0 = (XCollisionComponent)source0;
                    XCollisionComponent collider1 = (XCollisionComponent)source1;

                    collider0.NotifyCollision(collider1);
                    collider1.NotifyCollision(collider0);
                }
            }

            foreach (Contact contact in contacts)
            {
                XObject source0 = contact.trigger.Data;
                XObject source1 = contact.actor.Data;
                // Only the trigger side is notified, together with the contact type.
                if (source0 is XCollisionComponent && source1 is XCollisionComponent)
                {
                    XCollisionComponent collider0 = (XCollisionComponent)source0;
                    XCollisionComponent collider1 = (XCollisionComponent)source1;

                    collider0.NotifyContact(collider1, contact.type);
                }
            }
        }

        /// <summary>
        /// Synchronizes objects positions with those of their match actor.
        /// </summary>
        public void UpdateWorld()
        {
            // Calling Link or Unlink while this loop runs would invalidate the enumerator and
            // throw InvalidOperationException.
            foreach (KeyValuePair<XCollisionComponent, IPhysicsActor> pair in linkedActors)
            {
                XActor actor = pair.Key.Owner;
                IPhysicsActor physActor = pair.Value;

                switch (physActor.PhysicsType)
                {
                    // Kinematic actors are driven by the scene: the owner's scene node pose is
                    // pushed into physics.
                    case PhysicsActorType.StaticActor:
                    case PhysicsActorType.InterpActor:
                        Vector3 position = actor.SceneComponent.SceneNode.Position;
                        Quaternion rotation = actor.SceneComponent.SceneNode.Rotation;
                        // The same "root" name is used when writing and reading poses.
                        physActor.MoveTo("root", position, rotation);
                        break;
                    // Dynamic actors drive the scene: the simulated pose overwrites the owner's
                    // location and rotation. Actor types not listed here are left unsynced.
                    case PhysicsActorType.DynamicActor:
                        Vector3 aPosition = physActor.GetLocation("root");
                        Quaternion aRotation = physActor.GetRotation("root");
                        actor.SetLocation(aPosition);
                        actor.SetRotation(aRotation);
                        break;
                }
            }
        }

        private IPhysicsScene scene = null;

        /// <summary>
        /// The map is keyed by the collision component, so each component can be linked to at most
        /// one physics actor.
        /// </summary>
        private Dictionary<XCollisionComponent, IPhysicsActor> linkedActors = new Dictionary<XCollisionComponent, IPhysicsActor>();
    }
}
