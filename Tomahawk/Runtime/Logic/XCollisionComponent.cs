using System.Xml.Serialization;
using Tomahawk.Resources.Physics;
using Tomahawk.Runtime.Physics;
using Tomahawk.Runtime.Physics.Interfaces;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// Gives its owner actor a physics representation: when play begins, the collision descriptor
    /// named by DescName is loaded, an actor is created from it in the physics scene at the owner's
    /// pose and linked to this component through the PhysicsManager. Collisions and trigger
    /// contacts of that actor are then reported through the events. Without physics enabled the
    /// component does nothing.
    /// </summary>
    public class XCollisionComponent : XComponent
    {
        public delegate void CollisionDelegate(XCollisionComponent sender, XCollisionComponent other);
        public delegate void ContactDelegate(XCollisionComponent sender, XCollisionComponent other, Contact.ContactType type);

        /// <summary>
        /// Raised when the actor of this component collides with the actor of another one.
        /// </summary>
        public event CollisionDelegate OnCollision;

        /// <summary>
        /// Raised on this (trigger) component when another actor enters, stays in or leaves it.
        /// </summary>
        public event ContactDelegate OnContact;

        /// <summary>
        /// Content path of the collision descriptor.
        /// </summary>
        [XmlElement("DescName")]
        public string DescName;

        private IPhysicsActor physicsActor;

        protected override void OnPreBeginPlay()
        {
            base.OnPreBeginPlay();

            PhysicsManager physicsManager = Engine.Instance.PhysicsManager;
            if (physicsManager == null || string.IsNullOrEmpty(this.DescName))
            {
                return;
            }

            PhysicsActorDesc desc = Engine.Instance.Content.Load<PhysicsActorDesc>(this.DescName);
            physicsManager.Scene.CreateActor(desc, out this.physicsActor);

            // The new actor starts where its owner is.
            Scene.SceneNode node = this.Owner.SceneComponent.SceneNode;
            this.physicsActor.MoveTo("root", node.Position, node.Rotation);

            physicsManager.Link(this, this.physicsActor);
        }

        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();

            if (this.physicsActor != null)
            {
                Engine.Instance.PhysicsManager.Unlink(this);
                Engine.Instance.PhysicsManager.Scene.ReleaseActor(this.physicsActor);
                this.physicsActor = null;
            }
        }

        /// <summary>
        /// Called by the PhysicsManager when this component's actor collided with another's.
        /// </summary>
        public void NotifyCollision(XCollisionComponent other)
        {
            if (this.OnCollision != null)
            {
                this.OnCollision(this, other);
            }
        }

        /// <summary>
        /// Called by the PhysicsManager on the trigger side of a contact.
        /// </summary>
        public void NotifyContact(XCollisionComponent other, Contact.ContactType type)
        {
            if (this.OnContact != null)
            {
                this.OnContact(this, other, type);
            }
        }
    }
}
