/*
 * Abstract base for particle emitters, serialized as XML. The XmlInclude attributes register the
 * four concrete sources, so a serialized source is read back as its own type. Subclasses produce a
 * spawn position and velocity from a world matrix. AddNoiseToVelocity perturbs a base velocity
 * with random horizontal and vertical noise drawn from one shared static Random.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Particles
{
    [XmlInclude(typeof(ParticleSourcePoint))]
    [XmlInclude(typeof(ParticleSourceSegment))]
    [XmlInclude(typeof(ParticleSourceRectangle))]
    [XmlInclude(typeof(ParticleSourceCircle))]
    public abstract class ParticleSource
    {
        private static Random random = new Random();
        public static Random Random
        {
            get
            {
                return random;
            }
        }

        /// <summary>
        /// X and Y are the lower and upper bounds of the horizontal noise magnitude; Zero adds
        /// none.
        /// </summary>
        [XmlElement("HorizontalVelocityNoise")]
        public Vector2 HorizontalVelocityNoise = Vector2.Zero;

        [XmlElement("VerticalVelocityNoise")]
        public Vector2 VerticalVelocityNoise = Vector2.Zero;

        public abstract Vector3 GenerateParticlePosition(ref Matrix worldMatrix);

        public abstract Vector3 GenerateParticleVelocity(ref Matrix worldMatrix);

        protected Vector3 AddNoiseToVelocity(ref Vector3 velocity)
        {
            Vector3 noisyVelocity = Vector3.Zero; // result
            double angle;
            float magnitude;
            // The magnitude is a random lerp between the bounds, and the direction is a random
            // angle around the Y axis. For example, noise (1,2), t=0.5 and angle 0 add 1.5 to X
            // and 0 to Z.
            float hLerp = (float)random.NextDouble();

            // create horizontal noise
            magnitude = MathHelper.Lerp(HorizontalVelocityNoise.X, HorizontalVelocityNoise.Y, hLerp);
            angle = random.NextDouble() * MathHelper.TwoPi;
            noisyVelocity.X = velocity.X + magnitude * (float)Math.Cos(angle);
            noisyVelocity.Z = velocity.Z + magnitude * (float)Math.Sin(angle);

            // create vertical noise
            float vLerp = (float)random.NextDouble();
            // Vertical noise is added to Y as a signed offset lerped between
            // VerticalVelocityNoise.X and .Y, independently of the horizontal part.
            noisyVelocity.Y = velocity.Y + MathHelper.Lerp(VerticalVelocityNoise.X, VerticalVelocityNoise.Y, vLerp);

            return noisyVelocity;
        }
    }
}
