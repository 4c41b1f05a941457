/*
 * Abstract base for sprites that are loadable resources and canvas primitives. It holds the
 * drawing parameters that a subclass's Render uses: tint, destination and source rectangles, flip
 * effect and depth. When Depth or EffectChannel is set to a different value, it raises
 * OnInvalidateRenderBatch so that subscribers can react. Subscribing and unsubscribing lock on the
 * instance.
 */
using Xna_Graphics = Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Runtime.Resources;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Canvas;

using System.Xml.Serialization;

namespace Tomahawk.Runtime.Canvas.Sprite
{
    public abstract class Sprite : LoadableResource, ICanvasPrimitive
    {
        public Xna_Graphics.Color Color = Xna_Graphics.Color.White;
        public Rectangle DestinationRectangle;        
        public Rectangle SourceRectangle;
        public Xna_Graphics.SpriteEffects Effect;
        private float depth;        
        public delegate void OnInvalidateRenderBatchDelegate(Sprite sprite);
        /// <summary>
        /// Backing delegate for OnInvalidateRenderBatch, null while nothing is subscribed; the
        /// setters check it before invoking.
        /// </summary>
        private event OnInvalidateRenderBatchDelegate afterImageChanged = null;
        
        public abstract void Render(Xna_Graphics.SpriteBatch spriteBatch);

        
        public event OnInvalidateRenderBatchDelegate OnInvalidateRenderBatch
        {
            add
            {
                lock (this)
                {
                    afterImageChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    afterImageChanged -= value;
                }
            }
        }

        public float Depth { get { return depth; } 
            set { 
                // The event fires before the field is written, so a handler reading sprite.Depth
                // still sees the old value. Setting the same value raises nothing.
                if(afterImageChanged != null && depth!= value)
                    afterImageChanged(this);
                depth = value; 
            }
        }

        private bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set { 
                // Unlike Depth and EffectChannel, changing visibility raises no invalidation
                // event.
                visible = value; }
        }
        private string effectChannel = "Default";

        public string EffectChannel
        {
            get { return effectChannel; }
            set {
                // Same pattern as Depth: the event runs with the old channel still in place, and
                // only on a real change.
                if (afterImageChanged != null && effectChannel!= value)
                    afterImageChanged(this);
                effectChannel = value; }
        }
        /// <summary>
        /// Re-declared abstract so every concrete sprite must supply its own loading step.
        /// </summary>
        protected abstract override bool OnLoad(Xna_Graphics.GraphicsDevice graphics, ContentManager contentManager);
    }

}
