using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Runtime.Resources
{
    /// <summary>
    /// A resource class that can be loaded by the ResourceManager
    /// </summary>
    public abstract class LoadableResource : ILoadableResource
    {
        /// <summary>
        /// Path and name of the Pool this resource belongs to
        /// </summary>
        public string ResourcePool
        {
            // The pool is stored only as an id, so the name read back is whatever ParsePoolName
            // maps that id to.
            get { return ResourceManager.ParsePoolName(ResourcePoolId); }
            set { ResourcePoolId = ResourceManager.ParsePoolId(value); }
        }

        public int ResourcePoolId { get; set; }

        private bool isReady = false;

        /// <summary>
        /// Registration happens only when ResourceManager already exists; a resource built earlier
        /// is not registered by this constructor.
        /// </summary>
        public LoadableResource()
        {
            // If ResourceManager is still beeing initialized, do not register
            if (Engine.Instance.ResourceManager != null)
                Engine.Instance.ResourceManager.registerResource(this);
        }

        public void LoadContents(GraphicsDevice graphics, ContentManager contentManager)
        {
            // IsReady reflects only the most recent load, so a failed reload turns a ready
            // resource back to not ready.
            this.isReady = this.OnLoad(graphics, contentManager);
        }

        /// <summary>
        /// Load the resource contents and resolve all resources dependencies where necessary
        /// </summary>
        protected abstract bool OnLoad(GraphicsDevice graphics, ContentManager contentManager);

        public bool IsReady
        {
            get { return this.isReady; }
        }

    }
}
