using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASDiffuseParameter Class

    /// <summary>
    /// Summary description for SASDiffuseParameter.
    /// 
    /// This class will update a semantic-tagged light parameter with specified data. This parameter
    /// is intended for the diffuse component of a light
    /// </summary>

    public class SASDiffuseParameter : SASParameter
    {
        protected SASTarget target = null;

        public SASDiffuseParameter() { }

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
                    SetVectorValue(ref environment.light0.diffuse);
                    break;

                case SASTarget.TargetType.Light1:
                    SetVectorValue(ref environment.light1.diffuse);
                    break;

                case SASTarget.TargetType.Light2:
                    SetVectorValue(ref environment.light2.diffuse);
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
