using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASDirectionParameter Class

    /// <summary>
    /// Summary description for SASDirectionParameter.
    /// 
    /// This class will update a semantic-tagged vector parameter with specified data. This parameter
    /// is intended for vectors that are direction rather than location
    /// </summary>

    public class SASDirectionParameter : SASParameter
    {
        protected SASTarget target = null;

        public SASDirectionParameter() { }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            updateMode = UpdateType.NoUpdate;

            // The target comes from the parameter; only lights and the camera switch the mode away
            // from NoUpdate.
            target = new SASTarget(parameter);

            switch (target.Type)
            {
                case SASTarget.TargetType.Light0:
                case SASTarget.TargetType.Light1:
                case SASTarget.TargetType.Light2:
                    updateMode = UpdateType.UpdatePerFrame;
                    break;

                case SASTarget.TargetType.Camera:
                    updateMode = UpdateType.UpdatePerFrame;
                    break;

                default:
                    break;
            }

            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {

            switch (target.Type)
            {
                case SASTarget.TargetType.Light0:
                    SetVectorValue(ref environment.light0.direction);
                    break;

                case SASTarget.TargetType.Light1:
                    SetVectorValue(ref environment.light1.direction);
                    break;

                case SASTarget.TargetType.Light2:
                    SetVectorValue(ref environment.light2.direction);
                    break;

                case SASTarget.TargetType.Camera:
                    // The forward vector of the inverse of the view, the camera's own transform,
                    // shared with the VIEWINVERSE parameters through the per-frame cache.
                    if (environment.cache.viewInverse.dirty)
                    {
                        Matrix.Invert(ref environment.view, out environment.cache.viewInverse.matrix);
                        environment.cache.viewInverse.dirty = false;
                    }
                    Vector3 value = environment.cache.viewInverse.matrix.Forward;

                    SetVector3Value(ref value);
                    break;

                // Other targets leave the parameter untouched and still report success.
                default:
                    break;
            }
            return true;
        }
    }

	#endregion
}
