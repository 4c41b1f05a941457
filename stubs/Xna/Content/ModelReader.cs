// Stand-in of the XNA 3.1 API (the reader of compiled model assets).
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Reads a model asset. In place of compiled geometry the file declares the model as XML:
    /// &lt;Model&gt; holding &lt;Bone&gt; and &lt;Mesh&gt; elements (see Model) and an optional
    /// &lt;Tag Type="Namespace.Class" Asset=".."&gt;: the tag is that asset file, read as the named type
    /// by the same content manager, so by the program's reader for the type. Like a tag compiled into
    /// the model, it belongs to the model alone: it is not kept as an asset of its own. An empty file
    /// gives a blank model.
    /// </summary>
    internal sealed class ModelReader : ContentTypeReader<Model>
    {
        protected override Model Read(ContentReader input, Model existingInstance)
        {
            XElement declaration = (input.BaseStream.Length == 0) ? new XElement("Model") : XElement.Load(input.BaseStream);
            Model model = new Model(declaration);
            XElement tag = declaration.Element("Tag");
            if (tag != null)
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType((string)tag.Attribute("Type"))).First(t => t != null);
                model.Tag = input.ContentManager.ReadAsset((string)tag.Attribute("Asset"), type, null);
            }
            return model;
        }
    }
}
