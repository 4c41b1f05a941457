using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASSpecularParameter Class

    /// <summary>
    /// Summary description for SASSpecularParameter.
    /// 
    /// This class will update a semantic-tagged light parameter with specified data. This parameter
    /// is intended for the specular component of a light
    /// </summary>

    public class SASSpecularParameter : SASParameter
    {
        protected SASTarget target = null;

        public SASSpecularParameter() { }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            // Always per frame, even when the target is not a light; Update then writes nothing
            // for such targets.
            updateMode = UpdateType.UpdatePerFrame;

            target = new SASTarget(parameter);

            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {

            switch (target.Type)
            {
                case SASTarget.TargetType.Light0:
                    SetVectorValue(ref environment.light0.specular);
                    break;

                case SASTarget.TargetType.Light1:
                    SetVectorValue(ref environment.light1.specular);
                    break;

                case SASTarget.TargetType.Light2:
                    SetVectorValue(ref environment.light2.specular);
                    break;

                // A target other than the three lights leaves the parameter unchanged.
                default:
                    break;
            }
            return true;
        }
    }

	#endregion
}
