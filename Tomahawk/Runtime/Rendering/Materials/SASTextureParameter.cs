/*
 * Binds an effect texture parameter to one of the maps in the render environment, chosen once from
 * the parameter's semantic. Initialize matches DIFFUSEMAP, NORMALMAP, SPECULARMAP, ENVIRONMENTMAP
 * or LIGHTMAP to a usage. Update then copies the matching map from the SASRenderEnvironment into
 * the parameter, and it is set to run per object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    #region SASTextureParameter Class

    /// <summary>
    /// Summary description for SASTextureParameter.
    /// </summary>

    public class SASTextureParameter : SASParameter
    {
        /// <summary>
        /// Undefined stays in place for any other semantic, and Update then sets nothing.
        /// </summary>
        protected enum TextureUsage
        {
            Undefined = 0,
            Diffuse = 1,
            Normal = 2,
            Specular = 3,
            Environment = 4,
            Illumination = 5
        };

        protected TextureUsage usage = TextureUsage.Undefined;

        public SASTextureParameter() { }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            updateMode = UpdateType.UpdatePerObject;

            // The last argument to string.Compare is true, so the match ignores case and
            // "diffusemap" also counts; the first matching branch wins.
            if (string.Compare(parameter.Semantic, "DIFFUSEMAP", true) == 0)
                usage = TextureUsage.Diffuse;
            else if (string.Compare(parameter.Semantic, "NORMALMAP", true) == 0)
                usage = TextureUsage.Normal;
            else if (string.Compare(parameter.Semantic, "SPECULARMAP", true) == 0)
                usage = TextureUsage.Specular;
            else if (string.Compare(parameter.Semantic, "ENVIRONMENTMAP", true) == 0)
                usage = TextureUsage.Environment;
            else if (string.Compare(parameter.Semantic, "LIGHTMAP", true) == 0)
                usage = TextureUsage.Illumination;
                
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {

            switch(usage)
            {
                case TextureUsage.Diffuse:
                    // A null map skips the assignment, so the parameter keeps whatever value it
                    // held before.
                    if(environment.DiffuseMap!=null)
                        SetTextureValue(ref environment.DiffuseMap);
                    break;

                case TextureUsage.Normal:
                    if (environment.NormalMap != null)
                        SetTextureValue(ref environment.NormalMap);
                    break;

                case TextureUsage.Specular:
                    if (environment.SpecularMap != null)
                        SetTextureValue(ref environment.SpecularMap);
                    break;

                case TextureUsage.Environment:
                    if (environment.EnvironmentMap != null)
                        SetTextureValue(ref environment.EnvironmentMap);
                    break;

                case TextureUsage.Illumination:
                    if (environment.LightMap != null)
                        SetTextureValue(ref environment.LightMap);
                    break;

                default:
                    break;
            }
            // Returns true in every case, including when no texture was assigned.
            return true;
        }
    }

	#endregion
}
