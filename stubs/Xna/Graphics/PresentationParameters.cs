// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.PresentationParameters).
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// How a device presents its back buffer.
    /// </summary>
    public class PresentationParameters
    {
        public PresentationParameters()
        {
            this.BackBufferFormat = SurfaceFormat.Color;
        }

        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; }
        public bool IsFullScreen { get; set; }
        public MultiSampleType MultiSampleType { get; set; }
        public int MultiSampleQuality { get; set; }
    }
}
