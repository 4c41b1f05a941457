// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Content.ContentReader).
using System.IO;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Reads one asset file; the content type readers read from it (or from its BaseStream).
    /// </summary>
    public sealed class ContentReader : BinaryReader
    {
        private ContentManager contentManager;
        private string assetName;

        internal ContentReader(ContentManager contentManager, Stream input, string assetName)
            : base(input)
        {
            this.contentManager = contentManager;
            this.assetName = assetName;
        }

        public ContentManager ContentManager
        {
            get { return this.contentManager; }
        }

        public string AssetName
        {
            get { return this.assetName; }
        }
    }
}
