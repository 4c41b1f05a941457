// Stand-in of the XNA 3.1 API (VertexBuffer, DynamicVertexBuffer, IndexBuffer).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A buffer of vertices on the device. The stand-in takes the data and keeps none of it.
    /// </summary>
    public class VertexBuffer : GraphicsResource
    {
        public VertexBuffer(GraphicsDevice graphicsDevice, Type vertexType, int elementCount, BufferUsage usage)
            : base(graphicsDevice)
        {
        }

        internal VertexBuffer(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
        }

        public void SetData<T>(T[] data) where T : struct
        {
        }

        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
        }
    }

    public class DynamicVertexBuffer : VertexBuffer
    {
        public DynamicVertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage)
            : base(graphicsDevice)
        {
        }

        /// <summary>
        /// Whether the device lost the buffer's contents; the stand-in never loses them.
        /// </summary>
        public bool IsContentLost { get { return false; } }

        public void SetData<T>(int offsetInBytes, T[] data, int startIndex, int elementCount, int vertexStride, SetDataOptions options) where T : struct
        {
        }
    }

    public class IndexBuffer : GraphicsResource
    {
        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int elementCount, BufferUsage usage)
            : base(graphicsDevice)
        {
        }

        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
        }
    }
}
