// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.Viewport).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The rectangle of the render target that is drawn into.
    /// </summary>
    [Serializable]
    public struct Viewport
    {
        private int width;
        private int height;

        internal Viewport(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width { get { return this.width; } set { this.width = value; } }
        public int Height { get { return this.height; } set { this.height = value; } }
    }
}
