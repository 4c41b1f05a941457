/*
 * Holds one root post-processor and forwards the device's pre-render and post-render calls to it.
 * Both calls do nothing while no processor is set. Further processors are chained by attaching
 * them after a given parent instead of being stored here.
 */
#region Using Directives

using Microsoft.Xna.Framework.Graphics;

#endregion

namespace Tomahawk.Runtime.Rendering
{
    public class PostProcessorManager
    {
        private PostProcessor postProcessor;

        public void PreRender(GraphicsDevice device)
        {
            if (postProcessor != null)
            {
                postProcessor.PreRender(device);
            }
        }

        public void PostRender(GraphicsDevice device)
        {
            if (postProcessor != null)
            {
                postProcessor.PostRender(device, null);
            }
        }

        /// <summary>
        /// Leaves the root untouched, and a null parentProcessor throws.
        /// </summary>
        public void SetPostProcessor(PostProcessor parentProcessor, PostProcessor newProcessor)
        {
            parentProcessor.setNextProcessor(newProcessor);
        }

        public void SetPostProcessor(PostProcessor newProcessor)
        {
            postProcessor = newProcessor;
        }
    }
}
