// Stand-in of the outside physics engine: an actor of a PhysicsScene.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Tomahawk.Resources.Physics;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Physics.Interfaces;

namespace PhysicsStandIn
{
    /// <summary>
    /// An actor made from a collision descriptor. It keeps a pose per bone name, "root" being the
    /// whole actor; a dynamic one also keeps the speed it gained falling.
    /// </summary>
    public class PhysicsActor : IPhysicsActor
    {
        private PhysicsActorType physicsType;
        private Dictionary<string, Vector3> locations = new Dictionary<string, Vector3>();
        private Dictionary<string, Quaternion> rotations = new Dictionary<string, Quaternion>();

        /// <summary>
        /// Speed gained under gravity, moved on by the scene's steps.
        /// </summary>
        internal Vector3 Velocity = Vector3.Zero;

        /// <summary>
        /// An actor of the descriptor's type at the origin, unrotated.
        /// </summary>
        public PhysicsActor(PhysicsActorDesc desc)
        {
            this.physicsType = desc.type;
            this.MoveTo("root", Vector3.Zero, Quaternion.Identity);
        }

        public XObject Data { get; set; }

        public PhysicsActorType PhysicsType
        {
            get { return this.physicsType; }
        }

        public void MoveTo(string bone, Vector3 position, Quaternion rotation)
        {
            this.locations[bone] = position;
            this.rotations[bone] = rotation;
        }

        public Vector3 GetLocation(string bone)
        {
            return this.locations[bone];
        }

        public Quaternion GetRotation(string bone)
        {
            return this.rotations[bone];
        }
    }
}
