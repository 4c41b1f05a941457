using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Interfaces
{
    /// <summary>
    /// An entity that a scene node draws with the node's world matrix.
    /// </summary>
    public interface IRenderable
    {
        void Render(ref Matrix worldMatrix, GraphicsDevice device);
    }
}
