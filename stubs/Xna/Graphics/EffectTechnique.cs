// Stand-in of the XNA 3.1 API (EffectTechnique, EffectPass and their collections).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A rendering technique of an effect, made of passes.
    /// </summary>
    public sealed class EffectTechnique
    {
        internal EffectTechnique(string name, EffectPass[] passes)
        {
            this.Name = name;
            this.Passes = new EffectPassCollection(passes);
            this.Annotations = new EffectAnnotationCollection(new EffectAnnotation[0]);
        }

        /// <summary>
        /// A technique declared as &lt;Technique Name=".."&gt; holding &lt;Annotation&gt; and &lt;Pass&gt; elements.
        /// </summary>
        internal EffectTechnique(XElement declaration)
            : this((string)declaration.Attribute("Name"), declaration.Elements("Pass").Select(p => new EffectPass(p)).ToArray())
        {
            this.Annotations = new EffectAnnotationCollection(declaration);
        }

        public string Name { get; private set; }
        public EffectPassCollection Passes { get; private set; }
        public EffectAnnotationCollection Annotations { get; private set; }

        /// <summary>
        /// Whether the device can run the technique; the stand-in runs every technique.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
    }

    public sealed class EffectPass
    {
        internal EffectPass(string name)
        {
            this.Name = name;
            this.Annotations = new EffectAnnotationCollection(new EffectAnnotation[0]);
        }

        /// <summary>
        /// A pass declared as &lt;Pass Name=".."&gt; holding &lt;Annotation&gt; elements.
        /// </summary>
        internal EffectPass(XElement declaration)
            : this((string)declaration.Attribute("Name"))
        {
            this.Annotations = new EffectAnnotationCollection(declaration);
        }

        public string Name { get; private set; }
        public EffectAnnotationCollection Annotations { get; private set; }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    public sealed class EffectTechniqueCollection : ReadOnlyCollection<EffectTechnique>
    {
        internal EffectTechniqueCollection(IList<EffectTechnique> items) : base(items) { }
    }

    public sealed class EffectPassCollection : ReadOnlyCollection<EffectPass>
    {
        internal EffectPassCollection(IList<EffectPass> items) : base(items) { }
    }
}
