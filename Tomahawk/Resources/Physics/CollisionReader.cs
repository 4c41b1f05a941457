/*
 * Builds a PhysicsActorDesc from the XML in the content stream. It hands the descriptor to the
 * static OnInitCollision event before returning it to the content pipeline.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Resources.Physics
{
    internal class CollisionReader : ContentTypeReader<PhysicsActorDesc>
    {
        public static event InitCollisionDelegate OnInitCollision;

        public delegate bool InitCollisionDelegate(PhysicsActorDesc descriptor);

        protected override PhysicsActorDesc Read(ContentReader input, PhysicsActorDesc existingInstance)
        {
            var collisionDescSerializer = new XmlSerializer(typeof (PhysicsActorDesc));

            var collision = (PhysicsActorDesc) collisionDescSerializer.Deserialize(input.BaseStream);

            if (OnInitCollision != null)
            {
                OnInitCollision(collision);
            }

            return collision;
        }
    }
}
