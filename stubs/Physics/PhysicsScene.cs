// Stand-in of the outside physics engine: a simulation scene.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Tomahawk.Resources.Physics;
using Tomahawk.Runtime.Physics.Interfaces;

namespace PhysicsStandIn
{
    /// <summary>
    /// A scene whose steps let dynamic actors fall under gravity and report overlaps, each actor
    /// taken as a sphere of radius 0.5 around its root position: two non-trigger actors, at least
    /// one of them dynamic, collide; an actor in a trigger gives a contact that enters, stays and
    /// exits.
    /// </summary>
    public class PhysicsScene : IPhysicsScene
    {
        private static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);
        private const float Radius = 0.5f;

        private List<PhysicsActor> actors = new List<PhysicsActor>();
        private List<Collision> collisions = new List<Collision>();
        private List<Contact> contacts = new List<Contact>();

        /// <summary>
        /// The (trigger, actor) pairs overlapping at the last step.
        /// </summary>
        private HashSet<(PhysicsActor, PhysicsActor)> touching = new HashSet<(PhysicsActor, PhysicsActor)>();

        /// <summary>
        /// Steps the scene at once; WaitForResults hands back what the step found.
        /// </summary>
        public void Simulate(float elapsedTime)
        {
            this.collisions = new List<Collision>();
            this.contacts = new List<Contact>();
            var nowTouching = new HashSet<(PhysicsActor, PhysicsActor)>();

            foreach (PhysicsActor actor in this.actors)
            {
                if (actor.PhysicsType == PhysicsActorType.DynamicActor)
                {
                    actor.Velocity += Gravity * elapsedTime;
                    actor.MoveTo("root", actor.GetLocation("root") + actor.Velocity * elapsedTime, actor.GetRotation("root"));
                }
            }

            for (int i = 0; i < this.actors.Count; i++)
            {
                for (int j = i + 1; j < this.actors.Count; j++)
                {
                    PhysicsActor a = this.actors[i];
                    PhysicsActor b = this.actors[j];
                    if ((a.GetLocation("root") - b.GetLocation("root")).Length() >= 2 * Radius)
                        continue;

                    if (b.PhysicsType == PhysicsActorType.TriggerActor)
                    {
                        if (a.PhysicsType != PhysicsActorType.TriggerActor)
                            nowTouching.Add((b, a));
                    }
                    else if (a.PhysicsType == PhysicsActorType.TriggerActor)
                        nowTouching.Add((a, b));
                    else if (a.PhysicsType == PhysicsActorType.DynamicActor || b.PhysicsType == PhysicsActorType.DynamicActor)
                        this.collisions.Add(new Collision { actor0 = a, actor1 = b });
                }
            }

            foreach ((PhysicsActor, PhysicsActor) pair in nowTouching)
            {
                Contact.ContactType type = this.touching.Contains(pair) ? Contact.ContactType.Stay : Contact.ContactType.Enter;
                this.contacts.Add(new Contact { trigger = pair.Item1, actor = pair.Item2, type = type });
            }
            foreach ((PhysicsActor, PhysicsActor) pair in this.touching)
            {
                if (!nowTouching.Contains(pair))
                    this.contacts.Add(new Contact { trigger = pair.Item1, actor = pair.Item2, type = Contact.ContactType.Exit });
            }
            this.touching = nowTouching;
        }

        public void WaitForResults(out List<Collision> collisions, out List<Contact> contacts)
        {
            collisions = this.collisions;
            contacts = this.contacts;
        }

        public void CreateActor(PhysicsActorDesc desc, out IPhysicsActor actor)
        {
            PhysicsActor created = new PhysicsActor(desc);
            this.actors.Add(created);
            actor = created;
        }

        public void ReleaseActor(IPhysicsActor actor)
        {
            this.actors.Remove((PhysicsActor)actor);
        }

        /// <summary>
        /// Releases all the scene's actors.
        /// </summary>
        public void Dispose()
        {
            this.actors.Clear();
        }
    }
}
