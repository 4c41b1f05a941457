/*
 * Draws one renderer per screen layer in layer order, maps channel names to sprite effects, and
 * scales virtual-canvas rectangles, points and sizes to screen units. Construction gives every
 * layer from Background1 to ForegroundTopmost its own UISpriteRenderer. Each one is registered
 * through the same method outside callers use, so each is initialized with the stored device.
 * Render walks the renderers in ascending layer number, then switches depth on and blending and
 * alpha test off, so later drawing starts from that state.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Tomahawk.Runtime.Debug.Exceptions;
using Tomahawk.Runtime.Canvas.Sprite;

namespace Tomahawk.Runtime.Canvas
{
    public class CanvasManager
    {
        public class CanvasException : XEngineException
        {
            public CanvasException(ExceptionSeverity severity, String msg)
                : base(severity, msg, null)
            {
            }
        }

        /// <summary>
        /// The numeric values serve both as keys in the renderer list and as indices into the UI
        /// renderer array, so their order is the draw order; MAX_CANVAS_LAYERS comes out as 10 and
        /// sizes that array.
        /// </summary>
        public enum CanvasLayers
        {
            //The order here is where they will be rendered.
            Background1 = 0,
            Background2,
            Background3,

            Canvas1,
            Canvas2,
            Canvas3,

            Foreground1,
            Foreground2,
            Foreground3,

            ForegroundTopmost,

            //This enum item should come last, because it represents
            //the total number of available canvas layers on screen
            MAX_CANVAS_LAYERS
        }

        GraphicsDevice graphicsDevice;

        /// <summary>
        /// SortedList keeps the layer keys ascending, which gives Render its order, and it allows
        /// only one renderer per layer.
        /// </summary>
        SortedList<int, ICanvasPrimitiveRenderer> canvasRenderers;

        //Store UI renderers for easy access
        UISpriteRenderer[] uiSpriteRenderers;

        Dictionary<string, SpriteEffect> spriteEffects = new Dictionary<string,SpriteEffect>();

        public CanvasManager( GraphicsDevice graphicsDevice )
        {
            this.graphicsDevice = graphicsDevice;

            canvasRenderers = new SortedList<int,ICanvasPrimitiveRenderer>();

            createDefaultPrimitiveRenderers();
        }

        internal bool RegisterEffectToChannel(SpriteEffect effect, string channel)
        {
            SpriteEffect currentEffect;

            // An occupied channel is left as it is and false is returned, so the old effect must
            // be unregistered first.
            if (!spriteEffects.TryGetValue(channel, out currentEffect))
            {
                spriteEffects.Add(channel, effect);
                return true;
            }

            return false;
        }

        internal bool UnregisterEffectFromChannel(SpriteEffect effect, string channel)
        {
            SpriteEffect currentEffect;

            // Removes the channel only when it holds this very effect, so an effect that no longer
            // owns the channel cannot clear it.
            if (spriteEffects.TryGetValue(channel, out currentEffect) && currentEffect == effect)
            {
                spriteEffects.Remove(channel);
                return true;
            }

            return false;
        }

        internal SpriteEffect GetEffectAssignedToChannel(string channel)
        {
            SpriteEffect currentEffect = null;

            spriteEffects.TryGetValue(channel, out currentEffect);

            return currentEffect;
        }

        public void ApplyVirtualCanvas(ref Rectangle canvasRectangle, ref Rectangle screenRectangle)
        {
            Vector2 scale = Engine.Instance.VirtualCanvasScale;

            // Each edge is scaled and then cast to int, which truncates toward zero: with scale
            // (1.5, 2) the rectangle (3, 20, 100, 50) becomes (4, 40, 150, 100).
            screenRectangle.X = (int)(scale.X * canvasRectangle.X);
            screenRectangle.Y = (int)(scale.Y * canvasRectangle.Y);
            screenRectangle.Width = (int)(scale.X * canvasRectangle.Width);
            screenRectangle.Height = (int)(scale.Y * canvasRectangle.Height);
        }

        public void ApplyVirtualCanvas(ref Vector2 canvasPosition, ref Vector2 screenPosition)
        {
            Vector2 scale = Engine.Instance.VirtualCanvasScale;

            screenPosition.X = scale.X * canvasPosition.X;
            screenPosition.Y = scale.Y * canvasPosition.Y;
        }

        /// <summary>
        /// A single size has no separate x and y scale, so it takes their average: with scale (2,
        /// 1), a size of 10 becomes 15.
        /// </summary>
        public void ApplyVirtualCanvas(float canvasSize, out float screenSize)
        {
            Vector2 scale = Engine.Instance.VirtualCanvasScale;

            //Isn't really mathematically consistent regardless of which function we
            //stick with, so we will have to default to some kind of approximation or something
            screenSize = 0.5f * (scale.X + scale.Y) * canvasSize;
        }

        public void RegisterCanvasPrimitiveRenderer(ICanvasPrimitiveRenderer newCanvasRenderer, CanvasLayers layer)
        {
            // Add throws ArgumentException if the layer already has a renderer, which after
            // construction holds for every layer until ClearCanvasPrimitiveGroups runs; in that
            // case Initialize is not reached.
            canvasRenderers.Add((int)layer, newCanvasRenderer);

            newCanvasRenderer.Initialize(graphicsDevice);
        }

        public void ClearCanvasPrimitiveGroups()
        {
            // Only the sorted list is emptied; GetUISpriteRenderer still returns the old UI
            // renderers, though Render no longer draws them.
            canvasRenderers.Clear();
        }

        private void createDefaultPrimitiveRenderers()
        {
            uiSpriteRenderers = new UISpriteRenderer[(int)CanvasLayers.MAX_CANVAS_LAYERS];

            createDefaultUISpriteRenderer(CanvasLayers.Background1);
            createDefaultUISpriteRenderer(CanvasLayers.Background2);
            createDefaultUISpriteRenderer(CanvasLayers.Background3);

            createDefaultUISpriteRenderer(CanvasLayers.Canvas1);
            createDefaultUISpriteRenderer(CanvasLayers.Canvas2);
            createDefaultUISpriteRenderer(CanvasLayers.Canvas3);

            createDefaultUISpriteRenderer(CanvasLayers.Foreground1);
            createDefaultUISpriteRenderer(CanvasLayers.Foreground2);
            createDefaultUISpriteRenderer(CanvasLayers.Foreground3);

            createDefaultUISpriteRenderer(CanvasLayers.ForegroundTopmost);
        }

        private void createDefaultUISpriteRenderer(CanvasLayers layer)
        {
            uiSpriteRenderers[(int)layer] = new UISpriteRenderer();
            RegisterCanvasPrimitiveRenderer(uiSpriteRenderers[(int)layer], layer);
        }

        public UISpriteRenderer GetUISpriteRenderer(CanvasLayers canvasLayer)
        {
            // Passing MAX_CANVAS_LAYERS indexes one past the array's end and throws
            // IndexOutOfRangeException.
            return uiSpriteRenderers[(int)canvasLayer];
        }

        internal void Render()
        {
            foreach (ICanvasPrimitiveRenderer renderer in canvasRenderers.Values)
            {
                renderer.Render();
            }

            Engine.Instance.GraphicsDevice.RenderState.DepthBufferEnable = true;
            Engine.Instance.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            Engine.Instance.GraphicsDevice.RenderState.AlphaTestEnable = false;
        }
    }
}
