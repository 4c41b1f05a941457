/*
 * Chains full-screen shader passes. LoadGraphicsContent gives each processor a shader effect, a
 * render target the size of the viewport and a sprite batch. PreRender walks to the last processor
 * in the chain and binds its target, so the scene is drawn there. PostRender recurses to the end
 * of the chain. On the way back, each processor draws its target's texture through its shader into
 * the previous processor's target, or into the back buffer for the head. OnEffectBegin handlers
 * receive the effect just before it begins.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Runtime.Rendering
{
    public class PostProcessor
    {
        public delegate void PostProcessorEffect(Microsoft.Xna.Framework.Graphics.Effect effect);
        private event PostProcessorEffect effectBegin = null;
        public event PostProcessorEffect OnEffectBegin
        {
            add
            {
                lock (this)
                {
                    effectBegin += value;
                }
            }
            remove
            {
                lock (this)
                {
                    effectBegin -= value;
                }
            }
        }
        string shaderAsset;
        protected Effect shaderEffect;
        protected SpriteBatch spriteBatch;
        protected RenderTarget2D renderTarget;
        protected PostProcessor nextProcessor;
       
        public PostProcessor(string shaderAsset)
        {
            this.shaderAsset = shaderAsset;
        }

        public Effect Effect
        {
            get { return shaderEffect; }
        }

        public virtual void LoadGraphicsContent(GraphicsDevice device, ContentManager loader)
        {
            shaderEffect = loader.Load<Effect>(shaderAsset);
            // Viewport-sized target with one level, in the display mode's format.
            renderTarget = new RenderTarget2D(device, device.Viewport.Width, device.Viewport.Height, 1, device.DisplayMode.Format);
            spriteBatch = new SpriteBatch(device);
        }

        internal void activateRenderTarget(GraphicsDevice device)
        {
            device.SetRenderTarget(0, renderTarget);
        }

        protected void resolveRenderTarget(GraphicsDevice device)
        {
            
        }

        public void PreRender(GraphicsDevice device)
        {
            if (nextProcessor != null)
            {
                // Only the last processor in the chain receives the scene.
                nextProcessor.PreRender(device);
            }
            else
            {
                activateRenderTarget(device);
            }
        }

        public void PostRender(GraphicsDevice device, PostProcessor previousProcessor)
        {
            if (nextProcessor != null)
            {
                // For a chain A→B→C, A.PostRender(device, null) recurses to C, which draws into
                // B's target. Then B draws into A's target, and A draws into the back buffer.
                nextProcessor.PostRender(device, this);
                drawOnPreviousProcessor(device, previousProcessor);
            }
            else
            {
                drawOnPreviousProcessor(device, previousProcessor);
            }
                
        }
        protected virtual void drawOnPreviousProcessor(GraphicsDevice device, PostProcessor previousProcessor)
        {
            this.resolveRenderTarget(device);
            if (previousProcessor != null)
            {
                previousProcessor.activateRenderTarget(device);
            }
            else {
                // Binding null to slot 0 sends output to the back buffer.
                device.SetRenderTarget(0, null);
            }
            
            renderQuad(device, shaderEffect, renderTarget.GetTexture());
       }

        protected virtual void renderQuad(GraphicsDevice device, Effect shader, Texture2D texture)
        {
            // The destination starts at (0, 0) with the texture's own size.
            this.renderQuad(device, shader, texture, new Rectangle(0, 0, texture.Width, texture.Height));
        }

        protected virtual void renderQuad(GraphicsDevice device, Effect shader, Texture2D texture, Rectangle destRect)
        {
            if (effectBegin != null)
            {
                // Handlers run before Begin, so effect parameters they set take effect for this
                // draw.
                effectBegin(shader);
            }
            shader.Begin();
            // SpriteBlendMode.None overwrites the target. Immediate mode makes each pass's state
            // apply to its draw, and SaveState restores device state at End.
            spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Immediate, SaveStateMode.SaveState);

            // With a multi-pass technique, each pass draws the texture again into the same target.
            foreach (EffectPass pass in shader.CurrentTechnique.Passes)
            {
                pass.Begin();
                spriteBatch.Draw(texture, destRect, null, Color.White);
                pass.End();
            }

            spriteBatch.End();
            shader.End();
        }
        internal void setNextProcessor(PostProcessor nextProcessor)
        {
            this.nextProcessor = nextProcessor;
        }

        /// <summary>
        /// Walks the chain from here to the end and drops the references; no Dispose is called on
        /// them.
        /// </summary>
        public virtual void Destroy()
        {
            if (nextProcessor != null)
            {
                nextProcessor.Destroy();
            }    
            this.shaderEffect = null;
            this.spriteBatch = null;
            this.renderTarget = null;
        }
    }
}
