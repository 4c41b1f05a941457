// Stand-in of the XNA 3.1 API (GraphicsResource, textures, render targets, depth buffers).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A resource that lives on a device; disposing it only marks it disposed.
    /// </summary>
    public abstract class GraphicsResource : IDisposable
    {
        private bool isDisposed;

        internal GraphicsResource(GraphicsDevice graphicsDevice)
        {
        }

        public bool IsDisposed { get { return this.isDisposed; } }

        public void Dispose()
        {
            this.isDisposed = true;
        }
    }

    /// <summary>
    /// A texture; loaded as an asset it is a blank placeholder.
    /// </summary>
    public class Texture : GraphicsResource
    {
        internal Texture()
            : base(null)
        {
        }

        internal Texture(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
        }
    }

    public class Texture2D : Texture
    {
        private int width;
        private int height;

        /// <summary>
        /// A blank 1x1 texture, as an empty asset file gives.
        /// </summary>
        internal Texture2D()
            : this(null, 1, 1)
        {
        }

        internal Texture2D(GraphicsDevice graphicsDevice, int width, int height)
            : base(graphicsDevice)
        {
            this.width = width;
            this.height = height;
        }

        public int Width { get { return this.width; } }
        public int Height { get { return this.height; } }
    }

    public class Texture3D : Texture
    {
    }

    public class TextureCube : Texture
    {
    }

    /// <summary>
    /// A texture the back buffer is copied into.
    /// </summary>
    public class ResolveTexture2D : Texture2D
    {
        public ResolveTexture2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
            : base(graphicsDevice, width, height)
        {
        }
    }

    public abstract class RenderTarget : GraphicsResource
    {
        private int width;
        private int height;

        internal RenderTarget(GraphicsDevice graphicsDevice, int width, int height)
            : base(graphicsDevice)
        {
            this.width = width;
            this.height = height;
        }

        public int Width { get { return this.width; } }
        public int Height { get { return this.height; } }
    }

    public class RenderTarget2D : RenderTarget
    {
        private Texture2D texture;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
            : this(graphicsDevice, width, height, numberLevels, format, MultiSampleType.None, 0)
        {
        }

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
            : base(graphicsDevice, width, height)
        {
            this.texture = new Texture2D(graphicsDevice, width, height);
        }

        /// <summary>
        /// The texture holding what was drawn into the target.
        /// </summary>
        public Texture2D GetTexture()
        {
            return this.texture;
        }
    }

    public class DepthStencilBuffer : GraphicsResource
    {
        public DepthStencilBuffer(GraphicsDevice graphicsDevice, int width, int height, DepthFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
            : base(graphicsDevice)
        {
        }
    }
}
