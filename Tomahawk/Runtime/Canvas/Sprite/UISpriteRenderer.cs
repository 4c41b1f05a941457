using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Tomahawk.Runtime.Canvas.Sprite
{
    /// <summary>
    /// Renders objects in a UISpriteCanvas.
    /// </summary>
    public class UISpriteRenderer : SpriteRenderer
    {
        public override void Render()
        {
            // Rebuilds the batches first if they are dirty, so the loop below sees current groups.
            base.Render();

            SpriteEffect e;
            foreach (SpriteRenderBatch batch in this.spriteBatches) {
                // Null when no effect is registered on the channel, and the batch is then drawn
                // without one.
                e = Engine.Instance.CanvasManager.GetEffectAssignedToChannel(batch.spriteEffect);

                // One Begin/End pair per batch, so each channel's effect covers only its own
                // sprites. Deferred and Immediate modes both keep the depth-sorted order; Immediate
                // sets the device state at Begin, so the channel effect applied after it is kept.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, e != null ? SpriteSortMode.Immediate : SpriteSortMode.Deferred, SaveStateMode.None);
                if (e != null) e.Begin();
                foreach (Sprite sprite in batch.sprites) {                    
                    if (sprite.Visible)
                        sprite.Render(this.spriteBatch);
                }
                spriteBatch.End();
                // Sprites may still be flushed inside spriteBatch.End, so the effect
                // is ended only after that.
                if (e != null) e.End();
            }
        }        
    }
}
