using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Runtime.Resources
{
    /// <summary>
    /// A resource that the ResourceManager loads through the content manager of its pool.
    /// </summary>
    public interface ILoadableResource
    {
        /// <summary>
        /// True once the last load succeeded.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Id of the pool whose content manager loads this resource.
        /// </summary>
        int ResourcePoolId { get; set; }

        /// <summary>
        /// Loads the resource contents through the given content manager.
        /// </summary>
        void LoadContents(GraphicsDevice graphics, ContentManager contentManager);
    }
}
