/*
 * Particle material that pairs a SAS effect with the result of cloning the given ParticleSettings,
 * and names the particle shader's content path in EffectFile.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Resources.Particles;
using Tomahawk.Runtime.Rendering.Materials;

namespace Tomahawk.Runtime.Rendering.Particles
{
	public class SASParticles : SASMaterial
	{
		public const string EffectFile = "Tomahawk.Content\\Materials\\HLSL\\Particles";

        public ParticleSettings Settings
        {
            get { return settings; }
        }
        protected ParticleSettings settings;

        public SASParticles(SASEffect effect, ParticleSettings settings) : base(effect)
        {
            // A null settings argument throws here.
            this.settings = (ParticleSettings)settings.Clone();
        }
	}
}
