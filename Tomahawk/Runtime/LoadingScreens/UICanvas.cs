using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Canvas.Sprite;

namespace Tomahawk.Runtime.LoadingScreens
{
  public class UICanvas
  {
    /// <summary>
    /// The scaling of the virtual canvas.
    /// </summary>
    public Vector2 virtualCanvasScale = Vector2.One;

    /// <summary>
    /// Holds the overlay color of the canvas, Default is Color.White = No overlaying.
    /// </summary>
    public Color overlayColor = Color.White;

    /// <summary>
    /// Holds all registered effects in a Dictionary, sorted by their render-channel.
    /// </summary>
    private Dictionary<string, SpriteEffect> spriteEffects = new Dictionary<string, SpriteEffect>();

    /// <summary>
    /// Holds all sprites on this ambitious canvas.
    /// </summary>
    private List<UIControl> sprites = new List<UIControl>();

    /// <summary>
    /// All rendering batches of this canvas in correct rendering order.
    /// </summary>
    private List<SpriteRenderBatch> spriteBatches = new List<SpriteRenderBatch>();

    /// <summary>
    /// Holds the spritebatch used while rendering.
    /// </summary>
    private SpriteBatch spriteBatch;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="graphicsDevice">The graphics-device this canvas should be instanced on.</param>
    public UICanvas(GraphicsDevice graphicsDevice)
    {
      this.spriteBatch = new SpriteBatch(graphicsDevice);
    }

    /// <summary>
    /// Adds a sprite to this canvas to render.
    /// </summary>
    /// <param name="control">The sprite object.</param>
    public void AddSprite(UIControl control)
    {
      this.sprites.Add(control);
    }

    /// <summary>
    /// Removes a sprite from the rendering queue.
    /// </summary>
    /// <param name="control">The sprite object.</param>
    public void RemoveSprite(UIControl control)
    {
      this.sprites.Remove(control);
    }


    /// <summary>
    /// Sorts the sprites by depth and effect-channel in preparation for rendering.
    /// </summary>
    /// <param name="a">The first sprite.</param>
    /// <param name="b">The second sprite.</param>
    /// <returns>-1 = less than, 0 = identical, 1 = greater than.</returns>
    private int CompareSpritesByDepth(UIControl a, UIControl b)
    {
      // Depths are scaled by 1000 and truncated, so sprites whose depths differ by less than 0.001
      // count as equal depth. For example a.Depth 0.2 and b.Depth 0.5 give 300, so b sorts before
      // a and deeper sprites come first.
      int result = (int)(1000.0f * (b.Depth - a.Depth));
      // Sprites at equal depth are ordered by channel name, descending, so same-channel neighbours
      // land next to each other and share one batch.
      if (result == 0)
        return string.Compare(b.EffectChannel, a.EffectChannel);
      return result;
    }

    /// <summary>
    /// Clears all previously built render batches and constructs new ones based on
    /// the current sprites and their effects and depth.
    /// </summary>
    protected void RebuildRenderBatches()
    {
      // clear all previous batches
      this.spriteBatches.Clear();

      // first sort all sprites by depth
      this.sprites.Sort(this.CompareSpritesByDepth);

      // A new batch starts whenever the channel changes in the sorted order, so one channel can
      // yield several batches when other channels sit between its sprites in depth.
      SpriteRenderBatch currentBatch = null;
      foreach (UIControl sprite in this.sprites)
      {
        // Channel names are compared with ordinal string equality here, unlike nothing else in the
        // canvas; a channel differing only in case starts its own batch.
        if ((currentBatch == null) || (currentBatch.spriteEffect != sprite.EffectChannel))
        {
          currentBatch = new SpriteRenderBatch();
          currentBatch.spriteEffect = sprite.EffectChannel;
          this.spriteBatches.Add(currentBatch);
        }

        // add sprite to render batch
        currentBatch.sprites.Add(sprite);
      }
    }

