using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Rendering.Particles
{
	/// <summary>
	/// This class provides the information that a ParticleSource needs
	/// to generate the particular rectangle source type. This class is
	/// inherited from ParticleSource.
	/// </summary>
	public class ParticleSourceRectangle : ParticleSource
	{
		/// <summary>
		/// The generator position inner bounds on xz plane.
		/// </summary>
		[XmlElement("InnerExtents")]
		public Vector2 innerExtents = Vector2.Zero;

		/// <summary>
		/// The generator position outer bounds on xz plane.
		/// </summary>
		[XmlElement("OuterExtents")]
		public Vector2 outerExtents = Vector2.Zero;

		/// <summary>
		/// The generator velocity.
		/// </summary>
		[XmlElement("Velocity")]
		public Vector3 velocity = Vector3.Zero;

		/// <summary>
		/// Calculate the emit position world transformed.
		/// </summary>
		/// <param name="worldMatrix">The particle system local world matrix.</param>
		/// <returns>A vector3 with the absolute position.</returns>
		public override Vector3 GenerateParticlePosition(ref Matrix worldMatrix)
		{
			// Each axis is drawn uniformly between its inner and outer value, so the whole box is
			// used, inner area included. For example, inner (2,0), outer (6,4) and draws of 0.5
			// give x=4, z=2.
			double ex = innerExtents.X + (ParticleSystem.Random.NextDouble() * (outerExtents.X - innerExtents.X));
			double ez = innerExtents.Y + (ParticleSystem.Random.NextDouble() * (outerExtents.Y - innerExtents.Y));
			Vector3 pos = Vector3.Zero;
			pos.X = (float) ex;
			// The extents' Y feeds Z. The local height is always zero.
			pos.Z = (float) ez;

			return Vector3.Transform(pos, worldMatrix);
		}

		/// <summary>
		/// Calculate the emit velocity vector world transformed.
		/// </summary>
		/// <param name="worldMatrix">The particle system local world matrix.</param>
		/// <returns>A vector3 with the absolute velocity.</returns>
		public override Vector3 GenerateParticleVelocity(ref Matrix worldMatrix)
		{
			// TransformNormal drops the matrix translation, so velocity follows rotation and scale
			// only.
			return Vector3.TransformNormal(AddNoiseToVelocity(ref velocity), worldMatrix);
		}
	}
}
