/*
 * Checks collision components built from descriptors in the Physics folder. The cases are a
 * dynamic body falling through a trigger onto a static floor, unlinking from the physics manager,
 * destroying a component, and a static body moved with its scene node. Collider builds each actor
 * from XML through RenderingTests and places it. Each test then steps frames and inspects
 * collision and contact events or the scene node's position. The tests use separate X offsets (0,
 * 20, 40 and 60) to keep their actors apart, and each test destroys its actors in finally.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Physics.Interfaces;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Collision components on the started engine, whose start hands in the physics stand-in:
    /// the collision descriptors are the test data in Physics/.
    /// </summary>
    [Collection("Engine")]
    public class PhysicsTests
    {
        public PhysicsTests(StartedEngine engine)
        {
        }

        /// <summary>
        /// An actor at the location, with a collision component for the descriptor.
        /// </summary>
        private static XCollisionComponent Collider(string name, string desc, Vector3 location)
        {
            // The descriptor is found under the backslash path Physics\ plus desc, and the
            // location is set right after creation, before any frame runs.
            XActor actor = RenderingTests.CreateActor(name, "<Components xsi:type=\"XCollisionComponent\"><DescName>Physics\\" + desc + "</DescName></Components>");
            actor.SetLocation(location);
            return actor.GetComponent<XCollisionComponent>();
        }

        [Fact]
        public void DynamicActorsFallThroughTriggersAndCollideWithStaticOnes()
        {
            // The crate starts at the origin, the trigger 2 below it and the static floor 5 below,
            // so a falling crate passes through the trigger before it reaches the floor.
            XCollisionComponent crate = Collider("PhysicsCrate", "Dynamic", Vector3.Zero);
            XCollisionComponent sensor = Collider("PhysicsSensor", "Trigger", new Vector3(0, -2, 0));
            XCollisionComponent floor = Collider("PhysicsFloor", "Static", new Vector3(0, -5, 0));
            var events = new List<string>();
            crate.OnCollision += (sender, other) => events.Add("crate hit " + other.Owner.Name);
            floor.OnCollision += (sender, other) => events.Add("floor hit " + other.Owner.Name);
            // Trigger contacts log their type, Enter or Exit, with the other actor's name; solid
            // collisions contain the word hit, which is how the assertions tell the two kinds
            // apart.
            sensor.OnContact += (sender, other, type) => events.Add(type + " " + other.Owner.Name);
            try
            {
                // Fifteen frames give the crate time to fall past the trigger and reach the floor.
                for (int i = 0; i < 15; i++)
                    RenderingTests.Frame();

                // The crate's Y must end below -5, the floor actor's location.
                Assert.True(crate.Owner.SceneComponent.SceneNode.Position.Y < -5);
                Assert.Contains("crate hit PhysicsFloor", events);
                Assert.Contains("floor hit PhysicsCrate", events);
                // The first event must be the trigger Enter, ahead of any hit, and the last entry
                // without hit must be the Exit, showing that the crate left the trigger.
                Assert.Equal("Enter PhysicsCrate", events[0]);
                Assert.Equal("Exit PhysicsCrate", events.FindLast(e => !e.Contains("hit")));
            }
            finally
            {
                crate.Owner.Destroy();
                sensor.Owner.Destroy();
                floor.Owner.Destroy();
            }
        }

        [Fact]
        public void AnUnlinkedComponentGetsNoCollisionsAndItsOwnerStays()
        {
            // The crate starts half a unit above the floor at X 20, so the two are in contact
            // within the first frames.
            XCollisionComponent crate = Collider("PhysicsUnlinked", "Dynamic", new Vector3(20, 0.5f, 0));
            XCollisionComponent floor = Collider("PhysicsUnlinkedFloor", "Static", new Vector3(20, 0, 0));
            int hits = 0;
            try
            {
                RenderingTests.Frame();
                RenderingTests.Frame();
                // Unlinking after two frames and only then subscribing to the floor counts just
                // the hits that come after the unlink; none are expected, and the crate must stay
                // where the unlink left it.
                Engine.Instance.PhysicsManager.Unlink(crate);
                Vector3 position = crate.Owner.SceneComponent.SceneNode.Position;
                floor.OnCollision += delegate { hits++; };
                RenderingTests.Frame();
                RenderingTests.Frame();

                Assert.Equal(0, hits);
                Assert.Equal(position, crate.Owner.SceneComponent.SceneNode.Position);
            }
            finally
            {
                crate.Owner.Destroy();
                floor.Owner.Destroy();
            }
        }

        [Fact]
        public void ADestroyedComponentsActorLeavesTheScene()
        {
            XCollisionComponent crate = Collider("PhysicsReleased", "Dynamic", new Vector3(40, 0.5f, 0));
            XCollisionComponent floor = Collider("PhysicsReleasedFloor", "Static", new Vector3(40, 0, 0));
            List<Collision> collisions;
            List<Contact> contacts;
            try
            {
                RenderingTests.Frame();
                RenderingTests.Frame();
                // Destroys only the collision component, not its actor; the owner is still
                // destroyed in finally.
                crate.Destroy();
                RenderingTests.Frame();
                // Collects the scene's collisions and contacts from the step that followed the
                // destroy; the collision list must be empty.
                Engine.Instance.PhysicsManager.Scene.WaitForResults(out collisions, out contacts);

                Assert.Empty(collisions);
            }
            finally
            {
                crate.Owner.Destroy();
                floor.Owner.Destroy();
            }
        }

        [Fact]
        public void StaticActorsFollowTheirSceneNodes()
        {
            XCollisionComponent crate = Collider("PhysicsFollowed", "Dynamic", new Vector3(60, 0, 0));
            // The floor starts 10 above the crate, so the first two frames see no hits.
            XCollisionComponent floor = Collider("PhysicsFollower", "Static", new Vector3(60, 10, 0));
            int hits = 0;
            floor.OnCollision += delegate { hits++; };
            try
            {
                RenderingTests.Frame();
                RenderingTests.Frame();
                Assert.Equal(0, hits);
                // The static body is moved through its actor's location, not directly; the hits
                // that follow show that the body took up the new position.
                floor.Owner.SetLocation(new Vector3(60, 0, 0));
                RenderingTests.Frame();
                RenderingTests.Frame();

                Assert.True(hits > 0);
            }
            finally
            {
                crate.Owner.Destroy();
                floor.Owner.Destroy();
            }
        }
    }
}
