/*
 * Binds a shader float to the active camera's field of view, refreshed every frame.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class SASFovParameter : SASParameter
    {
        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);
            base.updateMode = SASParameter.UpdateType.UpdatePerFrame;
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {
            // The camera's Fov is treated as degrees and converted, so 45 becomes about 0.785
            // radians.
            float fov = MathHelper.ToRadians(Engine.Instance.CameraManager.ActiveCamera.Fov);
            this.SetFloatValue(ref fov);
            return true;
        }
    }
}