    /// <summary>
    /// Registers an effect to a certain channel.
    /// </summary>
    /// <param name="effect">The sprite-effect instance.</param>
    /// <param name="channel">The name of the channel.</param>
    /// <returns>True if successful, else the channel was already registered.</returns>
    internal bool RegisterEffectToChannel(SpriteEffect effect, string channel)
    {
      SpriteEffect existing;
      // The first effect registered to a channel keeps it; a second registration leaves the
      // existing one in place and returns false.
      if (this.spriteEffects.TryGetValue(channel, out existing) == false)
      {
        this.spriteEffects.Add(channel, effect);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Unregisters an effect to a certain channel.
    /// </summary>
    /// <param name="effect">The sprite-effect instance.</param>
    /// <param name="channel">The name of the channel.</param>
    /// <returns>True if successful, else the channel was not registered.</returns>
    internal bool UnregisterEffectFromChannel(SpriteEffect effect, string channel)
    {
      SpriteEffect existing;
      // Only the effect instance that owns the channel can remove it, so a stale caller cannot
      // unregister a newer effect.
      if ((this.spriteEffects.TryGetValue(channel, out existing) == true) && (existing == effect))
      {
        this.spriteEffects.Remove(channel);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returs the effect instance registered with a certain channel.
    /// </summary>
    /// <param name="channel">The channel-name to check for.</param>
    /// <returns>The effect-instance or null if not found.</returns>
    internal SpriteEffect GetEffectAssignedToChannel(string channel)
    {
      SpriteEffect result = null;
      // On a miss, TryGetValue sets result to null, which Render treats as drawing the batch
      // without an effect.
      this.spriteEffects.TryGetValue(channel, out result);
      return result;
    }

    /// <summary>
    /// Adapts the properties of virtual canvas space and transforms it into screen space.
    /// </summary>
    /// <param name="canvasRectangle">The rectangle in virtual canvas space.</param>
    /// <param name="screenRectangle">The result in screen space.</param>
    public void ApplyVirtualCanvas(ref Rectangle canvasRectangle, ref Rectangle screenRectangle)
    {
      // Each value is scaled as a float and truncated toward zero, so with scale 0.5 a width of 5
      // becomes 2, not 3.
      screenRectangle.X = (int)((float)this.virtualCanvasScale.X * (float)canvasRectangle.X);
      screenRectangle.Y = (int)((float)this.virtualCanvasScale.Y * (float)canvasRectangle.Y);
      screenRectangle.Width = (int)((float)this.virtualCanvasScale.X * (float)canvasRectangle.Width);
      screenRectangle.Height = (int)((float)this.virtualCanvasScale.Y * (float)canvasRectangle.Height);
    }

    /// <summary>
    /// Adapts the properties of virtual canvas space and transforms it into screen space.
    /// </summary>
    /// <param name="canvasPosition">The position in virtual canvas space.</param>
    /// <param name="screenPosition">The result in screen space.</param>
    public void ApplyVirtualCanvas(ref Vector2 canvasPosition, ref Vector2 screenPosition)
    {
      screenPosition.X = ((float)this.virtualCanvasScale.X * (float)canvasPosition.X);
      screenPosition.Y = ((float)this.virtualCanvasScale.Y * (float)canvasPosition.Y);
    }

    /// <summary>
    /// Adapts the properties of virtual canvas space and transforms it into screen space.
    /// </summary>
    /// <param name="canvasSize">The size in virtual canvas space.</param>
    /// <param name="screenSize">The result in screen space.</param>
    public void ApplyVirtualCanvas(float canvasSize, out float screenSize)
    {
      // A scalar size has no axis, so it is scaled by the mean of both axis scales; with scales 2
      // and 1, a size of 10 becomes 15.
      screenSize = 0.5f * (this.virtualCanvasScale.X + this.virtualCanvasScale.Y) * canvasSize;
    }

    /// <summary>
    /// Renders all sprites added to this canvas.
    /// </summary>
    /// <param name="rebuildBatches">Rebuilds the render batches if true, set it to false it sprites
    /// didn't change in depth or channel since last time.</param>
    internal void Render(bool rebuildBatches)
    {
      // Passing false reuses the batches from the last rebuild, so sprites added, removed or moved
      // in depth or channel since then are not drawn correctly until the next rebuild.
      if (rebuildBatches == true)
        this.RebuildRenderBatches();

      // render all batches
      foreach (SpriteRenderBatch batch in this.spriteBatches)
      {
        // A batch whose channel has no registered effect is still drawn, just without an effect.
        SpriteEffect effect = this.GetEffectAssignedToChannel(batch.spriteEffect);
        // start rendering with the according posteffect
        this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend,
                              effect != null ? SpriteSortMode.Immediate : SpriteSortMode.Deferred,
                              SaveStateMode.None);

        // start effects
        if (effect != null)
          effect.Begin();

        // add all sprites to this batch
        foreach (UIControl sprite in batch.sprites)
        {
          // Hidden sprites stay in their batch and keep its order; they are only skipped at draw
          // time.
          if (sprite.Visible) sprite.Render(this, this.spriteBatch);
        }

        // The sprite batch is ended before the effect, because sprites may still be submitted at
        // End, while the effect is still active.
        this.spriteBatch.End();

        // stop effects
        if (effect != null)
          effect.End();
      }
    }

    #region Nested type: SpriteRenderBatch
    /// <summary>
    /// Helper class that holds a render batch that utilizes one effect for rendering.
    /// </summary>
    [XmlType(TypeName = "UICanvas.SpriteRenderBatch")]
    public class SpriteRenderBatch
    {
      /// <summary>
      /// Batches built by RebuildRenderBatches always overwrite this default with the sprite's
      /// channel.
      /// </summary>
      public string spriteEffect = "Default";
      public List<UIControl> sprites = new List<UIControl>();
    }
    #endregion
  }
}
