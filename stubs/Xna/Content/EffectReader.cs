// Stand-in of the XNA 3.1 API (the reader of compiled effect assets).
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Reads an effect asset. In place of compiled shader code the file declares the effect's
    /// surface as XML: &lt;Effect&gt; holding &lt;Technique&gt; (with &lt;Pass&gt;) and &lt;Parameter&gt;
    /// elements, each with &lt;Annotation&gt;s. An empty file gives an effect with none.
    /// </summary>
    internal sealed class EffectReader : ContentTypeReader<Effect>
    {
        protected override Effect Read(ContentReader input, Effect existingInstance)
        {
            if (input.BaseStream.Length == 0)
                return new Effect();
            return new Effect(null, XElement.Load(input.BaseStream));
        }
    }
}
