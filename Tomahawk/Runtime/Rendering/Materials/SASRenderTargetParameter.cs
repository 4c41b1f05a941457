using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASRenderTargetParameter Class

    /// <summary>
    /// Summary description for SASRenderTargetParameter.
    /// 
    /// This class will allow a render target to be assigned to a
    /// texture parameter for rendering to the color surface format. 
    /// 
    /// The formats can vary but the supported ones are:
    /// 
    /// R8G8B8
    /// X8R8G8B8
    /// A8R8G8B8
    /// 
    /// Optional annotations
    /// 
    /// float2 VIEWPORTRATIO
    /// float2 DIMENSIONS
    /// 
    /// </summary>

    public class SASRenderTargetParameter : SASParameter
    {
        // holder for the actual render target object
        protected RenderTarget2D renderTarget = null;

        // texture description variables
        protected SurfaceFormat surfaceFormat = SurfaceFormat.Color;
        protected Vector2 viewportRatio = new Vector2(1, 1);
        protected Vector2 dimensions = new Vector2(128, 128);
        protected bool useDimensions = false;
        protected int mipLevels = 1;

        // internal access and method to create the render target object
        internal RenderTarget2D RenderTarget { get { return renderTarget; } }

        public SASRenderTargetParameter() { }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            // Only texture parameters can receive a render target; any other type aborts setup
            // with an exception.
            if (parameter.ParameterType != EffectParameterType.Texture && parameter.ParameterType != EffectParameterType.Texture2D)
            {
                throw new System.Exception(string.Format("{0} semantic is only valid with texture parameters", parameter.Semantic));
            }

            // deal with annotated values we care about
            foreach (EffectAnnotation annotation in parameter.Annotations)
            {
                if (string.Compare(annotation.Name, "VIEWPORTRATIO", true) == 0)
                {
                    viewportRatio = annotation.GetValueVector2();
                }
                else if (string.Compare(annotation.Name, "DIMENSIONS", true) == 0)
                {
                    dimensions = annotation.GetValueVector2();
                    useDimensions = true;
                }
                else if (string.Compare(annotation.Name, "FORMAT", true) == 0)
                {
                    // All three recognised names map to SurfaceFormat.Color, so the FORMAT
                    // annotation never changes the format.
                    if (string.Compare(annotation.GetValueString(), "R8G8B8", true) == 0)
                        surfaceFormat = SurfaceFormat.Color;
                    else if (string.Compare(annotation.GetValueString(), "A8R8G8B8", true) == 0)
                        surfaceFormat = SurfaceFormat.Color;
                    else if (string.Compare(annotation.GetValueString(), "X8R8G8B8", true) == 0)
                        surfaceFormat = SurfaceFormat.Color;
                }
            }

            return true;
        }

        /// <summary>
        /// Size is the DIMENSIONS annotation if given, else the current viewport scaled by
        /// viewportRatio, so 1280x720 with ratio (0.25,
        /// 0.25) gives 320x180. The multisample settings follow the back buffer.
        /// </summary>
        internal bool LoadRenderTarget(GraphicsDevice gd)
        {
            // eliminate existing render target, if any (re-create)
            UnloadRenderTarget();

            // Creation is done under the engine resource lock so it does not overlap other
            // resource work.
            lock (Engine.ResourceLock)
            {
                int width = useDimensions ? (int)dimensions.X : (int)(gd.Viewport.Width * viewportRatio.X);
                int height = useDimensions ? (int)dimensions.Y : (int)(gd.Viewport.Height * viewportRatio.Y);
                renderTarget = new RenderTarget2D(gd, width, height, mipLevels, surfaceFormat, gd.PresentationParameters.MultiSampleType, gd.PresentationParameters.MultiSampleQuality);
            }

            return (renderTarget != null);
        }

        internal bool UnloadRenderTarget()
        {
            if (renderTarget != null)
            {
                // The disposed target stays referenced until the next load replaces it.
                renderTarget.Dispose();

                return true;
            }
            else return false;
        }
    }

	#endregion
}
