/*
 * Feeds a shader float with the current viewport's width-to-height ratio, refreshed once per
 * frame.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using Microsoft.Xna.Framework.Graphics;

    public class SASAspectRatioParameter : SASParameter
    {
        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);
            base.updateMode = SASParameter.UpdateType.UpdatePerFrame;
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {
            int width = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Width;
            int height = Engine.Instance.GraphicDeviceManager.GraphicsDevice.Viewport.Height;
            // Both sides are cast to float first, so a 1280 by 720 viewport gives about 1.778
            // instead of integer division's 1.
            float f = ((float) width) / ((float) height);
            this.SetFloatValue(ref f);
            return true;
        }
    }
}
