using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASDepthStencilParameter Class

    /// <summary>
    /// Summary description for SASDepthStencilParameter.
    /// 
    /// This class will allow a depth/stencil buffer to be assigned to a
    /// texture parameter for rendering to the depth format. The format
    /// that is defined is always D24S8.
    /// 
    /// Optional annotation
    /// 
    /// float2 VIEWPORTRATIO
    /// float2 DIMENSIONS
    /// 
    /// </summary>

    public class SASDepthStencilParameter : SASParameter
    {
        // holder for the actual depth/stencil buffer object
        protected DepthStencilBuffer currentBuffer = null;

        // holder for an older DSB until a new one is created in the event of a device reset
        protected DepthStencilBuffer previousBuffer = null;

        // texture description variables
        protected DepthFormat depthFormat = DepthFormat.Depth24Stencil8;
        protected Vector2 viewportRatio = new Vector2(1, 1);
        protected Vector2 dimensions = new Vector2(128, 128);
        protected bool useDimensions = false;

        // internal variable access
        internal DepthStencilBuffer CurrentBuffer { get { return currentBuffer; } }
        internal DepthStencilBuffer PreviousBuffer {
            get
            {
                return previousBuffer;
            }
            set
            {
                previousBuffer = value;
            }
        }

        public SASDepthStencilParameter() { }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            // Only texture parameters can carry a depth/stencil buffer; any other type aborts
            // setup with an exception.
            if (parameter.ParameterType != EffectParameterType.Texture && parameter.ParameterType != EffectParameterType.Texture2D)
            {
                throw new System.Exception(string.Format("{0} semantic is only valid with texture parameters", parameter.Semantic));
            }

            // deal with annotated values we care about
            foreach (EffectAnnotation annotation in parameter.Annotations)
            {
                // Annotation names are matched case-insensitively; unknown names are ignored.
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
                    // D24S8 is the only recognised format string; any other value keeps the
                    // default Depth24Stencil8.
                    if (string.Compare(annotation.GetValueString(), "D24S8", true) == 0)
                        depthFormat = DepthFormat.Depth24Stencil8;
                }
            }

            return true;
        }

        /// <summary>
        /// Size is the DIMENSIONS annotation if given, else the current viewport scaled by
        /// viewportRatio, so an 800x600 viewport with ratio
        /// (0.5, 0.5) gives a 400x300 buffer. The multisample settings follow the back buffer.
        /// </summary>
        internal bool LoadDepthStencilBuffer(GraphicsDevice gd)
        {
            // eliminate existing DSB, if any (re-create)
            UnloadDepthStencilBuffer();

            // forget about older depth buffer when we load new
            previousBuffer = null;

            // Creation is done under the engine resource lock so it does not overlap other
            // resource work.
            lock (Engine.ResourceLock)
            {
                int width = useDimensions ? (int)dimensions.X : (int)(gd.Viewport.Width * viewportRatio.X);
                int height = useDimensions ? (int)dimensions.Y : (int)(gd.Viewport.Height * viewportRatio.Y);
                currentBuffer = new DepthStencilBuffer(gd, width, height, depthFormat, gd.PresentationParameters.MultiSampleType, gd.PresentationParameters.MultiSampleQuality);
            }

            return (currentBuffer != null);
        }

        internal bool UnloadDepthStencilBuffer()
        {
            // The disposed buffer stays referenced in currentBuffer until the next load replaces
            // it.
            if (currentBuffer != null)
            {
                currentBuffer.Dispose();

                return true;
            }
            else
            {
                // With no current buffer, any held previous buffer is also dropped.
                previousBuffer = null;

                return false;
            }
        }
    }

	#endregion
}
