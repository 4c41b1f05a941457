// Stand-in of the XNA 3.1 API (VertexDeclaration, VertexElement, VertexPositionColor).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The layout of the vertices a draw reads.
    /// </summary>
    public class VertexDeclaration : GraphicsResource
    {
        private VertexElement[] elements;

        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements)
            : base(graphicsDevice)
        {
            this.elements = (VertexElement[])elements.Clone();
        }

        /// <summary>
        /// The size of one vertex of a stream: the end of its furthest element.
        /// </summary>
        public int GetVertexStrideSize(int stream)
        {
            int stride = 0;
            foreach (VertexElement element in this.elements)
            {
                if (element.Stream == stream)
                    stride = Math.Max(stride, element.Offset + SizeOf(element.VertexElementFormat));
            }
            return stride;
        }

        private static int SizeOf(VertexElementFormat format)
        {
            switch (format)
            {
                case VertexElementFormat.Single: return 4;
                case VertexElementFormat.Vector2: return 8;
                case VertexElementFormat.Vector3: return 12;
                case VertexElementFormat.Vector4: return 16;
                case VertexElementFormat.Color: return 4;
                // Only these five formats have a size here, and any other format, such as the
                // packed ones, throws NotSupportedException, whereas XNA sizes every
                // VertexElementFormat.
                default: throw new NotSupportedException(format.ToString());
            }
        }
    }

    [Serializable]
    public struct VertexElement
    {
        public VertexElement(short stream, short offset, VertexElementFormat elementFormat, VertexElementMethod elementMethod, VertexElementUsage elementUsage, byte usageIndex)
        {
            this.Stream = stream;
            this.Offset = offset;
            this.VertexElementFormat = elementFormat;
            this.VertexElementMethod = elementMethod;
            this.VertexElementUsage = elementUsage;
            this.UsageIndex = usageIndex;
        }

        public short Stream { get; set; }
        public short Offset { get; set; }
        public VertexElementFormat VertexElementFormat { get; set; }
        public VertexElementMethod VertexElementMethod { get; set; }
        public VertexElementUsage VertexElementUsage { get; set; }
        public byte UsageIndex { get; set; }
    }

    [Serializable]
    public struct VertexPositionColor
    {
        public Vector3 Position;
        public Color Color;

        public VertexPositionColor(Vector3 position, Color color)
        {
            this.Position = position;
            this.Color = color;
        }

        public static readonly VertexElement[] VertexElements = new VertexElement[]
        {
            new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
            new VertexElement(0, 12, VertexElementFormat.Color, VertexElementMethod.Default, VertexElementUsage.Color, 0),
        };
    }
}
