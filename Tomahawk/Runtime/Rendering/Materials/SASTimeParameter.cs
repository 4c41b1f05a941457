/*
 * Binds a shader float to either the frame's elapsed time or the running time held in the render
 * environment. Which one is picked once from the parameter's semantic, and the value is refreshed
 * every frame.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework.Graphics;

    public class SASTimeParameter : SASParameter
    {
        protected SASTimeParameter.Types type;
        /// <summary>
        /// Semantic names, matched ignoring case; any other semantic leaves the type at UNDEFINED
        /// after the lookup.
        /// </summary>
        private static Dictionary<string, SASTimeParameter.Types> TransformTable;

        static SASTimeParameter()
        {
            Dictionary<string, SASTimeParameter.Types> dictionary = new Dictionary<string, SASTimeParameter.Types>(StringComparer.OrdinalIgnoreCase);
            dictionary.Add("ELAPSEDTIME", SASTimeParameter.Types.ELAPSEDTIME);
            dictionary.Add("TIME", SASTimeParameter.Types.TIME);
            TransformTable = dictionary;
        }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);
            base.updateMode = SASParameter.UpdateType.UpdatePerFrame;
            this.type = SASTimeParameter.Types.UNDEFINED;
            TransformTable.TryGetValue(parameter.Semantic, out this.type);
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {
            switch (this.type)
            {
            case SASTimeParameter.Types.ELAPSEDTIME:
                // SetFloatValue reads the environment field through the reference and never writes
                // back to it.
                this.SetFloatValue(ref environment.elapsedTime);
                break;

            case SASTimeParameter.Types.TIME:
                this.SetFloatValue(ref environment.time);
                break;

            default:
                // An UNDEFINED type, which comes from an unmatched semantic, ends up here.
                throw new NotImplementedException();
            }
            return true;
        }

        protected enum Types
        {
            UNDEFINED,
            ELAPSEDTIME,
            TIME
        }
    }
}
