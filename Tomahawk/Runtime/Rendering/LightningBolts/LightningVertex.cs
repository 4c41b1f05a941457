/*
 * Describes one lightning bolt vertex as a position plus two float pairs, with the element list
 * that tells the graphics device where each field sits.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.LightningBolts
{
    struct LightningVertex
    {
        public Vector3 Position;
        public Vector2 TextureCoordinates;
        public Vector2 ColorGradient;

        /// <summary>
        /// Three position floats (12 bytes) plus two float pairs (8 bytes each) give 28.
        /// </summary>
        public const int SizeInBytes = 28;

        /// <summary>
        /// Offsets 0, 12 and 20 follow the field order, and ColorGradient is passed as texture
        /// coordinate channel 1.
        /// </summary>
        public static readonly VertexElement[] VertexElements =
            {
                new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default,
                    VertexElementUsage.Position, 0),
                new VertexElement(0, sizeof(float) * 3, VertexElementFormat.Vector2,
                    VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0),
                new VertexElement(0, sizeof(float) * 5, VertexElementFormat.Vector2,
                    VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 1)
            };
    }
}
