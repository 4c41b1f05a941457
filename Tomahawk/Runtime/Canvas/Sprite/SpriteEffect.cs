/*
 * Wraps a single-technique, single-pass effect for sprite drawing. OnLoad loads the asset, keeps a
 * device-specific clone only if it passes the shape check, and binds every texture parameter that
 * carries a ResourceName annotation. Begin raises OnLoadEffectParameters so subscribers can set
 * parameters, then opens the effect and its first pass; End closes them in reverse order. Both do
 * nothing while no valid clone exists or after it has been disposed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Resources;

namespace Tomahawk.Runtime.Canvas.Sprite
{
    internal sealed class SpriteEffect : LoadableResource
    {
        public delegate void LoadEffectParametersDelegate(Effect effect);

        private string effectFile;
        private Effect effect;

        internal Effect Effect
        {
            get { return effect; }
        }

        internal SpriteEffect(string effectFile)
        {
            this.effectFile = effectFile;
        }

        private bool IsValidEffect(Effect effect)
        {
            bool valid = true;
            // The technique count is tested first, so the short-circuit keeps Techniques[0] from
            // being read on an effect with no techniques.
            valid = valid && effect.Techniques.Count == 1;

            valid = valid && effect.Techniques[0].Passes.Count == 1;
            return valid;
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            var effect = contentManager.Load<Effect>(effectFile);
            if (IsValidEffect(effect))
            {
                lock (Engine.ResourceLock)
                {
                    // Later parameter writes, including the texture bindings below, go to this
                    // clone rather than to the instance the content manager returned.
                    this.effect = effect.Clone(graphics);
                }

                //always look for textures
                foreach (var parameter in this.effect.Parameters)
                {
                    if (parameter.ParameterType == EffectParameterType.Texture || parameter.ParameterType == EffectParameterType.Texture2D ||
                        parameter.ParameterType == EffectParameterType.Texture3D || parameter.ParameterType == EffectParameterType.TextureCube)
                    {
                        // Only texture parameters with a ResourceName annotation are filled; the
                        // annotation's string value is loaded as a texture asset.
                        var annotation = parameter.Annotations["ResourceName"];
                        if (annotation != null)
                        {
                            var assetName = annotation.GetValueString();
                            var value = contentManager.Load<Texture>(assetName);
                            parameter.SetValue(value);
                        }
                    }
                }
            }
            // Returns true even when the effect fails the check; the field then stays null, so
            // Begin and End skip drawing.
            return true;
        }

        public event LoadEffectParametersDelegate OnLoadEffectParameters;

        internal void Begin()
        {
            if (effect != null && !effect.IsDisposed)
            {
                OnLoadEffectParameters(effect);
                effect.Begin();
                effect.CurrentTechnique.Passes[0].Begin();
            }
        }

        internal void End()
        {
            if (effect != null && !effect.IsDisposed)
            {
                effect.CurrentTechnique.Passes[0].End();
                effect.End();
            }
        }
    }
}
