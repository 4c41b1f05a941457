using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Particles
{
    /// <summary>
    /// One particle as the particle shader reads it: it is animated on the GPU from its emission
    /// position, velocity, random values and emission time.
    /// </summary>
    public struct ParticleVertex
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Color Random;
        public float Time;

        /// <summary>
        /// Two Vector3 (12 bytes each), a packed color (4) and a float (4): 32 bytes.
        /// </summary>
        public const int SizeInBytes = 32;

        /// <summary>
        /// Offsets follow the field order: 0, 12, 24 and 28.
        /// </summary>
        public static readonly VertexElement[] VertexElements =
            {
                new VertexElement(0, 0, VertexElementFormat.Vector3,
                    VertexElementMethod.Default, VertexElementUsage.Position, 0),
                new VertexElement(0, 12, VertexElementFormat.Vector3,
                    VertexElementMethod.Default, VertexElementUsage.Normal, 0),
                new VertexElement(0, 24, VertexElementFormat.Color,
                    VertexElementMethod.Default, VertexElementUsage.Color, 0),
                new VertexElement(0, 28, VertexElementFormat.Single,
                    VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0)
            };
    }
}
