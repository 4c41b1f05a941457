/*
 * Spawns particles on a flat ring in the local XZ plane and gives them a fixed velocity plus
 * noise, both carried into world space by the emitter's matrix.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Rendering.Particles
{
    public class ParticleSourceCircle : ParticleSource
    {
        [XmlElement("InnerRadius")]
        public float innerRadius = 0;
        [XmlElement("OuterRadius")]
        public float outerRadius = 0;
        [XmlElement("Velocity")]
        public Vector3 velocity = Vector3.Zero;

        public override Vector3 GenerateParticlePosition(ref Matrix worldMatrix)
        {
            double randomAngle = ParticleSystem.Random.NextDouble() * Math.PI * 2;
            // Angle is uniform over a full turn and radius uniform between the radii. Inner 1,
            // outer 3 and a draw of 0.5 give radius 2, and angle π/2 puts the point at (0, 0, 2)
            // before transforming.
            double randomRadius = innerRadius + ParticleSystem.Random.NextDouble() * (outerRadius - innerRadius);
            float cosOfAngle = (float)Math.Cos(randomAngle);
            float sinOfAngle = (float)Math.Sin(randomAngle);

            Vector3 result = Vector3.Zero;
            result.X = cosOfAngle * (float)randomRadius;
            result.Z = sinOfAngle * (float)randomRadius;

            return Vector3.Transform(result, worldMatrix);
        }

        public override Vector3 GenerateParticleVelocity(ref Matrix worldMatrix)
        {
            Vector3 result = AddNoiseToVelocity(ref velocity);
            // TransformNormal applies rotation and scale but not translation, as suits a
            // direction.
            return Vector3.TransformNormal(result, worldMatrix);
        }
    }
}
