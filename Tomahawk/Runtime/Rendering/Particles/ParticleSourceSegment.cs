/*
 * A segment particle source. Every generated position is the world matrix applied to the origin,
 * that is, its translation. Velocities are the configured velocity plus ParticleSource noise,
 * transformed by the world matrix.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Rendering.Particles
{
    public class ParticleSourceSegment : ParticleSource
    {
        [XmlElement("Length")]
        public float length;

        [XmlElement("Velocity")]
        public Vector3 velocity = Vector3.Zero;

        public override Vector3 GenerateParticlePosition(ref Matrix worldMatrix)
        {
            //This needs to be made between +-length/2
            double angle = (-.5) * length + ParticleSystem.Random.NextDouble() * length;
            Vector3 particlePosition = Vector3.Zero;
            // The result depends only on the world matrix, so every particle from this source
            // starts at the same point.
            return Vector3.Transform(Vector3.Zero, worldMatrix);
        }
        public override Vector3 GenerateParticleVelocity(ref Matrix worldMatrix)
        {
            // TransformNormal ignores translation, so the noisy velocity follows only the matrix's
            // rotation and scale.
            return Vector3.TransformNormal(AddNoiseToVelocity(ref velocity), worldMatrix);
        }
    }
}
