// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.GraphicsDevice).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The rendering device. This stand-in keeps the states and bindings it is given and draws
    /// nothing.
    /// </summary>
    public class GraphicsDevice : IDisposable
    {
        private GraphicsAdapter adapter;
        private PresentationParameters presentationParameters;
        private Viewport viewport;
        private RenderState renderState = new RenderState();
        private SamplerStateCollection samplerStates = new SamplerStateCollection();
        private VertexStreamCollection vertices = new VertexStreamCollection();

        public GraphicsDevice(GraphicsAdapter adapter, DeviceType deviceType, IntPtr renderWindowHandle, PresentationParameters presentationParameters)
        {
            if (adapter == null) throw new ArgumentNullException("adapter");
            if (presentationParameters == null) throw new ArgumentNullException("presentationParameters");
            this.adapter = adapter;
            this.presentationParameters = presentationParameters;
            this.ResetViewport();
            this.DepthStencilBuffer = new DepthStencilBuffer(this, presentationParameters.BackBufferWidth, presentationParameters.BackBufferHeight,
                DepthFormat.Depth24Stencil8, presentationParameters.MultiSampleType, presentationParameters.MultiSampleQuality);
        }

        public PresentationParameters PresentationParameters { get { return this.presentationParameters; } }

        public DisplayMode DisplayMode { get { return this.adapter.CurrentDisplayMode; } }

        public Viewport Viewport
        {
            get { return this.viewport; }
            set { this.viewport = value; }
        }

        public RenderState RenderState { get { return this.renderState; } }

        public SamplerStateCollection SamplerStates { get { return this.samplerStates; } }

        public VertexStreamCollection Vertices { get { return this.vertices; } }

        public VertexDeclaration VertexDeclaration { get; set; }

        public IndexBuffer Indices { get; set; }

        /// <summary>
        /// The depth buffer draws test against; at first the one made with the device.
        /// </summary>
        public DepthStencilBuffer DepthStencilBuffer { get; set; }

        /// <summary>
        /// Binds a render target to a slot; null gives the slot back to the back buffer. The
        /// viewport follows what slot 0 draws into.
        /// </summary>
        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget)
        {
            if (renderTargetIndex == 0)
            {
                if (renderTarget == null)
                    this.ResetViewport();
                else
                    this.viewport = new Viewport(renderTarget.Width, renderTarget.Height);
            }
        }

        /// <summary>
        /// This stub leaves resolveTarget unchanged, whereas XNA copies the back buffer's contents
        /// into it.
        /// </summary>
        public void ResolveBackBuffer(ResolveTexture2D resolveTarget)
        {
        }

        public void Clear(Color color)
        {
        }

        public void Clear(ClearOptions options, Color color, float depth, int stencil)
        {
        }

        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) where T : struct
        {
        }

        public void DrawUserIndexedPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int numVertices, short[] indexData, int indexOffset, int primitiveCount) where T : struct
        {
        }

        public void Present()
        {
        }

        /// <summary>
        /// Resets the device to its presentation parameters as they now stand.
        /// </summary>
        public void Reset()
        {
            this.ResetViewport();
        }

        private void ResetViewport()
        {
            this.viewport = new Viewport(this.presentationParameters.BackBufferWidth, this.presentationParameters.BackBufferHeight);
        }

        /// <summary>
        /// This stub frees nothing, whereas XNA's Dispose releases the native device and its
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
