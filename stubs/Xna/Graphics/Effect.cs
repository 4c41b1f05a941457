// Stand-in of the XNA 3.1 API (Effect, BasicEffect, EffectPool).
using System;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A shader effect. Loaded from an asset it has the techniques and parameters that the asset
    /// declares (see EffectReader); an empty placeholder file gives none, and no current technique.
    /// </summary>
    public class Effect : GraphicsResource
    {
        private EffectParameterCollection parameters;
        private EffectTechniqueCollection techniques;
        private XElement declaration;

        internal Effect()
            : this(null, new XElement("Effect"))
        {
        }

        internal Effect(GraphicsDevice graphicsDevice, XElement declaration)
            : this(graphicsDevice, declaration.Elements("Technique").Select(t => new EffectTechnique(t)).ToArray())
        {
            this.declaration = declaration;
            this.parameters = new EffectParameterCollection(declaration.Elements("Parameter").Select(p => new EffectParameter(p, true)).ToArray());
        }

        internal Effect(GraphicsDevice graphicsDevice, EffectTechnique[] techniques)
            : base(graphicsDevice)
        {
            this.parameters = new EffectParameterCollection(new EffectParameter[0]);
            this.techniques = new EffectTechniqueCollection(techniques);
            this.CurrentTechnique = techniques.Length > 0 ? techniques[0] : null;
        }

        public EffectParameterCollection Parameters { get { return this.parameters; } }

        public EffectTechniqueCollection Techniques { get { return this.techniques; } }

        public EffectTechnique CurrentTechnique { get; set; }

        public void Begin()
        {
        }

        public void End()
        {
        }

        /// <summary>
        /// A copy of the effect for another device: the same declaration, with its own parameter
        /// values, none set yet.
        /// </summary>
        public virtual Effect Clone(GraphicsDevice device)
        {
            return new Effect(device, this.declaration);
        }
    }

    /// <summary>
    /// The built-in effect: one technique of one pass.
    /// </summary>
    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice device, EffectPool effectPool)
            : base(device, new EffectTechnique[] { new EffectTechnique("BasicEffect", new EffectPass[] { new EffectPass("P0") }) })
        {
            this.World = Matrix.Identity;
            this.View = Matrix.Identity;
            this.Projection = Matrix.Identity;
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public bool VertexColorEnabled { get; set; }

        public override Effect Clone(GraphicsDevice device)
        {
            BasicEffect clone = new BasicEffect(device, null);
            clone.World = this.World;
            clone.View = this.View;
            clone.Projection = this.Projection;
            clone.VertexColorEnabled = this.VertexColorEnabled;
            return clone;
        }
    }

    /// <summary>
    /// Shares parameters among effects.
    /// </summary>
    public sealed class EffectPool : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
