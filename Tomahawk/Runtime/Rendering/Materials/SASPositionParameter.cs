using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASPositionParameter Class

    /// <summary>
    /// Summary description for SASPositionParameter.
    /// 
    /// This class will update a semantic-tagged vector parameter with specified data. This parameter
    /// is intended for vectors that are location rather than direction
    /// </summary>

    public class SASPositionParameter : SASParameter
    {
        protected SASTarget target = null;

        public SASPositionParameter() { }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            updateMode = UpdateType.NoUpdate;

            // The target is read from the parameter itself; anything other than a light or the
            // camera keeps NoUpdate and is never written.
            target = new SASTarget(parameter);

            switch (target.Type)
            {
                case SASTarget.TargetType.Light0:
                case SASTarget.TargetType.Light1:
                case SASTarget.TargetType.Light2:
                    // Light positions can move every frame, so they are pushed once per frame
                    // rather than once at load.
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
                    SetVectorValue(ref environment.light0.position);
                    break;

                case SASTarget.TargetType.Light1:
                    SetVectorValue(ref environment.light1.position);
                    break;

                case SASTarget.TargetType.Light2:
                    SetVectorValue(ref environment.light2.position);
                    break;

                case SASTarget.TargetType.Camera:
                    // The translation row of the inverse of the view, the camera's own transform,
                    // shared with the VIEWINVERSE parameters through the per-frame cache.
                    if (environment.cache.viewInverse.dirty)
                    {
                        Matrix.Invert(ref environment.view, out environment.cache.viewInverse.matrix);
                        environment.cache.viewInverse.dirty = false;
                    }
                    Vector3 value = environment.cache.viewInverse.matrix.Translation;

                    SetVector3Value(ref value);
                    break;

                // Unsupported targets leave the effect parameter untouched and still report
                // success.
                default:
                    break;
            }
            return true;
        }
    }

	#endregion
}
