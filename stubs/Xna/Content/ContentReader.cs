// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Content.ContentReader).
using System.IO;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Reads one asset file; the content type readers read from it (or from its BaseStream).
    /// </summary>
    public sealed class ContentReader : BinaryReader
    {
        internal ContentReader(Stream input, ContentManager contentManager)
            : base(input)
        {
            this.ContentManager = contentManager;
        }

        /// <summary>
        /// The manager loading the asset, which loads the assets it refers to.
        /// </summary>
        public ContentManager ContentManager { get; private set; }
    }
}
