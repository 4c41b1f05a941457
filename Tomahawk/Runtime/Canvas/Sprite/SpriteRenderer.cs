/*
 * Keeps a canvas's sprites and groups them into render batches that subclasses draw. AddPrimitive
 * and RemovePrimitive change the sprite list and mark the batches dirty. Any sprite raising
 * OnInvalidateRenderBatch also marks them dirty. Render then rebuilds the batches once before a
 * subclass draws them. Initialize must run before drawing so that spriteBatch exists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace Tomahawk.Runtime.Canvas.Sprite
{
    /// <summary>
    /// Renders objects in a UISpriteCanvas.
    /// </summary>
    public abstract class SpriteRenderer : ICanvasPrimitiveRenderer
    {
        protected GraphicsDevice    graphicsDevice;
        protected SpriteBatch       spriteBatch;

        /// <summary>
        /// Starts true, so the first Render builds batches even if no sprite was added. It is reset
        /// only after a rebuild.
        /// </summary>
        protected bool dirtyBatches = true;
        protected List<Sprite>  sprites         = new List<Sprite>();
        protected List<SpriteRenderBatch> spriteBatches  = new List<SpriteRenderBatch>();

        public void Initialize(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
            this.spriteBatch = new SpriteBatch(graphicsDevice);
        }

        public virtual void Render()
        {            
            if (this.dirtyBatches)
            {
                RebuildRenderBatches();
                this.dirtyBatches = false;
            }            
        }

        /// <summary>
        /// When a sprite in the render batch is invalidated, the batches will be
        /// updated.
        /// </summary>
        protected void OnRenderBatchInvalidated(Sprite sprite)
        {
            this.dirtyBatches = true;
        }

        /// <summary>
        /// Compare function for sorting the sprites
        /// </summary>
        private int CompareSpritesByDepth(Sprite a, Sprite b)
        {
            int result;
            // Deeper sprites sort first: with a.Depth 0.2 and b.Depth 0.5 the result is 300, so b
            // comes before a. Depths closer than 0.001 truncate to 0 and fall through to the
            // channel comparison; for example, 0.5 and 0.5004 give 0.4, which casts to 0.
            result = (int)(1000 * (b.Depth - a.Depth));
            if (result == 0)
            {
                // if we have the same depth, then group the effects together
                return string.Compare(b.EffectChannel, a.EffectChannel);
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Rebuild the render batch groups
        /// </summary>
        protected void RebuildRenderBatches()
        {            
            // clear out the old groups
            this.spriteBatches.Clear();

            // sort the object lists
            this.sprites.Sort(CompareSpritesByDepth);            

            // build the batches
            SpriteRenderBatch prevBatch = null;
            // Because the list is sorted, consecutive sprites with the same EffectChannel share a
            // batch. A channel split by depth appears in several batches: channels A, B, A in
            // order give three batches.
            foreach (Sprite sprite in this.sprites) {
                if ((prevBatch == null) || (prevBatch.spriteEffect != sprite.EffectChannel)) {
                    prevBatch = new SpriteRenderBatch();
                    prevBatch.spriteEffect = sprite.EffectChannel;
                    this.spriteBatches.Add(prevBatch);
                }
                prevBatch.sprites.Add(sprite);
            }
        }

        public class SpriteRenderBatch
        {
            public string spriteEffect = "Default";
            public List<Sprite> sprites = new List<Sprite>();
        }

        #region ICanvasPrimitiveRenderer Members

        /// <summary>
        /// Only Sprite instances are accepted; anything else throws InvalidPrimitiveType. Adding
        /// the same sprite twice lists it twice and subscribes the handler twice.
        /// </summary>
        public void AddPrimitive(ICanvasPrimitive newPrimitive)
        {
            Sprite primitive = newPrimitive as Sprite;
            if (primitive == null)
                throw new InvalidPrimitiveType(this, newPrimitive);

            this.dirtyBatches = true;            
            this.sprites.Add(primitive);
            primitive.OnInvalidateRenderBatch += OnRenderBatchInvalidated;
            OnSpriteAdded(primitive);
        }

        /// <summary>
        /// Called when a new sprite-based primitive is added
        /// </summary>
        protected virtual void OnSpriteAdded(Sprite newSprite)
        {
        }

        public void RemovePrimitive(ICanvasPrimitive primitive)
        {
            Sprite sprite = primitive as Sprite;
            // Non-sprite primitives are ignored here rather than thrown on. List.Remove drops only
            // the first occurrence of the sprite.
            if (sprite != null)
            {
                this.dirtyBatches = true;
                sprites.Remove(sprite);
                sprite.OnInvalidateRenderBatch -= OnRenderBatchInvalidated;
                OnSpriteRemoved(sprite);
            }
        }

        protected virtual void OnSpriteRemoved(Sprite sprite)
        {
        }

        #endregion
    }
}
