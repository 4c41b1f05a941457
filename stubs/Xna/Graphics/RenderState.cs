// Stand-in of the XNA 3.1 API (RenderState, SamplerState(Collection), VertexStream(Collection)).
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The fixed-function states of a device, starting at the device defaults.
    /// </summary>
    public sealed class RenderState
    {
        internal RenderState()
        {
            this.DepthBufferEnable = true;
            this.DepthBufferWriteEnable = true;
            this.DepthBufferFunction = CompareFunction.LessEqual;
            this.SourceBlend = Blend.One;
            this.DestinationBlend = Blend.Zero;
        }

        public bool AlphaBlendEnable { get; set; }
        public bool AlphaTestEnable { get; set; }
        public bool DepthBufferEnable { get; set; }
        public bool DepthBufferWriteEnable { get; set; }
        public CompareFunction DepthBufferFunction { get; set; }
        public Blend SourceBlend { get; set; }
        public Blend DestinationBlend { get; set; }
    }

    /// <summary>
    /// The addressing states of one texture sampler.
    /// </summary>
    public sealed class SamplerState
    {
        internal SamplerState()
        {
            this.AddressU = TextureAddressMode.Wrap;
            this.AddressV = TextureAddressMode.Wrap;
        }

        public TextureAddressMode AddressU { get; set; }
        public TextureAddressMode AddressV { get; set; }
    }

    public sealed class SamplerStateCollection
    {
        private Dictionary<int, SamplerState> states = new Dictionary<int, SamplerState>();

        internal SamplerStateCollection()
        {
        }

        /// <summary>
        /// Any index, whether negative or beyond the device's samplers, gets its own state, made on
        /// first use and kept; the values are only stored and never reach a device, as they would
        /// in XNA.
        /// </summary>
        public SamplerState this[int index]
        {
            get
            {
                SamplerState state;
                if (!this.states.TryGetValue(index, out state))
                {
                    state = new SamplerState();
                    this.states.Add(index, state);
                }
                return state;
            }
        }
    }

    /// <summary>
    /// One vertex stream of the device and the buffer bound to it.
    /// </summary>
    public sealed class VertexStream
    {
        internal VertexStream()
        {
        }

        public VertexBuffer VertexBuffer { get; private set; }
        public int OffsetInBytes { get; private set; }
        public int VertexStride { get; private set; }

        /// <summary>
        /// Only stores the three values, whereas XNA binds the buffer to this stream of the device.
        /// </summary>
        public void SetSource(VertexBuffer vb, int offsetInBytes, int vertexStride)
        {
            this.VertexBuffer = vb;
            this.OffsetInBytes = offsetInBytes;
            this.VertexStride = vertexStride;
        }
    }

    public sealed class VertexStreamCollection
    {
        private Dictionary<int, VertexStream> streams = new Dictionary<int, VertexStream>();

        internal VertexStreamCollection()
        {
        }

        public VertexStream this[int index]
        {
            get
            {
                VertexStream stream;
                if (!this.streams.TryGetValue(index, out stream))
                {
                    stream = new VertexStream();
                    this.streams.Add(index, stream);
                }
                return stream;
            }
        }
    }
}
