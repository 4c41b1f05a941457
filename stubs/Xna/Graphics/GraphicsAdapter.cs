// Stand-in of the XNA 3.1 API (GraphicsAdapter, DisplayMode, DisplayModeCollection).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A display adapter. The stand-in has one adapter showing a single 1280x720 mode.
    /// </summary>
    public sealed class GraphicsAdapter
    {
        private static readonly GraphicsAdapter defaultAdapter = new GraphicsAdapter();

        /// <summary>
        /// Fixed, unlike XNA, which reads the mode from the real adapter: every machine reports
        /// 1280x720 in Color format, and SupportedDisplayModes lists only this mode.
        /// </summary>
        private DisplayMode currentDisplayMode = new DisplayMode(1280, 720, SurfaceFormat.Color);

        private GraphicsAdapter()
        {
        }

        public static GraphicsAdapter DefaultAdapter { get { return defaultAdapter; } }

        public DisplayMode CurrentDisplayMode { get { return this.currentDisplayMode; } }

        public DisplayModeCollection SupportedDisplayModes
        {
            get { return new DisplayModeCollection(new DisplayMode[] { this.currentDisplayMode }); }
        }
    }

    [Serializable]
    public struct DisplayMode
    {
        private int width;
        private int height;
        private SurfaceFormat format;

        internal DisplayMode(int width, int height, SurfaceFormat format)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public int Width { get { return this.width; } }
        public int Height { get { return this.height; } }
        public SurfaceFormat Format { get { return this.format; } }
    }

    public class DisplayModeCollection : IEnumerable<DisplayMode>
    {
        private DisplayMode[] modes;

        internal DisplayModeCollection(DisplayMode[] modes)
        {
            this.modes = modes;
        }

        public IEnumerator<DisplayMode> GetEnumerator()
        {
            return ((IEnumerable<DisplayMode>)this.modes).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.modes.GetEnumerator();
        }
    }
}
