/*
 * Binds a shader int to the graphics device's viewport height when the parameter's semantic is
 * HEIGHT, refreshed every frame.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework.Graphics;

    public class SASViewportParameter : SASParameter
    {
        protected SASViewportParameter.Types type;
        /// <summary>
        /// Holds the single recognised semantic, matched ignoring case.
        /// </summary>
        private static Dictionary<string, SASViewportParameter.Types> TransformTable;

        static SASViewportParameter()
        {
            Dictionary<string, SASViewportParameter.Types> dictionary = new Dictionary<string, SASViewportParameter.Types>(StringComparer.OrdinalIgnoreCase);
            dictionary.Add("HEIGHT", SASViewportParameter.Types.HEIGHT);
            TransformTable = dictionary;
        }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);
            base.updateMode = SASParameter.UpdateType.UpdatePerFrame;
            this.type = SASViewportParameter.Types.UNDEFINED;
            TransformTable.TryGetValue(parameter.Semantic, out this.type);
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {
            // The height is read from the device on each call, so a viewport resize is picked up
            // at the next frame. Any other type, including UNDEFINED from an unmatched semantic,
            // throws.
            if (this.type == SASViewportParameter.Types.HEIGHT)
            {
                int height = Engine.Instance.GraphicsDevice.Viewport.Height;
                // The int setter pushes the value only when the height differs from the last one
                // sent.
                this.SetIntValue(ref height);
                return true;
            }
            throw new NotImplementedException();
        }

        protected enum Types
        {
            UNDEFINED,
            HEIGHT
        }
    }
}
