using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Runtime.Rendering.Particles
{
    /// <summary>
    /// Provides particle system with source of random points.
    /// </summary>
    public class ParticleSourcePoint : ParticleSource
    {
        #region	Configuration

        /// <summary>
        /// Velocity of emission of particles.
        /// </summary>
        [XmlElement("Velocity")]
        public Vector3 velocity = Vector3.Zero;

        #endregion
        #region	Overrides

        // generates position
        public override Vector3 GenerateParticlePosition(ref Matrix worldMatrix)
        {
            // Every particle starts at the emitter origin moved into world space.
            return Vector3.Transform(Vector3.Zero, worldMatrix);
        }
        // generates velocity
        public override Vector3 GenerateParticleVelocity(ref Matrix worldMatrix)
        {
            // Noise is added in local space before transforming, so the spread turns with the
            // emitter.
            Vector3 Velocity = AddNoiseToVelocity(ref this.velocity);
            // TransformNormal drops translation, so only rotation and scale of the world matrix
            // affect velocity.
            return Vector3.TransformNormal(Velocity, worldMatrix);
        }

        #endregion
    }
}
