using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
	#region SASViewportPixelSizeParameter Class

    /// <summary>
    /// Summary description for ViewportPixelSizeParameter.
    /// 
    /// Viewport Pixel Size semantic tied to an 2-vector float parameter (width, height). Result of the actual
    /// size of the viewport that is active. This could be either a user viewport or back buffer.
    /// width, height = viewport size
    /// </summary>

    public class SASViewportPixelSizeParameter : SASParameter
    {
        public SASViewportPixelSizeParameter() { }

        /// <summary>
        /// The size is read once at initialization with no per-frame update, so a later viewport
        /// change is not reflected.
        /// </summary>
        public override bool Initialize(EffectParameter parameter)
        {
            bool ret = base.Initialize(parameter);

            Vector2 value = Vector2.Zero;
            Viewport viewport = Engine.Instance.GraphicsDevice.Viewport;

            value.X = viewport.Width;
            value.Y = Engine.Instance.GraphicsDevice.Viewport.Height;

            SetVector2Value(ref value);

            return ret;
        }

    }

	#endregion
}
