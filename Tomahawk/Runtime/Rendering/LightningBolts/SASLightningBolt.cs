/*
 * A material that passes its SASEffect to the SASMaterial base and keeps the given
 * LightningDescriptor, exposing it read-only through Behaviour.
 */
using Tomahawk.Resources.LightningBolts;
using Tomahawk.Runtime.Rendering.Materials;

namespace Tomahawk.Runtime.Rendering.LightningBolts
{
	/// <summary>
	/// A lightning bolt material
	/// </summary>
	public class SASLightningBolt : SASMaterial
	{
        public const string EffectFile = "Tomahawk.Content\\Materials\\HLSL\\LightningBolt";

        protected LightningDescriptor behaviour;
        public LightningDescriptor Behaviour { get { return behaviour; } }

        public SASLightningBolt(SASEffect effect, LightningDescriptor behaviour) : base(effect)
        {
            this.behaviour = behaviour;
        }
	} // class SASLightningBolt

}
